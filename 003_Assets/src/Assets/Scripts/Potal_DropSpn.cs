/*
 * Shows a talk panel once the player enters this trigger. There is no exit handler, so the panel
 * stays up until OK is pressed; OK hides it and moves the player to the object tagged
 * PlayerDropSpn.
 */
using UnityEngine;

public class Potal_DropSpn : MonoBehaviour {
	
	public GUIText GuiTalkInfo;

	private bool bTalk;
	public Texture BackTextureTalk;

	void Awake()
	{
		GuiTalkInfo.active = false;
		GuiTalkInfo.enabled = false;
	}

	// Use this for initialization
	void Start () {
		bTalk = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			bTalk = true;
		}
	}
	void Update () {

	}
	void OnGUI()
	{
		if(bTalk)
		{
			GuiTalkInfo.active = true;
			GuiTalkInfo.enabled = true;

			GUI.DrawTexture(new Rect(1,400,800,125), BackTextureTalk);

			GuiTalkInfo.active = true;
			GuiTalkInfo.enabled = true;

			if(GUI.Button(new Rect(610,400,45,45), "OK"))
			{
				bTalk = false;
				GuiTalkInfo.enabled = false;

				// Both tags must exist in the scene, because FindWithTag returns null when no
				// object matches.
				GameObject p = GameObject.FindWithTag("Player");
				GameObject s = GameObject.FindWithTag("PlayerDropSpn");

				p.transform.position = s.transform.position;	
			}
		}
	}
}
