/*
 * Reports in isRendering whether OnWillRenderObject ran since the previous Update, by checking
 * whether its recorded Time.time changed.
 */
using UnityEngine;

public class JudgeObjectInCamera : MonoBehaviour {
	public bool isRendering = false;
	private float curTime = 0;
	private float lastTime = 0;

	void OnWillRenderObject(){
		curTime = Time.time;
	}

	void Update(){
		isRendering = curTime != lastTime;
		lastTime = curTime;
	}
}
