/*
 * Runs a trigger volume that pauses the game when the player enters and shows an immediate-mode
 * GUI for picking one of four maps and a difficulty. Once a map is picked, it teleports the player
 * into a randomly chosen stage layout and runs that stage. Start fills StageArray, a table of
 * layouts whose entries index the StartPos and BossPos position arrays. StageFixedArray picks a
 * layout from SelectStageIndex and SelectLevel, and SelectStageGo moves the player to its first
 * position. Update then spawns portals for each step before the last and a boss on the last step,
 * and flags bBossKill once the boss object goes inactive. OnGUI reads that flag to show the clear
 * window that sends the player back to town, and it also drives the fade overlay and the popups,
 * all linked through shared bool fields.
 */
using UnityEngine;

public class PotalBoxsoso : MonoBehaviour {

	/// <summary>
	/// Drawn over the whole screen behind the selection window whenever DengenUISelect is set.
	/// </summary>
	public Texture BackTexture;

	/// <summary>
	/// True while the selection UI is shown. OnTriggerEnter sets it, while OnTriggerExit,
	/// SelectStageGo and the town button clear it, and each change is mirrored into
	/// InvenIcon.bDengenUISelectMoel.
	/// </summary>
	public bool DengenUISelect;
	private int iSelectMapLevel;

	/// <summary>
	/// Map button styles used when progress.Languages is 0; the four En styles below are used for
	/// any other value.
	/// </summary>
	public GUIStyle MapOneSelectButtonStyle;
	public GUIStyle MapTwoSelectButtonStyle;
	public GUIStyle MapThreeSelectButtonStyle;
	public GUIStyle MapFourSelectButtonStyle;
	public GUIStyle MapRushSelectButtonStyle;

	public GUIStyle MapOneSelectButtonStyleEn;
	public GUIStyle MapTwoSelectButtonStyleEn;
	public GUIStyle MapThreeSelectButtonStyleEn;
	public GUIStyle MapFourSelectButtonStyleEn;

	/// <summary>
	/// One of these four textures is drawn as the difficulty label, chosen by SelectLevel 1 to 4.
	/// </summary>
	public Texture LevelSelectEasyrTex;
	public Texture LevelSelectNorTex;
	public Texture LevelSelectMaterTex;
	public Texture LevelSelectHardTex;
	public Texture BgWnd;
	public Texture BgPreviewWnd;

	public GUIStyle LevelSelectLeft;
	public GUIStyle LevelSelectRight;



	/// <summary>
	/// Difficulty from 1 to 4, changed by the arrow buttons in OnGUI, which clamp it to that range.
	/// It picks the stage ID range in StageFixedArray and the row of the level-rate lists used for
	/// boss health in Update.
	/// </summary>
	public int SelectLevel = 1;

	public ShaderDatabase CameraFacein;

	public Health playerHealth;

	public InventoryWin InvenIcon;

	bool bSelctLev;

	/// <summary>
	/// Static, so every instance of this component shares one fade alpha; Start and OnTriggerExit
	/// reset it to 0.
	/// </summary>
	public static float alpha;

	public Texture2D myTexture;

	bool bFadein;

	/// <summary>
	/// Alpha change per second of scaled time: at 0.2 a fade from 0 to 1 takes 5 seconds, counted
	/// once per OnGUI call.
	/// </summary>
	private float fadeSpeed = 0.2f;

	/// <summary>
	/// Passed to GUI.depth so the fade overlay draws in front of GUI with a higher depth.
	/// </summary>
	private int drawDepth = -1000;

	/// <summary>
	/// Direction of the fade: +1 raises alpha (Fadein) and -1 lowers it (Fadeout).
	/// </summary>
	private float fadeDir = -1f;


	public	Texture BgNoKeyTex;


	public	Texture BgRushGoOpenTex;
	public	Texture BgDengeon01OpenTex;
	public	Texture BgDengeon02OpenTex;
	public	Texture BgDengeon03OpenTex;
	public	Texture BgDengeon04OpenTex;
	public	Texture SelectLevelBg;

	public	GUIStyle OkBtn;
	public	GUIStyle NoBtn;

	public Texture BgRushGoInfo;
	public Texture BgRushGoInfo2;
	public GUIStyle OkinfoBtn;

	/// <summary>
	/// Drives the "There is No Key." popup; every map button clears it.
	/// </summary>
	public bool bNoKey;
	public bool bRushGO;
	public bool bRushGoInfo;

	public GUIStyle BackTownBtn;
	public GUIStyle StageSelectGo;
	public GameObject player;
	
	/// <summary>
	/// Step added to BtnGoTownScale on each OnGUI call while the clear window is up; it flips
	/// between +0.5 and -0.5 to make the button pulse.
	/// </summary>
	private float StepGoTownScale = 0.1f;

	public float TexPosX;
	public float TexPosY;

	/// <summary>
	/// Map chosen with the map buttons, from 1 to 4. At 0 no map has been chosen, and the GO button
	/// then shows the "Please Select a Map." popup instead of starting a stage.
	/// </summary>
	public int SelectStageIndex;
	/// <summary>
	/// Set by the GO button and cleared by the OK button of the select-a-map popup.
	/// </summary>
	bool bStageGoBtn;

	/// <summary>
	/// True while a popup is open; the main OnGUI block disables the rest of the GUI while it is
	/// set.
	/// </summary>
	bool bPopUpWin;

	public	Vector3[]	StartPos;

	public	Vector3[]	BossPos;
	public	int[] BossType;


