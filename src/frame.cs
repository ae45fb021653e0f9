using UnityEngine;


[System.Serializable]
public class frame : MonoBehaviour { 
/// <summary>
/// updateRate is the number of display refreshes per second.
/// </summary>
public float updateRate = 4.0f;
public string txt2no;
public GUIText yourGUItext;

public float deltaTime = 0.0f;
public float fps;
public int frameCount;
public float nextUpdate;
public float fpss;

public virtual void Update() {
    deltaTime += Time.deltaTime;
    deltaTime /=2.0f;
    
    // This smoothed value is overwritten whenever a refresh interval ends, and the text shows the
    // counted rate updateRate times a second. Example: 15 frames at rate 4 gives 60.
    fpss= 1.0f/deltaTime;
    ++frameCount;
    
        if(Time.time > nextUpdate){
	    nextUpdate = Time.time + 1.0f/updateRate;
	    fpss= frameCount * updateRate;
	    frameCount = 0;
    	txt2no = fpss.ToString();
	GetComponent<GUIText>().text = txt2no;
    }
}
 
 
public virtual void Main(){}
}
