/*
 * Shows an overlay while the object tagged "Player" stays inside this trigger and hides it again
 * when the player leaves. During the stay it turns on the GUI background, the text object and the
 * 3D text object, and sets CollisionChks on the HackAndSlashCamera found on CameraObj. On exit it
 * calls CameraSetUp, hides the overlay and clears the flag.
 */
using UnityEngine;

public class GlobalDefine : MonoBehaviour
{
	
	
	 	bool Chktests = false;
	 	private float fAniImage;
	 	public GameObject CameraObj;
	 
	 	public GameObject TextObj;
		public GameObject e3DTextObj;
		
	 	private HackAndSlashCamera test;
	 	public GUITexture guiBackTexObj;
	 	public Texture BackTextureTest;
		
			
		
		
		void start(){
		
			TextObj.active = false;
			
			e3DTextObj.active = false;
			
			e3DTextObj.transform.position = GameObject.Find("Player").transform.position;
			
			
		}
		
		
	 
	 	 void OnTriggerEnter(Collider other){
			
			
		}
 
		 
		 void OnTriggerStay(Collider other) {
	 		
			// OnTriggerStay runs every physics step while the player overlaps, so the camera
			// lookup and the enabling are repeated each step; other tags are ignored.
			if( other.gameObject.tag == "Player"){
	 			test = CameraObj.GetComponent<HackAndSlashCamera>();
				
				guiBackTexObj.active = true;
				
				TextObj.active = true;
				
				e3DTextObj.active = true;
				
				test.CollisionChks = true;
				
				  
				
			}
			
	 		
	 	}
		
		
		void OnTriggerExit(Collider other){
			
			
			if( other.gameObject.tag == "Player" ){
	 			test = CameraObj.GetComponent<HackAndSlashCamera>();
				
				test.CameraSetUp();
				
				
				
				// The background's active flag marks whether the overlay is showing, and the two
				// text objects are hidden only together with it.
				if(guiBackTexObj.active == true){
					
					guiBackTexObj.active = false;
					
					TextObj.active = false;
					
					e3DTextObj.active = false;
					
				}
				
				test.CollisionChks = false;
				
				fAniImage = 0.0f;
				
				
			}
			
			
			
			
		}
		
		void Start()
	 	{ 
	 		
	 		
			// Starting hidden means the first exit finds the background inactive unless a stay has
			// already shown it.
			guiBackTexObj.active = false;
		}
		
		
		void Update ()
	 	{
			
			
		}
		
		void OnGUI(){
			
			
			
			
		}
	 	 
	 	
	

}
