/*
 * Fades a GUITexture overlay in to a partial alpha, holds it for a countdown, then fades it out
 * and deactivates the object, driven by a four-value integer state in Update. show() activates the
 * object, resets the countdown and starts the fade-in, while hide() starts the fade-out early or
 * on timeout. forceHide() skips the fade and resets at once. While GameData.isFirstShowFog is set,
 * show() can also spawn a hint object, which is destroyed whenever the state becomes Hided.
 */
using UnityEngine;

public class Fog : MonoBehaviour {
	
	private const float appearTime = 2.0f;
	private const float hideTime = 2.0f;
	private const float maxAlpha = 128.0f;
	/// <summary>
	/// Converts the 0–255 alpha into Unity's 0–1 colour range: 128/255 ≈ 0.502 is the highest alpha
	/// the fade-in reaches.
	/// </summary>
	private const float maxAlphaNormalize = maxAlpha/255;
	
	private const int State_Showing = 0;
	private const int State_Showed = 1;
	private const int State_Hiding = 2;
	private const int State_Hided = 3;
	
	private int fogState = State_Hided;
	
	private GameObject driveFogHint;
	
	public GameObject driveFogHintTemplate;
	public GameObject driveFogHintTemplate_LeftHand;
	
	/// <summary>
	/// Seconds the fog stays fully shown; timeFlag is reset to this in show() and counts down only
	/// while in the Showed state.
	/// </summary>
	private float timeToLive = 15.0f;
	private float timeFlag;

	// Use this for initialization
	void Start () {
		// Starts fully transparent, keeping the texture's RGB, so the first show() fades in from
		// zero.
		GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// The whole fade and timer pause while the game is in the UI or Pause state, so time spent in
		// menus does not count toward the fog's lifetime.
		if (GameState.state != GameState.State.UI && GameState.state != GameState.State.Pause) {
			if (fogState == State_Showing) {
				if(alphaUp()) {
					setState(State_Showed);
				}
			}
			else if (fogState == State_Hiding) {
				if (alphaDown()) {
					setState(State_Hided);
					gameObject.SetActive(false);
				}
			}
			else if (fogState == State_Showed) {
				// Once the hint's "Show" animation ends, this restarts "Light" each time it
				// finishes, so it loops for as long as the fog is shown.
				if (driveFogHint != null && !driveFogHint.GetComponent<Animation>().IsPlaying("UseDriveFogHint_Show") && !driveFogHint.GetComponent<Animation>().IsPlaying("UseDriveFogHint_Light")) {
					driveFogHint.GetComponent<Animation>().Play("UseDriveFogHint_Light");
				}
				
				// The fog hides on the first frame after the countdown drops below zero, through
				// the same fade as an item-triggered hide.
				if (timeFlag < 0) {
					hide(false);
				}
				else {
					timeFlag -= Time.deltaTime;
				}
			}
		}
	}
	
	private bool alphaDown() {
		// Per second, alpha drops by 0.502/2 ≈ 0.251, so a full fade takes hideTime seconds; at 60
		// fps each step is about 0.0042.
		float alpha = GetComponent<GUITexture>().color.a - Time.deltaTime * maxAlphaNormalize / hideTime;
		// The alpha is clamped at zero, and returning true tells Update the fade is finished.
		if (alpha < 0) {
			alpha = 0;
			GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, alpha);
			return true;
		}
		GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, alpha);
		return false;
	}
	
	private bool alphaUp() {
		float alpha = GetComponent<GUITexture>().color.a + Time.deltaTime * maxAlphaNormalize / appearTime;
		// Same rate as alphaDown but upward; it clamps at maxAlphaNormalize and reports
		// completion.
		if (alpha > maxAlphaNormalize) {
			alpha = maxAlphaNormalize;
			GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, alpha);
			return true;
		}
		GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, alpha);
		return false;
	}
	
	public void show() {
		gameObject.SetActive(true);
		// The countdown restarts on every call, even if the fog is already showing.
		timeFlag = timeToLive;
		setState(State_Showing);
		// A new hint is created only if none exists yet.
		if (GameData.isFirstShowFog && driveFogHint == null) {
			driveFogHint = (GameObject)Instantiate(driveFogHintTemplate);
			driveFogHint.GetComponent<Animation>().Play("UseDriveFogHint_Show");
		}
	}
	
	public void hide(bool isUseItem) {
		setState(State_Hiding);
		if (GameData.isFirstShowFog && driveFogHint != null) {
			driveFogHint.GetComponent<Animation>().Play("UseDriveFogHint_Hide");
			if (isUseItem) {
				// The first-show flag is cleared only when an item caused the hide, so after a
				// timeout the hint appears again with the next fog.
				GameData.setFirsShowFogToFalse();
			}
		}
	}
	
	public void showHint(bool show) {
		if (driveFogHint != null) {
			if (show) {
				driveFogHint.SetActive(true);
			}
			else {
				driveFogHint.SetActive(false);
			}
		}
	}
	
	public void forceHide() {
		gameObject.SetActive(false);
		// Alpha is zeroed here because no fade runs, so the next show() starts transparent.
		GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, 0);
		setState(State_Hided);
		if (driveFogHint != null) {
			GameObject.Destroy(driveFogHint);
		}
	}
	
	private void setState(int state) {
		fogState = state;
		// The hint's lifetime is tied to reaching Hided, whether from a finished fade-out or from
		// forceHide().
		if (driveFogHint != null && state == State_Hided) {
			GameObject.Destroy(driveFogHint);
		}
	}
}
