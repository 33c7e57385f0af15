/*
 * Title screen that draws a full-screen background with a pulsing prompt. Once Time.time passes 5
 * seconds, any active touch loads levelToLoad, first playing BtnSound if an AudioSource exists.
 */
using UnityEngine;

public class StartTouch : MonoBehaviour {
	
	public string levelToLoad = "";
	public Texture BackTexture;
	public Texture BtnTexture;
	 
	public float alpha;
	private float Sign = 1.0f;
 
	public float	TexPosX = 0;
	public float	TexPosY = 0;
	public AudioClip BtnSound;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		foreach (Touch touch in Input.touches) {
			
			// Began, Moved and Stationary touches count. Time.time is measured from game start,
			// not from this scene.
			if (touch.phase.Equals(TouchPhase.Canceled) == false && 
				touch.phase.Equals(TouchPhase.Ended) == false && Time.time >5.0f) {
				if ( audio && BtnSound )
				{ 
					audio.clip	= BtnSound;
					audio.volume = 0.6f;
					audio.Play(); 
				}	
				
				Application.LoadLevel(levelToLoad);
			}
		}
	}
	
	
	void OnGUI() {
		
		GUI.DrawTexture(new Rect( 0 ,0, Screen.width, Screen.height ), BackTexture);
		GUI.skin = null;
		// alpha steps by 0.05 per OnGUI call, bouncing around 0 to 1. Because Sign starts at 1.0,
		// a start from 0 first gives 1.0, then 2.0, and only then do the -0.05 steps begin.
		if(alpha>1.0f)
			Sign = -1.0f*0.05f;	
		
		if(alpha<0.0f)
			Sign = 1.0f*0.05f;
		
		alpha += Sign*1.0f;  
		Color color = new Color(GUI.color.r, GUI.color.g , GUI.color.b, alpha );
		GUI.color = color;
	  	GUI.DrawTexture(new Rect( Screen.width/2 - 89, Screen.height/2+207, 183, 17), BtnTexture);
	}
}