	public	Vector3[]	PotalPos;
	public	Vector3[]	PotalPosType;

	/// <summary>
	/// Jagged table of stage layouts indexed by stage ID. Each inner array lists, for each step of
	/// the stage, an index into StartPos, BossPos and the portal logic in Update, and its length is
	/// the step count. Start fills IDs 0 to 63, and the random ranges in StageFixedArray stay
	/// inside that span.
	/// </summary>
	public	int[][] StageArray = new int[65][];

	/// <summary>
	/// With both page values at 1, the page arrows in OnGUI always leave CurDengeonPage at 1.
	/// </summary>
	private int MaxDengeonPage = 1;
	private int CurDengeonPage = 1;

	/// <summary>
	/// Current step within the chosen layout. StageFixedArray sets it to 0, and Update compares it
	/// with CurStageMax-1 to decide between placing portals and spawning the boss.
	/// </summary>
	public int CurStageCount;
	public int CurStageMax;

	/// <summary>
	/// Set by the GO button; Update does portal, boss and kill handling only while it is true.
	/// </summary>
	public bool bStartStage;

	public GameObject thisBossObj;
	public GameObject thisPotalObj;
	public GameObject thisPotalObj1;
	public GameObject thisPotalObj2;

	/// <summary>
	/// Prefabs for portals. Update uses element 0 for the main portal and element 2 for the extra
	/// portals.
	/// </summary>
	public GameObject[] PotalObjArray;

	/// <summary>
	/// Row of StageArray in use, picked at random by StageFixedArray. It also indexes BossMobArray,
	/// so that array needs an entry for every ID that can be picked.
	/// </summary>
	public int SelectStageID;

	/// <summary>
	/// Guards boss spawning so Update creates only one boss per run. StageFixedArray clears it when
	/// a new stage is chosen.
	/// </summary>
	bool bCreateBoss;
	/// <summary>
	/// Guards portal spawning in Update so portals are created once, until the flag is cleared
	/// again.
	/// </summary>
	public bool bCreatePotal;

	/// <summary>
	/// Set by Update when the boss object is found inactive; OnGUI then shows the clear window
	/// until its button is pressed.
	/// </summary>
	public bool bBossKill;	
	
	public	bool bResetMobList;

	public	Texture BgStageClear;
	public	GUIStyle OkTownGoBtn;

	public	GameObject[] BossMobArray;
	/// <summary>
	/// Pulsing size offset added to the clear window's button width and height.
	/// </summary>
	public	float BtnGoTownScale;

	public infomation_pc DengeonLvInfo;

	public playerInventoryList playerinven;

	public	bool bResultWin;

	public	 AudioClip BtnSound;

	public ProgressBar progress;

	public	bool bCoinDengeon;

	/// <summary>
	/// StageStartPosID is never set here; the start index is kept in a local inside
	/// StageFixedArray.
	/// </summary>
	public	int StageStartPosID;

	/// <summary>
	/// Both values use Time.time, so the clear time is in scaled seconds from pressing GO to the
	/// boss going inactive.
	/// </summary>
	public	float UserStartTime;
	public	float UserClearTime;

	/// <summary>
	/// Holds the root object tagged "Moel_Dengeon_Data". Its presence decides whether the dungeon
	/// scene is loaded again, and it is destroyed on return to town.
	/// </summary>
	public	GameObject LoadDestroyMap;

	public bool ResultInit;

	/// <summary>
	/// Always true here, so the !bTickChkPopup test in OnGUI never disables the GUI on its own.
	/// </summary>
	private	bool bTickChkPopup = true;

