/*
 * Runs a three-stage boss sequence. While bFlag is set (EnemyAreaBoss sets it when the player
 * enters its trigger), Update turns the boss's health fraction into a stage. Each stage plays a
 * destroy animation, then a weaker idle, and moves the cached camera's field of view toward 45 and
 * back. When the last destroy clip ends, bBossDestroy hands control to OnGUI. OnGUI fades two
 * meshes from red to white under the boss camera, then draws a clear screen whose button resets
 * health, animation, mobs, colours, player position and every stage flag. Start caches the camera
 * and its field of view, which both later methods rely on.
 */
using UnityEngine;

[System.Serializable]
public class BossMeshAni : MonoBehaviour {
	
	public Animation Anm;

	/// <summary>
	/// True from the start of a stage's destroy clip until its idle begins, so the destroy clip is
	/// not restarted every frame.
	/// </summary>
	private bool DestroyStep ;
	
	public Health HealthObj ;
		 
	private bool bBossDestroy ;
	
	public GameObject CameraTYPE_Boss ;
	public GameObject OrgCamera ;
	
	private float fieldOfView ;
	private Camera Cam ;
	
	public Texture BackStageClearTex ;
	public Texture BGBackStageTex ;
	
	public GUIStyle TownGoBtn ;
	
	public GameObject MeshObj ,MeshObj2 ;
	
	public Color colOpacity ;
	
	private float AddTime ;
	
	public GameObject player ;
	
	private float persentHealth ;
	
	/// <summary>
	/// Stage from the health fraction: 1 strictly between 0.7 and 0.85, 2 between 0.34 and 0.5, 3
	/// below 0.1. For example, 0.8 gives 1, while 0.6 matches no band and keeps the previous value.
	/// </summary>
	private int Step ;
	
	/// <summary>
	/// Each flag is set when its stage finishes, so a stage plays once until the clear-screen
	/// button clears the flags.
	/// </summary>
	private bool StepChkOne ;
	private bool StepChkTwo ;
	private bool StepChkThree ;
	
	public GameObject[] ActiveRadiusMobList ;
	
	public bool bFlag ;
	
	public Health PlayerHealth ;

	public virtual void   Start (  ){
		DestroyStep = false;
		// This field of view is the value each zoom returns to.
		fieldOfView = ((Camera)OrgCamera.GetComponent(typeof(Camera))).camera.fieldOfView;
		Cam = (Camera)OrgCamera.GetComponent(typeof(Camera));
		colOpacity = Color.red;
		Step = 0;
	}
		
