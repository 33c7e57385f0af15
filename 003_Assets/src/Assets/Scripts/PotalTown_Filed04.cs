/*
 * Shows a travel prompt while the player is inside this trigger volume: entering shows the panel
 * and leaving hides it. OK passes loading values to the shared ProgressBar, moves the player to a
 * fixed spot and records zone 3 in the inventory list. No moves the player to another spot, closes
 * the prompt and records zone 6.
 */
using UnityEngine;

public class PotalTown_Filed04 : MonoBehaviour {

	public bool SoTownSelect = false;
	public GUIStyle SoSelectTownBtn = null;
	public GameObject Players = null;

	public float TexPosX = 0;
	public float TexPosY = 0;

	public Texture BgTownChgTex;

	public GUIStyle OkBtn = null;
	public GUIStyle NoBtn = null;

	// Use this for initialization
	void Start () {



	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			SoTownSelect = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			SoTownSelect = false;
		}
	}
	void OnGUI()
	{
		if(SoTownSelect)
		{	
			
			GUI.DrawTexture(new Rect(Screen.width/2-225,Screen.height/2-160,512,256), BgTownChgTex);
			GUI.Label(new Rect((Screen.width/2) - 70.26f, (Screen.height/2) - 70.31f, 700, 340), "Are you want to go to the Campsite?");
			if(GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2), 128, 64), string.Empty, OkBtn))
			{
				// The ProgressBar reads these three values. OK does not clear SoTownSelect, so the
				// panel stays up until OnTriggerExit clears it.
				progress.bDengoenMoving = true;
				progress.StartLoadingTime = Time.time;
				progress.LoadingTimeRate = 1.3f;
				Players.transform.position = new Vector3(97.12f, 1.3f, 29.61f);
				PlayerInven.CurPlayerZonePos = 3;
			}
			if(GUI.Button(new Rect((Screen.width/2) +42, (Screen.height/2), 128, 64), string.Empty, NoBtn))
			{
				
				Players.transform.position = new Vector3(53.35f, 1.3f, 70.54f);
				SoTownSelect = false;
				PlayerInven.CurPlayerZonePos = 6;
            }
		}
	}

	public ProgressBar progress;
	public playerInventoryList PlayerInven;
	// Update is called once per frame
	void Update () {
	
	}
}
