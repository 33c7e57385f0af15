/*
 * Boss-room trigger. When the Player enters, it finds the object tagged "Boss_Mo" and its
 * NPCControl_Moi, then turns on a boss health bar and a talk panel. FixedUpdate copies the boss HP
 * into enemyheath, and OnGUI draws the bar scaled by that value along with the talk panel and its
 * OK button.
 */
using UnityEngine;
public class BossRoomEvent : MonoBehaviour
{
	public GameObject BossObj;
	public float enemyheath = 1f;
	
	public GUITexture guiBackTexObj;
	public Texture BackTextureTest;
	public Texture enemyHPTexture;




	public NPCControl_Moi BossScript;
	bool Chktests;
	private void Awake()
	{
		// The talk text starts hidden and is shown only while OnGUI draws the talk panel.
		GuiTalkInfo.active = false;
		GuiTalkInfo.enabled =false;
	}
	void start()
	{
		Chktests = false;
		Physics.IgnoreLayerCollision(11,11);
		bTalk = false;
		GuiTalkInfo.active = false;
		
	}
	void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
			Chktests = true;
			Debug.Log("BossEvent");
			BossObj = GameObject.FindWithTag("Boss_Mo");
			BossScript = BossObj.GetComponent("NPCControl_Moi") as NPCControl_Moi;
			
			bTalk = true;
		}
	}
	void OnTriggerStay (Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
		}
	}
	void OnTriggerExit (Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
			GuiTalkInfo.active = false;
		}
	}
	
	
	
	void FixedUpdate () 
	{
		if (BossScript == null)
		{
			// Until the Player enters the trigger there is no boss script to read, so the health
			// value stays at its last value.
			return;
		}
		enemyheath = BossScript.GetBossHP();
		Debug.Log("BossEvent" +enemyheath);
	}
	
	void OnGUI () 
	{
		if(Chktests)
		{
			GUI.DrawTexture(new Rect(250,3, 320,90), BackTextureTest);
			// Both the drawn width and the source rect scale with enemyheath, so the bar texture
			// is cropped rather than squashed; 0.5 gives a 123.5-pixel bar showing the left half
			// of the texture.
			Graphics.DrawTexture(new Rect(307,27, 247 *enemyheath,41),enemyHPTexture,new Rect(0, 0, 1 *enemyheath, 1), 0,0,0,0 ); 	
		}
		if(bTalk)
		{
		
			GUI.DrawTexture(new Rect(1,400, 800,125), BackTextureTalk);
			GUI.DrawTexture(new Rect(1,410,123,100), BackSteamTalkFace);
			GuiTalkInfo.active = true;
			GuiTalkInfo.enabled = true;
			// OK ends the talk panel and disables the text, but the text object stays active until
			// the Player leaves the trigger.
			if(GUI.Button (new Rect (650,450,45, 45),"OK")) 
			{
				bTalk = false;
				GuiTalkInfo.enabled = false;
			}	
		}
		
	}
	public Texture BackTextureTalk;
	public Texture BackSteamTalkFace;
	public GUIText GuiTalkInfo;
	bool bTalk;
	
}
