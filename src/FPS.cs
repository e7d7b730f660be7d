using UnityEngine;
 
public class FPS : MonoBehaviour {
    public float updateInterval = 0.5F;
    private float accum   = 0; // FPS accumulated over the interval
    private int   frames  = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    
    void  Start() {      
    	if( GetComponent<GUIText>() == null) {
    		Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
    		enabled = false;
    		return;
    	}
    	timeleft = updateInterval;  
    }
    
    void  Update() {
    	// Measured with the smoothed delta rather than Time.deltaTime.
    	timeleft -= MySmoothDeltaTime.deltaTime;
    	// Sums per-frame rates scaled by timeScale; a zero smoothed delta would make this
    	// infinite.
    	accum += Time.timeScale/MySmoothDeltaTime.deltaTime;
    	++frames;
        
    	// Interval ended - update GUI text and start new interval
    	if( timeleft <= 0.0 ) {
    		// Average of per-frame rates, e.g. rates of 60 and 40 give 50.
    		float fps = accum/frames;
    		string format = string.Format("{0}  FPS",fps);
    		GetComponent<GUIText>().text = format;
    		
    		// Below 20 is red, 20 up to 30 yellow, 30 and above green.
    		if(fps < 20)
    			GetComponent<GUIText>().material.color = Color.red;
    		else if(fps < 30) 
    			GetComponent<GUIText>().material.color = Color.yellow;
    		else
   		  		GetComponent<GUIText>().material.color = Color.green;
    		
    		timeleft = updateInterval;
    		accum = 0f;
    		frames = 0;
    	}
    }
}
