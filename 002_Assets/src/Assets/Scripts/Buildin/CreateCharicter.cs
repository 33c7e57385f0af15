/*
 * Each GUI pass draws an 800×480 background at fixed pixels and a name field limited to 12
 * characters. OK copies the name to the InitinfoCharic on the "info" object, sets its CreateCharic
 * to 1 and loads CharicSelect.
 */
using UnityEngine;

// The CreateCharicter level: the new character's name, then back to CharicSelect, which saves it.
public class CreateCharicter : MonoBehaviour {
	public Texture BgTexMains;
	public GUIStyle BtnOk;
	public GUISkin newSkin;
	public string CharicterName = string.Empty;
	public InitinfoCharic other;
	
	void Start () {
		other = GameObject.FindGameObjectWithTag("info").GetComponent("InitinfoCharic") as InitinfoCharic;
	}
	
	void OnGUI () {
		GUI.skin = newSkin;
		GUI.DrawTexture(new Rect(0, 0, 800, 480), BgTexMains);
		CharicterName = GUI.TextField(new Rect(Screen.width/2 - 120, Screen.height/2 - 20, 240, 40), CharicterName, 12);
		if(GUI.Button(new Rect(Screen.width/2 - 64, Screen.height/2 + 60, 128, 64), string.Empty, BtnOk))
		{
			other.CreateName = CharicterName;
			other.CreateCharic = 1;
			Application.LoadLevel("CharicSelect");
		}
	}
}
