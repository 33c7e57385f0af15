/*
 * Shows a yes/no dialog after the player-tagged collider enters this trigger. OkBtn moves the
 * player to a fixed position and closes the dialog, while NoBtn only closes it; either button
 * first plays BtnSound if the object has an AudioSource and a clip is set.
 */
using UnityEngine;

public class Dengeon_6 : MonoBehaviour {
	/// <summary>
	/// Entering the trigger sets this, and only a button press clears it, so leaving the trigger
	/// does not hide the dialog.
	/// </summary>
	public bool		bTalk;
	public Texture	BackTextureTalk;
	public float	TexPosX;
	public float	TexPosY;
	
	public GUIStyle	OkBtn;
	public GUIStyle	NoBtn;
	public AudioClip BtnSound;
	public GUISkin newSkin;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			bTalk = true;
		}		
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if(bTalk)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2 - 223.71f, Screen.height / 2 - 96.81f, 504, 194), BackTextureTalk);
			GUI.skin = this.newSkin;
			GUI.Label(new Rect(Screen.width / 2 - 219.66f, Screen.height / 2 - 96.06f, 500, 140), "Dungeon experience will advance?", "label");
			
			
			if(GUI.Button(new Rect(Screen.width / 2 - 99.42f, Screen.height / 2 + 21.67f, 127, 50),"", OkBtn))
			{
		        if( this.audio && this.BtnSound ) {
		            this.audio.clip = this.BtnSound;
		            this.audio.volume = 0.6f;
		            this.audio.Play();           
		        }
				// The object that moves is the one found by tag, not the collider that entered.
				GameObject Player = GameObject.FindWithTag("Player");
				Player.transform.position = new Vector3(54.44f, 0.6f, -64.05f);
				this.bTalk = false;
			}		
			if(GUI.Button(new Rect(Screen.width / 2 + 33.6f, Screen.height / 2 + 21.67f, 127, 50),"", NoBtn))
			{
		        if( this.audio && this.BtnSound ) {
		            this.audio.clip = this.BtnSound;
		            this.audio.volume = 0.6f;
		            this.audio.Play();           
		        }
				this.bTalk = false;
			}		
		}
	}
}