	/// <summary>
	/// Clears the UI and spawn flags, fills the layout table and finds the player by tag.
	/// </summary>
	void Start () {
	
		DengenUISelect = false;
		bSelctLev = false;

		bCreatePotal = false;



		// Each inner array holds the index list for one stage ID. For example, ID 8 {4,2,6} is a
		// three-step stage that starts at StartPos[4], and its boss spawns at BossPos[6] on the
		// last step.
		StageArray[0] = new int[]{4,2};
		StageArray[1] = new int[]{4,2};
		StageArray[2] = new int[]{4,2};
		StageArray[3] = new int[]{4,2};
		StageArray[4] = new int[]{4,2};
		StageArray[5] = new int[]{4,2};
		StageArray[6] = new int[]{4,2};
		StageArray[7] = new int[]{4,2};
		StageArray[8] = new int[]{4,2,6};
		StageArray[9] = new int[]{4,2,6};
		StageArray[10] = new int[]{4,2,6};
		StageArray[11] = new int[]{4,2,6};
		StageArray[12] = new int[]{4,2,6};
		StageArray[13] = new int[]{4,2,6};
		StageArray[14] = new int[]{4,2,6};
		StageArray[15] = new int[]{4,2,6};
		StageArray[16] = new int[]{6};
		StageArray[17] = new int[]{6};
		StageArray[18] = new int[]{6};
		StageArray[19] = new int[]{6};
		StageArray[20] = new int[]{6,5};
		StageArray[21] = new int[]{6,5};
		StageArray[22] = new int[]{6,5};
		StageArray[23] = new int[]{6,5};
		StageArray[24] = new int[]{6,5};
		StageArray[25] = new int[]{6,5};
		StageArray[26] = new int[]{6,5};
		StageArray[27] = new int[]{6,5};
		StageArray[28] = new int[]{6,5,10};
		StageArray[29] = new int[]{6,5,10};
		StageArray[30] = new int[]{6,5,10};
		StageArray[31] = new int[]{6,5,10};
		StageArray[32] = new int[]{10};
		StageArray[33] = new int[]{10};
		StageArray[34] = new int[]{10};
		StageArray[35] = new int[]{10};
		StageArray[36] = new int[]{10};
		StageArray[37] = new int[]{10};
		StageArray[38] = new int[]{10};
		StageArray[39] = new int[]{10};
		StageArray[40] = new int[]{10,6,2};
		StageArray[41] = new int[]{10,6,2};
		StageArray[42] = new int[]{10,6,2};
		StageArray[43] = new int[]{10,6,2};
		StageArray[44] = new int[]{10,6,5,2};
		StageArray[45] = new int[]{10,6,5,2};
		StageArray[46] = new int[]{10,6,5,2};
		StageArray[47] = new int[]{10,6,5,2};
		StageArray[48] = new int[]{10,4};
		StageArray[49] = new int[]{10,4};
		StageArray[50] = new int[]{10,4};
		StageArray[51] = new int[]{10,4};
		StageArray[52] = new int[]{10,4};
		StageArray[53] = new int[]{10,4};
		StageArray[54] = new int[]{10,4};
		StageArray[55] = new int[]{10,4};
		StageArray[56] = new int[]{10,4,5};
		StageArray[57] = new int[]{10,4,5};
		StageArray[58] = new int[]{10,4,5};
		StageArray[59] = new int[]{10,4,5};
		StageArray[60] = new int[]{10,4,5,6};
		StageArray[61] = new int[]{10,4,5,6};
		StageArray[62] = new int[]{10,4,5,6};
		StageArray[63] = new int[]{10,4,5,6};

		// Fadein only sets the direction to +1; nothing is drawn until bFadein turns true in
		// SelectStageGo.
		bFadein = false;
		alpha = 0.0f;

		Fadein();


		bNoKey = false;
		bRushGO = false;
		bRushGoInfo = false;

		// The player is found once, so the teleports in OnGUI and SelectStageGo move whatever
		// object had the "Player" tag at Start.
		player =  GameObject.FindWithTag("Player");

		bCoinDengeon = false;
	}




