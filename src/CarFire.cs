/*
 * Cycles the renderer's main texture through the textures array, advancing one step each time a
 * changeTime countdown drops below zero.
 */
using UnityEngine;

public class CarFire : MonoBehaviour {
	public float changeTime = .05f;
	
	public int textureIndex = 0;
	public Texture[] textures;
	
	private float timeRunFlag = 0;
	
	private void changeTexture() {
		// Skips an empty array, avoiding a modulo by zero; with three textures, index 2 wraps to
		// 0.
		if(textureIndex + 1 <= textures.Length) {
			textureIndex = (textureIndex + 1) % textures.Length;
			GetComponent<Renderer>().material.mainTexture = textures[textureIndex];
		}
	}
	
	void Start() {
		timeRunFlag = changeTime;
	}
	
	void Update() {
		if(timeRunFlag < 0) {
			changeTexture();
			timeRunFlag = changeTime;
		} else {
			timeRunFlag -= Time.deltaTime;
		}
	}
}
