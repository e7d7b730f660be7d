/*
 * Pools Ai objects in one list per style, 0 to 5; the lists are created in Awake, getAi takes from
 * the front and putBackAi appends.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiStorage : MonoBehaviour {
	private List<Ai>[] ais = new List<Ai>[AiStyleCount];
	
	const int AiStyleCount = 6;
	
	private void Awake() {
		for(int m = 0; m < AiStyleCount; m++) {
			ais[m] = new List<Ai>();
		}
	}

	public Ai getAi(int aiStyle) {
		// An unknown style or an empty pool yields null.
		if(aiStyle >= AiStyleCount || aiStyle < 0)
		{
			return null;
		}
		List<Ai> list = ais[aiStyle];
		if(list.Count == 0) {
			return null;
		}
		Ai ai = list[0];
		list.RemoveAt(0);
		return ai;
	}

	public void putBackAi(Ai ai) {
		if(ai != null) {
			ais[ai.aiStyle].Add(ai);
		}
	}

}
