/*
 * Behaves the same as a trigger-driven hint. The Player staying in the zone turns on a background
 * flag, text objects and the camera's CollisionChks, while leaving restores the camera through
 * CameraSetUp and hides everything. During display, OnGUI moves an image right each call and keeps
 * the 3D text 10 units above "CryStal2".
 */
using UnityEngine;

public class ObjtScript : MonoBehaviour {
	
	bool Chktests;
	public GameObject CameraObj;
	public GameObject TextObj;
	public GameObject e3DTextObj;
	HackAndSlashCamera test;
	
	public GUITexture guiBackTexObj;
	public Texture BackTextureTest;
	void start()
	{
		TextObj.active = false;
		e3DTextObj.active = false;
		e3DTextObj.transform.position = GameObject.Find("Player").transform.position;
	}
	void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
		}
	}
	void OnTriggerStay (Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
			test = CameraObj.GetComponent<HackAndSlashCamera>();
			guiBackTexObj.active = true;

			TextObj.active = true;
			e3DTextObj.active = true;
			test.CollisionChks = true;
		}
	}
	void OnTriggerExit (Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
			// The camera is reset on every exit, even if the hint was never shown.
			test = CameraObj.GetComponent<HackAndSlashCamera>();
			test.CameraSetUp();
			if(guiBackTexObj.active)
			{
				guiBackTexObj.active = false;
				TextObj.active = false;
				e3DTextObj.active = false;
			}
			test.CollisionChks = false;
			// Clearing the offset makes the image slide from its starting x on the next entry.
			fAniImage = 0f;
		}
	}
	private float fAniImage;
	void Start()
	{
		guiBackTexObj.active = false;
	}
	void Update () 
	{
	}
	void OnGUI () 
	{
			if(guiBackTexObj.active ) {
				Graphics.DrawTexture(new Rect(10+fAniImage,13, 130,100), BackTextureTest,new Rect(0, 0, 1, 1), 0,0,0,0 ); 
				// The text is repositioned on every GUI call, so it keeps following the crystal if
				// the crystal moves.
				e3DTextObj.transform.position = GameObject.Find("CryStal2").transform.position;
				e3DTextObj.transform.position += Vector3.up *10f;
				fAniImage++;
			}
	}
}
