/*
 * Shows a notice panel with talk entry 31 from XmlTalk while the player-tagged collider is inside
 * this trigger. Entering sets NoOpenPotal, and leaving or pressing OkBtn clears it.
 */
using UnityEngine;

public class Dengeon_6_End : MonoBehaviour {
	
	public PotalBox		MainPotal;
	public bool			NoOpenPotal;
	public Texture		BgTownChgTex;
	public GUIStyle	OkBtn;
	public GUIStyle	NoBtn;
	public XmlTalkReadWirte XmlTalk;
	public GUISkin 	FontSkin;

	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			NoOpenPotal = true;
		}		
	}	
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			NoOpenPotal = false;
		}		
	}
	
	void OnGUI()
	{
		if(NoOpenPotal == true)
		{
			GUI.skin = FontSkin;
			GUI.DrawTexture(new Rect(Screen.width/2 - 225, Screen.height/2 - 160, 512, 256), BgTownChgTex);
			// GetInfo(31) runs again on every OnGUI pass while the panel is open.
			GUI.Label(new Rect(Screen.width/2- 127.66f, Screen.height/2 - 83.25f,700,440), XmlTalk.GetInfo(31).Talk01);
			if(GUI.Button (new Rect(Screen.width/2 - 30, Screen.height/2, 128, 64),"", OkBtn))
			{
				NoOpenPotal = false;
			}	
		}
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
