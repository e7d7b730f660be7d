using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
	private Vector3 originScale;

	// Use this for initialization
	void Start ()
	{
		// The base scale is saved once, so each frame's random scale starts from it instead of
		// compounding.
		originScale = transform.localScale; // とりあえず元の大きさを保存
	}
	
	// Update is called once per frame
	void Update ()
	{
		// ゲームが一時停止中だったら処理しない
		if (GameState.state == GameState.State.Pause) {
			// While paused, the last size and angle stay frozen.
			return;
		}
		// サイズを更新
		transform.localScale = originScale * Random.Range (0.5f, 1.5f);

		// z軸で回転
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, Random.Range (0, 90));
	}
}