	public virtual void   OnGUI (  ){
		if( bBossDestroy == true )
		{
			// Color.Lerp clamps its factor, so the tint is pure white once AddTime reaches 1.
			// OnGUI can be called more than once per frame, and each call adds deltaTime.
			AddTime+=Time.deltaTime;
			colOpacity = Color.Lerp(Color.red, Color.white,AddTime);
			
			Debug.Log( "BossColor"+colOpacity+Time.time+Time.deltaTime);
			
			// Until the colour is exactly white, tint both meshes and switch from the original
			// camera to the boss camera once.
			if( colOpacity != Color.white )
			{
				if( ((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled == true)
				{
					
					Debug.Log( "BossCAM : " );
					((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled = false;
					((Camera)CameraTYPE_Boss.GetComponent(typeof(Camera))).enabled = true;
				}
				
				MeshObj.renderer.material.color = colOpacity;
				MeshObj2.renderer.material.color = colOpacity;
			} else {
				
				// Fully white: draw a fixed 800x480 background, then the clear image and button
				// centred on the screen.
				GUI.DrawTexture(new Rect(0,0,800,480), BGBackStageTex);
			
				GUI.DrawTexture(new Rect( Screen.width/2 - 281.04f, Screen.height/2 - 95.49f , 
						577.145f , 119.578f ),BackStageClearTex);
				
				if( GUI.Button ( new Rect( Screen.width/2 - 52.54f , Screen.height/2 + 33.14f , 73.0f , 78.0f ) , "" , TownGoBtn ) )
				{
					if( ((Camera)CameraTYPE_Boss.GetComponent(typeof(Camera))).enabled == true )
					{
						((Camera)CameraTYPE_Boss.GetComponent(typeof(Camera))).enabled = false;
						((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled = true;
					}
					
					// Puts the boss back to full, living health and the whole state machine back
					// to stage 0, so bFlag must be set again before Update acts.
					HealthObj.health = HealthObj.maxHealth;
					HealthObj.dead = false;
					
					bBossDestroy = false;
					
					DestroyStep = false;
					
					Anm.animation.Play("idle_100",PlayMode.StopAll);	
					
					// Reactivates entries 0 to 6, so the array needs at least seven elements.
					ActiveRadiusMobList[0].SetActiveRecursively(true);
					ActiveRadiusMobList[1].SetActiveRecursively(true);
					ActiveRadiusMobList[2].SetActiveRecursively(true);
					ActiveRadiusMobList[3].SetActiveRecursively(true);
					ActiveRadiusMobList[4].SetActiveRecursively(true);
					ActiveRadiusMobList[5].SetActiveRecursively(true);
					ActiveRadiusMobList[6].SetActiveRecursively(true);
					
					
					MeshObj.renderer.material.color = Color.red;
					MeshObj2.renderer.material.color = Color.red;
					
					// Returns the player to a fixed world position.
					player.transform.position = new Vector3(39.25f,4.15f,-19.47f);
					
					Step = 0;
					
					StepChkOne = false;
					StepChkTwo = false;
					StepChkThree = false;
					
					bFlag = false;
					
					PlayerHealth.CurPosition = 0;
					
				}
				
			}			
		}
	}
		
	
	public virtual void   Update (  ){
		if( bFlag == true )
		{
			persentHealth = HealthObj.health/HealthObj.maxHealth;
			
			if( persentHealth > 0.7f && persentHealth < 0.85f ) Step = 1 ;
			if( persentHealth > 0.34f && persentHealth < 0.50f ) Step =2 ;
			if( persentHealth < 0.1f ) Step =3 ;
			
			if( Step == 1 && !StepChkOne )
			{
				if( !DestroyStep )
				{
					// Starts destroy_100 only while idle_50 is not playing, and aims the zoom from
					// the cached field of view to 45.
					if( !Anm.animation.IsPlaying("idle_50") ){
						Debug.Log( "Step1 : "+persentHealth);
						Anm.animation.Play("destroy_100" );
	       		 		DestroyStep = true ;
						
						StartPos = new Vector2(fieldOfView, 0);
						EndPos = new Vector2(45.0f, 0);
					    MovingPos = Vector2.zero;
					}
					
				}
				
				// Runs whenever destroy_100 is not playing: switches to idle_50, aims the zoom
				// back, and marks stage 1 done.
				if( !Anm.animation.IsPlaying("destroy_100") )
				{
					Anm.animation.Play("idle_50" );
					DestroyStep = false;
					StartPos = new Vector2(45.0f, 0);
					EndPos = new Vector2(fieldOfView, 0);
				    MovingPos = Vector2.zero;
					StepChkOne = true;
				}
				
			}
			
			// Stage 2 follows the stage 1 pattern with destroy_50 and idle_0.
			if( Step == 2 && !StepChkTwo )
			{
				if( !DestroyStep )
				{									
					if( !Anm.animation.IsPlaying("idle_0") ){
						Debug.Log( "Step2 : "+persentHealth);
						Anm.animation.Play("destroy_50" );
	       		 		DestroyStep = true;
						StartPos = new Vector2(fieldOfView, 0);
						EndPos = new Vector2(45.0f, 0);
					    MovingPos = Vector2.zero;
					}
						
			 
				}	
				if( !Anm.animation.IsPlaying("destroy_50") )
				{		
					Debug.Log( "50"+fieldOfView);
					Anm.animation.Play("idle_0" );
					DestroyStep = false;
					StartPos = new Vector2(45.0f, 0);
					EndPos = new Vector2(fieldOfView, 0);
				    MovingPos = Vector2.zero;
					StepChkTwo = true;
				}	
			}
			
			
			// Stage 3 has no idle guard. When destroy_0 ends, the boss is flagged destroyed for
			// OnGUI instead of getting an idle.
			if( Step == 3 && !StepChkThree )
			{
				if( !DestroyStep ){
					Debug.Log( "Step3 : "+persentHealth);
					Anm.animation.Play("destroy_0" );
	       		 	DestroyStep = true;
					StartPos = new Vector2(fieldOfView, 0);
					EndPos = new Vector2(45.0f, 0);
				    MovingPos = Vector2.zero;
				}
				
				if( !Anm.animation.IsPlaying("destroy_0") )
				{
					bBossDestroy = true;
					StartPos = new Vector2(45.0f, 0);
					EndPos = new Vector2(fieldOfView, 0);
				    MovingPos = Vector2.zero;
					StepChkThree = true;
				}
			}	
			
			// The lerp factor is Time.time*0.1, counted from game start and clamped to 1. At 4
			// seconds of play the zoom sits 40% of the way, and from 10 seconds on it lands on
			// EndPos in one frame.
			if( MovingPos !=EndPos )
			{
				MovingPos = Vector2.Lerp(StartPos,EndPos,Time.time*0.1f);
				Cam.camera.fieldOfView = MovingPos.x;
			}
		}
	}
		
	/// <summary>
	/// Only x is used and holds a field of view; the zoom stops once MovingPos equals EndPos.
	/// </summary>
	public Vector2 MovingPos ;
	public Vector2 StartPos ;
	public Vector2 EndPos ;
    public virtual void Main() {}
}