	/// <summary>
	/// Opens the selection UI when the player walks into the trigger. It sets Time.timeScale to 0
	/// to freeze scaled-time gameplay while the menu is up, and every button that leaves the menu
	/// sets it back to 1.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		if( other.gameObject.tag == "Player" )
		{
		
		Debug.Log( "OnTriggerEnter()Town"+Time.timeScale );

		DengenUISelect = true;			
		InvenIcon.bDengenUISelectMoel = true;
		
		// Closes any result window left from an earlier run and clears the coin-dungeon flag
		// before the menu opens.
		bSelctLev = false;

		bResultWin = false;

		Time.timeScale = 0;

		bCoinDengeon = false;


		}

	}


	/// <summary>
	/// Closes the selection UI when the player leaves the trigger. The alpha reset plus Fadein arms
	/// the overlay to fade in from transparent the next time bFadein is set.
	/// </summary>
	void OnTriggerExit(Collider other) {

		if( other.gameObject.tag == "Player" )
		{

		DengenUISelect = false;
		bSelctLev = false;
		InvenIcon.bDengenUISelectMoel = false;

		bFadein = false;
		alpha = 0.0f;


		Fadein();

		}

	}



	/// <summary>
	/// Runs the active stage each frame: clears the boss in zones 0 and 4, spawns either the boss
	/// or the portals for the current step, and detects the boss kill. The spawn branches depend on
	/// StageFixedArray having set SelectStageID, CurStageCount, CurStageMax and bCreateBoss first.
	/// </summary>
	void Update () {

		// Zone 0 and zone 4 are values the town buttons in OnGUI set, so a boss still alive when
		// the player leaves the stage is removed.
		if( playerinven.CurPlayerZonePos == 0 || playerinven.CurPlayerZonePos == 4 )
		{
		   if( thisBossObj != null )
		   {	
		      Destroy( thisBossObj );
		   }
		}




 	   if( bStartStage ) 	
 	   { 	
 	   // On the final step, the last index of the layout selects the boss spawn point. For
 	   // example, SelectStageID 20 {6,5} has CurStageMax 2, so the boss spawns at BossPos[5] once
 	   // CurStageCount reaches 1.
 	   if( CurStageMax-1 == CurStageCount && !bCreateBoss )
 	   {
				int TempArray= StageArray[ SelectStageID ][ CurStageMax-1 ];
				thisBossObj =(GameObject)Instantiate(BossMobArray[ SelectStageID ], BossPos[TempArray], BossMobArray[ SelectStageID ].transform.rotation );


			bCreateBoss = true;
	
			// The kill flag is cleared first, so the check at the end of Update can only set it
			// after this boss goes inactive.
			bBossKill = false;
			bResetMobList = true;

		        Health thisHealthClass =thisBossObj.GetComponent<Health>();
			ResultInit = false;
			// DengeonLvInfo.SelectStage is set by the GO button to SelectStageIndex+4, so for maps
			// 1 to 4 only the branches for 5 to 8 (the So lists) are reached from this component.
			if( DengeonLvInfo.SelectStage == 1 )
			{
                           // The three named bosses get a base of 1000 plus the level bonus, so
                           // with AddBossHpMax 500 both health and maxHealth end at 1500. Any
                           // other boss takes AddBossHpMax alone as its health.
                           if(thisHealthClass.Name == "Helium_Boss" ){
                             thisHealthClass.health =  1000.0f;
                             thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if (thisHealthClass.Name == "Ore_Boss" ){
                             thisHealthClass.health =  1000.0f;
                             thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if(thisHealthClass.Name == "Deker_Boss"){
                             thisHealthClass.health =  1000.0f;
                             thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else{
				thisHealthClass.health =   DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.OneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }
			}


			if( DengeonLvInfo.SelectStage == 2 )
			{

 	                   if(thisHealthClass.Name =="Helium_Boss" ){
 	                     thisHealthClass.health =  1000.0f;
 	                     thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if (thisHealthClass.Name =="Ore_Boss"  ){
 	                     thisHealthClass.health =  1000.0f;
 	                     thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if(thisHealthClass.Name =="Deker_Boss"){
 	                     thisHealthClass.health =  1000.0f;
 	                     thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else{
				thisHealthClass.health =   DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.TwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }
			}
			if( DengeonLvInfo.SelectStage == 3 )
			{
                           if(thisHealthClass.Name =="Helium_Boss" ){
                             thisHealthClass.health =  1000.0f;
                             thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if (thisHealthClass.Name =="Ore_Boss" ){
                             thisHealthClass.health =  1000.0f;
                             thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if(thisHealthClass.Name =="Deker_Boss"){
                             thisHealthClass.health =  1000.0f;
                             thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else{
				thisHealthClass.health =   DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.ThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }
			}
			if( DengeonLvInfo.SelectStage == 4 )
			{

 	                   if(thisHealthClass.Name =="Helium_Boss" ){
 	                     thisHealthClass.health =  1000.0f;
 	                     thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if (thisHealthClass.Name =="Ore_Boss" ){
 	                     thisHealthClass.health =  1000.0f;
 	                     thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else if(thisHealthClass.Name =="Deker_Boss"){
 	                     thisHealthClass.health =  1000.0f;
 	                     thisHealthClass.maxHealth =1000.0f;
                             thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }else{
				thisHealthClass.health =   DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.FourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                           }
			}
			// Map 1 lands here (1+4), with SelectLevel picking the row of SoOneDengeonLvRateList;
			// maps 2, 3 and 4 use the So lists in the next three branches.
			if( DengeonLvInfo.SelectStage == 5 )
			{
                             if(thisHealthClass.Name =="Helium_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if (thisHealthClass.Name =="Ore_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if(thisHealthClass.Name =="Deker_Boss"){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else{
  				thisHealthClass.health =   DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.SoOneDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }
			}

			if( DengeonLvInfo.SelectStage == 6 )
			{

                             if(thisHealthClass.Name =="Helium_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if (thisHealthClass.Name =="Ore_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if(thisHealthClass.Name =="Deker_Boss"){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else{
				thisHealthClass.health =   DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.SoTwoDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }
			}
			if( DengeonLvInfo.SelectStage == 7 )
			{

                             if(thisHealthClass.Name =="Helium_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if (thisHealthClass.Name =="Ore_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if(thisHealthClass.Name =="Deker_Boss"){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else{
				thisHealthClass.health =   DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.SoThreeDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }
			}
			if( DengeonLvInfo.SelectStage == 8 )
			{
                             if(thisHealthClass.Name =="Helium_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if (thisHealthClass.Name =="Ore_Boss" ){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else if(thisHealthClass.Name =="Deker_Boss"){
                               thisHealthClass.health =  1000.0f;
                               thisHealthClass.maxHealth =1000.0f;
                               thisHealthClass.health =  thisHealthClass.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                               thisHealthClass.maxHealth =  thisHealthClass.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }else{
  				thisHealthClass.health =   DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
				thisHealthClass.maxHealth =  DengeonLvInfo.SoFourDengeonLvRateList[ SelectLevel ].AddBossHpMax ;
                             }
			}
 	  }




 	   // On steps before the last, places this step's portals once. The index at CurStageCount
 	   // selects the layout: 4 and 3 get a random arrangement of main and extra portals, and any
 	   // other index places one main portal at BossPos of that index.
 	   if( CurStageMax-1 != CurStageCount && !bCreateBoss && !bCreatePotal ) 	
 	   {
				int TempArrayIndex =StageArray[ SelectStageID ][ CurStageCount ];

				
				
                                if(TempArrayIndex == 4 || TempArrayIndex == 3) {

                                   if( TempArrayIndex == 4 ) 
                                   {
			              // Random.Range with int bounds excludes the upper bound, so this gives 0
			              // or 1, and the two outcomes swap which of BossPos[4] and
			              // PotalPosType[0] gets the main portal.
			              int IndexType =  Random.Range(0,2);
				if( IndexType == 0 ){
  		                   thisPotalObj =(GameObject)Instantiate(PotalObjArray[0], BossPos[TempArrayIndex], PotalObjArray[0].transform.rotation );

  		                   thisPotalObj1 =(GameObject)Instantiate(PotalObjArray[2],  PotalPosType[0], PotalObjArray[0].transform.rotation );
				}else{
  		                   thisPotalObj =(GameObject)Instantiate(PotalObjArray[0], PotalPosType[0], PotalObjArray[0].transform.rotation );

  		                   thisPotalObj1 =(GameObject)Instantiate(PotalObjArray[2], BossPos[TempArrayIndex], PotalObjArray[0].transform.rotation );
				}
                                   }

                                   if( TempArrayIndex == 3 )
                                   {
			              // Gives 0, 1 or 2. Case 0 places one main portal and two extra portals,
			              // and the other cases place one of each at a different pair of points.
			              int IndexType =  Random.Range(0,3);
                                 if( IndexType == 0 )
                                 {	
  		                   thisPotalObj =(GameObject)Instantiate(PotalObjArray[0], BossPos[TempArrayIndex], PotalObjArray[0].transform.rotation );

  		                   thisPotalObj1 =(GameObject)Instantiate(PotalObjArray[2], PotalPosType[1], PotalObjArray[0].transform.rotation );

  		                   thisPotalObj2 =(GameObject)Instantiate(PotalObjArray[2],  PotalPosType[2], PotalObjArray[0].transform.rotation );

                                 }else if( IndexType == 1 ){

  		                   thisPotalObj =(GameObject)Instantiate(PotalObjArray[0], PotalPosType[1], PotalObjArray[0].transform.rotation );

  		                   thisPotalObj1 =(GameObject)Instantiate(PotalObjArray[2], BossPos[TempArrayIndex], PotalObjArray[0].transform.rotation );

                                 }else{

  		                   thisPotalObj =(GameObject)Instantiate(PotalObjArray[0], PotalPosType[2], PotalObjArray[0].transform.rotation );

  		                   thisPotalObj1 =(GameObject)Instantiate(PotalObjArray[2], PotalPosType[1], PotalObjArray[0].transform.rotation );
                                 }
                                   }
                                }else {
  		                   thisPotalObj =(GameObject)Instantiate(PotalObjArray[0], BossPos[TempArrayIndex], PotalObjArray[0].transform.rotation );

                                }                             

 	    bCreatePotal = true;

       		}



                // Boss death is detected by the boss object being deactivated rather than
                // destroyed. The object is then destroyed here, the result window is armed and the
                // clear time is recorded.
                if( thisBossObj != null && bCreateBoss )
                {
                    if( !thisBossObj.active ){
                     Destroy( thisBossObj );
                           bBossKill = true;

			ResultInit = true;
			UserClearTime =	 ( Time.time - UserStartTime);	
                    }
                }



		}


	}



	/// <summary>
	/// Only the direction changes; OnGUI applies it to alpha on each call while bFadein is set.
	/// </summary>
	void Fadein() {
		fadeDir = 1;
	}
	void Fadeout() {
		fadeDir = -1;
	}



	/// <summary>
	/// Chooses a random stage ID for the selected map and difficulty, resets the step counter and
	/// boss flag, and returns the world position of the layout's first step. Each map owns 16 IDs
	/// and each level four of them. For example, map 2 at level 3 calls Random.Range(24,27), giving
	/// 24, 25 or 26. If SelectStageIndex is outside 1 to 4, the zero vector is returned and the
	/// stage fields keep their previous values.
	/// </summary>
	Vector3 StageFixedArray() {

		Vector3 ReturnValue = new Vector3(0,0,0);

		int SttArryIndex = 0;

		// Cleared before the new layout is chosen, so Update can spawn the boss for this run.
		bCreateBoss = false;
	

		if( SelectStageIndex == 1 ){
		  CurStageCount  = 0;

		        int	RandomDengeon = 0;

			if( SelectLevel == 1 )
			{
			   RandomDengeon =  Random.Range(0,3);
			}
			if( SelectLevel == 2 )
			{
		           RandomDengeon =  Random.Range(4,7);
			}if( SelectLevel == 3 )
			{
		           RandomDengeon =  Random.Range(8,11);
			}
			if( SelectLevel == 4 )
			{
		           RandomDengeon =  Random.Range(12,15);
			}

			SelectStageID = RandomDengeon;

			SttArryIndex = StageArray[ SelectStageID ][ CurStageCount ];
			// The inner array's length is the step count; for a one-entry layout such as ID 16
			// {6}, CurStageMax is 1, so the first step is already the boss step.
			CurStageMax = StageArray[ SelectStageID ].GetLength(0);

			Debug.Log("StageSize"+CurStageMax );
			Debug.Log("StageStartPosID"+SttArryIndex+"SelectStageID"+SelectStageID+"SelectLevel"+SelectLevel);
			ReturnValue = new Vector3(StartPos[SttArryIndex].x,StartPos[SttArryIndex].y,StartPos[SttArryIndex].z );
		}


		if( SelectStageIndex == 2 ){
		  CurStageCount  = 0;


		        int RandomDengeon = 0;

			if( SelectLevel == 1 )
			{
			   RandomDengeon =  Random.Range(16,19);
			}
			if( SelectLevel == 2 )
			{
		           RandomDengeon =  Random.Range(20,23);
			}if( SelectLevel == 3 )
			{
		           RandomDengeon =  Random.Range(24,27);
			}
			if( SelectLevel == 4 )
			{
		           RandomDengeon =  Random.Range(28,31);
			}
			SelectStageID = RandomDengeon;

			SttArryIndex = StageArray[ SelectStageID ][ CurStageCount ];
			CurStageMax = StageArray[ SelectStageID ].GetLength(0);

			Debug.Log("StageSize"+CurStageMax );
			ReturnValue = new Vector3(StartPos[SttArryIndex].x,StartPos[SttArryIndex].y,StartPos[SttArryIndex].z);

		}

		if( SelectStageIndex == 3 ){
		  CurStageCount  = 0;

		        int RandomDengeon = 0;

			if( SelectLevel == 1 )
			{
			   RandomDengeon =  Random.Range(32,35);
			}
			if( SelectLevel == 2 )
			{
		           RandomDengeon =  Random.Range(36,39);
			}if( SelectLevel == 3 )
			{
		           RandomDengeon =  Random.Range(40,43);
			}
			if( SelectLevel == 4 )
			{
		           RandomDengeon =  Random.Range(44,47);
			}

			Debug.Log("SelectStageID:"+SelectStageID+"CurStageCount:"+CurStageCount+"SelectStageID"+SelectStageID );
			SelectStageID = RandomDengeon;

			SttArryIndex = StageArray[ SelectStageID ][ CurStageCount ];
			CurStageMax = StageArray[ SelectStageID ].GetLength(0);

			Debug.Log("StageSize"+CurStageMax );
			ReturnValue = new Vector3(StartPos[SttArryIndex].x,StartPos[SttArryIndex].y,StartPos[SttArryIndex].z);
		}

		if( SelectStageIndex == 4 ){
		  CurStageCount  = 0;


		        int RandomDengeon = 0;

			if( SelectLevel == 1 )
			{
			   RandomDengeon =  Random.Range(48,51);
			}
			if( SelectLevel == 2 )
			{
		           RandomDengeon =  Random.Range(52,55);
			}if( SelectLevel == 3 )
			{
		           RandomDengeon =  Random.Range(56,59);
			}
			if( SelectLevel == 4 )
			{
		           RandomDengeon =  Random.Range(60,63);
			}
			SelectStageID = RandomDengeon;

			SttArryIndex = StageArray[ SelectStageID ][ CurStageCount ];
			CurStageMax = StageArray[ SelectStageID ].GetLength(0);

			Debug.Log("StageSize"+CurStageMax );
			ReturnValue = new Vector3(StartPos[SttArryIndex].x,StartPos[SttArryIndex].y,StartPos[SttArryIndex].z);

		}


		return ReturnValue;
	}

	/// <summary>
	/// Starts a run: resets the player's per-dungeon counters, picks the layout through
	/// StageFixedArray, closes the menu and teleports the player to the returned start point.
	/// bFadein is set here, so the fade overlay begins drawing on the next OnGUI call.
	/// </summary>
	void SelectStageGo() {

		playerHealth.DengeonMobKillCount = 0;
		playerHealth.ExpAddDengeon = 0;
		playerHealth.DengeonPlayerRebirth = 0;
	
		Vector3 CurPostion = new Vector3(0,0,0);


		 CurPostion = StageFixedArray();

		 bFadein = true;

		DengenUISelect = false;		
		InvenIcon.bDengenUISelectMoel = false;

		 player.transform.position = new Vector3(CurPostion.x,CurPostion.y,CurPostion.z);

		 bRushGoInfo = false;

		 playerHealth.CurPosition = 5;

	}
	/// <summary>
	/// Draws the clear window, the fade overlay and, while DengenUISelect is set, the map and
	/// difficulty menu with its popups. Each call both draws the controls and handles their clicks.
	/// </summary>
	void OnGUI() {




		// After a boss kill, the clear window stays up until its button is pressed.
		if( bBossKill )
		{
		   	bResultWin = true;

		// Bounces the size offset between about 1 and 7.5 in steps of 0.5, so the button grows and
		// shrinks.
		if( BtnGoTownScale > 5+2  ){
	            StepGoTownScale = -0.5f;
	        }
	      if( BtnGoTownScale < 1 ){
	            StepGoTownScale = 0.5f;
	        }
	        BtnGoTownScale = BtnGoTownScale+ StepGoTownScale;

        // Returning to town restores the time scale, requests a save, marks the clear on the
        // player, sets zone 4 (which makes Update remove any boss) and moves the player to a fixed
        // town point.
        if( GUI.Button( new Rect((Screen.width/2)-52.54f,(Screen.height/2)+33.14f,73+BtnGoTownScale,78+BtnGoTownScale), "", OkTownGoBtn ) ) {

		   Time.timeScale = 1;

		   InvenIcon.bGameSave = true;

		   playerHealth.bGotoTown = true;

		   playerHealth.bStageClear = true;

		   bBossKill = false;
		   bResultWin = false;

	           playerinven.CurPlayerZonePos =4;


		 player.transform.position = new Vector3(157.68f,0.5f,2.5f);

			// Removing the loaded dungeon root lets the next GO press load the "Dengeon_Moel"
			// scene again.
			LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
			if( LoadDestroyMap != null )
			{
			Destroy( LoadDestroyMap );
			}

        }
		}



		if( bFadein ) {

			// Alpha rises or falls by fadeDir*0.2*deltaTime per call and is clamped to 0..1.
			// Because the fade runs on scaled time, it does not progress while Time.timeScale is
			// 0.
			alpha += fadeDir * fadeSpeed * Time.deltaTime;	
			

			alpha = Mathf.Clamp01(alpha);	
			

			GUI.skin = null;
			
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			
			GUI.depth = drawDepth;
			
			// The overlay colour keeps the current GUI colour with only the alpha replaced, and
			// that GUI.color stays in force for the rest of this OnGUI call.
			GUI.DrawTexture(new Rect(Screen.width/2-190, Screen.height/2-100, Screen.width-300,  Screen.height-330), myTexture);
			
		}
		
		// At full opacity the direction flips, so the overlay fades back out over the same 5
		// seconds.
		if ( alpha >= 1 ) {
			
			Fadeout();


		}

		if( DengenUISelect ){


		// The menu controls are disabled while a popup or rush flag is active. The popup blocks
		// further down turn GUI.enabled back on so their OK buttons stay usable.
		if( bRushGO || bPopUpWin || !bTickChkPopup  ){ 
		    GUI.enabled = false;
		    } else {
		    GUI.enabled = true;
		    }


			GUI.DrawTexture(  new Rect(0,0,Screen.width,Screen.height),BackTexture);

			// The main window, difficulty picker and preview are hidden while bRushGoInfo is set.
			if( !bRushGoInfo ){
			GUI.DrawTexture(  new Rect(Screen.width/2-107.9f,Screen.height/2-249.5f,512,512),BgWnd);

			GUI.DrawTexture(  new Rect(Screen.width/2-488.57f,Screen.height/2-( 142.2f ),512,256),BgPreviewWnd);
			GUI.BeginGroup( new Rect( Screen.width/2-362.46f, Screen.height/2 -176, 300, 100 ) );
			if( SelectLevel == 1 ){
			   	GUI.DrawTexture( new Rect(68,49.77f,128,32), LevelSelectEasyrTex );
			      }
			if( SelectLevel == 2 ){
			   	GUI.DrawTexture(  new Rect(68,49.77f,128,32)   , LevelSelectNorTex );
			      }
			if( SelectLevel == 3 ){
			   	GUI.DrawTexture(  new Rect(68,49.77f,128,32)   , LevelSelectMaterTex );
			      }
			if( SelectLevel == 4 ){
			   	GUI.DrawTexture(  new Rect(68,49.77f,128,32)   , LevelSelectHardTex );
			      }


			if( GUI.Button( new Rect(Screen.width/2-202.39f,Screen.height/2-206.46f,64,64), "", LevelSelectRight ) ) {


			   // Right arrow raises the level by one and stops at 4; the left arrow below lowers
			   // it and stops at 1.
			   if( SelectLevel > 3 ){
			        SelectLevel  = 4;
			    } else {
			    	SelectLevel = SelectLevel+1;
			    }
			}
			if( GUI.Button( new Rect(Screen.width/2-402.56f,Screen.height/2-206.46f,64,64), "", LevelSelectLeft ) ) {


			   if( SelectLevel < 2 ) {
				SelectLevel = 1;
			    }else{
			    SelectLevel = SelectLevel-1;
			    }		   
			   }
			      GUI.EndGroup();



			GUI.BeginGroup( new Rect( Screen.width/2+18.11f, Screen.height/2 +111.89f, 300, 100 ) );

			// These page arrows sit inside the group, so their rectangles are relative to the
			// group origin even though they are computed from screen size.
			if( GUI.Button( new Rect(Screen.width/2-222.39f,Screen.height/2-206.46f,64,64), "", LevelSelectRight ) ) {


			   // With MaxDengeonPage at 1, both arrows leave CurDengeonPage at 1.
			   if( CurDengeonPage > MaxDengeonPage-1 ){
			        CurDengeonPage  = MaxDengeonPage;
			    } else {
			    	CurDengeonPage = CurDengeonPage+1;
			    }
			}
			if( GUI.Button( new Rect(Screen.width/2-382.56f,Screen.height/2-206.46f,64,64), "", LevelSelectLeft ) ) {


			   if( CurDengeonPage <= MaxDengeonPage ) {
				CurDengeonPage = MaxDengeonPage;
			    }else{
			    CurDengeonPage = CurDengeonPage-1;
			    }		   
			   }


				// Shows "current / max" pages using digit icons indexed by the page numbers, so
				// NumberIcon needs an entry at each page value.
				GUI.DrawTexture(  new Rect(Screen.width/2 - 300, Screen.height/2-189 ,23,30), InvenIcon.NumberIcon[CurDengeonPage] );
				GUI.DrawTexture(  new Rect(Screen.width/2 - 284, Screen.height/2-189 ,23,30), InvenIcon.EtcNumberIcon[2] );

				GUI.DrawTexture(  new Rect(Screen.width/2 - 264, Screen.height/2-189 ,23,30), InvenIcon.NumberIcon[MaxDengeonPage] );




			      GUI.EndGroup();

			// Back-to-town button: resumes time, closes the menu and teleports the player to the
			// same fixed town point as the clear window, setting CurPosition to 0.
			if( GUI.Button( new Rect((Screen.width/2)-379,(Screen.height/2)+162.75f,64,64), "", BackTownBtn ) ) {

			   Time.timeScale = 1;

			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }

			    DengenUISelect = false;		
			    InvenIcon.bDengenUISelectMoel = false;

			   player.transform.position = new Vector3(157.68f,0.5f,2.5f);

			   	playerHealth.CurPosition = 0;

			}

			// GO button: resumes time and records the press. With no map selected nothing else
			// happens, and the select-a-map popup below appears.
			if( GUI.Button( new Rect((Screen.width/2)-296,(Screen.height/2)+104.9f,128,64), "", StageSelectGo ) ) {

			   Time.timeScale = 1;

			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }


			   bStageGoBtn = true;



			   if( SelectStageIndex != 0 ){



				// The dungeon scene is loaded additively only when no object tagged
				// "Moel_Dengeon_Data" exists, so repeated runs do not stack copies.
				LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
				if( LoadDestroyMap == null )
				{
			      		Application.LoadLevelAdditive("Dengeon_Moel");
				}

				LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");

				   // SelectStageGo must run before bStartStage is set, so Update sees the new
				   // layout, step counter and cleared boss flag together.
				   SelectStageGo();
		
				    bStartStage = true;
				    
				   DengeonLvInfo.SelectDengeon = SelectLevel;
				   // The +4 offset maps maps 1 to 4 onto stages 5 to 8, which selects the So
				   // level-rate lists in Update.
				   DengeonLvInfo.SelectStage = SelectStageIndex+4;	
   
			            // Starts the loading bar with its own start time and a rate of 2.0.
			            progress.bDengoenMoving = true;
			            progress.StartLoadingTime = Time.time;
			            progress.LoadingTimeRate = 2.0f;


				   UserStartTime = Time.time;
				   
				   // SelectStageIndex is 1 to 4 here, so the zone is always set to 5, which keeps
				   // Update from deleting the boss.
				   if( SelectStageIndex < 5 )
				   {
				   playerinven.CurPlayerZonePos = 5;
				   }
				   }
				   
			   }
		


			// Both branches draw the same four map buttons at the same positions and differ only
			// in their styles, chosen by the language setting.
			if(  progress.Languages == 0 ){
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)-144.26f,512,64), "", MapOneSelectButtonStyle ) ) {



			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }

				// Choosing a map also clears the no-key and rush flags, which closes those popups
				// and re-enables the menu.
				SelectStageIndex = 1;
				bRushGO = false;
				bNoKey = false;
			}
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)-78.26f,512,64), "", MapTwoSelectButtonStyle ) ) {




			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }
				bNoKey = false;
				SelectStageIndex = 2;
				bRushGO = false;
			}
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)-12.26f,512,64), "", MapThreeSelectButtonStyle ) ) {




			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }
				bNoKey = false;
				SelectStageIndex = 3;
				bRushGO = false;
			}
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)+54.26f,512,64), "", MapFourSelectButtonStyle ) ) {




			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }
				bNoKey = false;
				SelectStageIndex = 4;
				bRushGO = false;
			}

		      } else {

			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)-144.26f,512,64), "", MapOneSelectButtonStyleEn ) ) {



			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }

				SelectStageIndex = 1;
				bRushGO = false;
				bNoKey = false;
			}
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)-78.26f,512,64), "", MapTwoSelectButtonStyleEn ) ) {




			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }
				bNoKey = false;
				SelectStageIndex = 2;
				bRushGO = false;
			}
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)-12.26f,512,64), "", MapThreeSelectButtonStyleEn ) ) {




			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }
				bNoKey = false;
				SelectStageIndex = 3;
				bRushGO = false;
			}
			if( GUI.Button( new Rect((Screen.width/2)-105,(Screen.height/2)+54.26f,512,64), "", MapFourSelectButtonStyleEn ) ) {




			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }
				bNoKey = false;
				SelectStageIndex = 4;
				bRushGO = false;
			}
		}
			}
			// Shown only after GO was pressed with no map chosen. bPopUpWin disables the menu
			// behind it on the next call, and its OK button clears both flags.
			if( SelectStageIndex ==0 && bStageGoBtn && !bRushGO ){
				bPopUpWin =  true;

			    GUI.enabled = true;

			      GUI.DrawTexture(  new Rect(Screen.width/2-225,Screen.height/2-160,512,256),BgNoKeyTex);

				
				GUI.Label(new Rect(Screen.width/2-14.81f,Screen.height/2-70.29f,700,340 ),
			          "Please Select a Map." );

			if( GUI.Button( new Rect((Screen.width/2)-34,(Screen.height/2),128,64),"",OkBtn) ) {
			bStageGoBtn = false;
			    GUI.enabled = false;
				bPopUpWin =  false;


			}

			}
			


			// Preview image for the selected map; nothing is drawn while SelectStageIndex is 0.
			if( SelectStageIndex ==1 ){
			      GUI.DrawTexture(  new Rect(Screen.width/2-360.8f,Screen.height/2-81.98f,255,190),BgDengeon01OpenTex);
			}
			if( SelectStageIndex ==2 ){
			      GUI.DrawTexture(  new Rect(Screen.width/2-360.8f,Screen.height/2-81.98f,255,190),BgDengeon02OpenTex);
			}
			if( SelectStageIndex ==3 ){
			      GUI.DrawTexture(  new Rect(Screen.width/2-360.8f,Screen.height/2-81.98f,255,190),BgDengeon03OpenTex);
			}
			if( SelectStageIndex ==4 ){
			      GUI.DrawTexture(  new Rect(Screen.width/2-360.8f,Screen.height/2-81.98f,255,190),BgDengeon04OpenTex);
			}

			// The no-key popup works like the select-a-map popup, and its OK button plays the
			// click sound and clears bNoKey.
			if( bNoKey ){
				bPopUpWin =  true;

			    GUI.enabled = true;

			      GUI.DrawTexture(  new Rect(Screen.width/2-225,Screen.height/2-160,512,256),BgNoKeyTex);

				
				GUI.Label(new Rect(Screen.width/2-14.81f,Screen.height/2-70.29f,700,340 ),
			          "There is No Key." );

			if( GUI.Button( new Rect((Screen.width/2)-34,(Screen.height/2),128,64),"",OkBtn) ) {

			   if( audio && BtnSound){
			   audio.clip = BtnSound;
			   audio.volume = 0.6f;
			   audio.Play();
			   }

				bNoKey = false;
			    GUI.enabled = false;
				bPopUpWin =  false;


			}
			}



		}
	



	}



}
