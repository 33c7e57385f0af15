/*
 * Runs a level-select and stage-run controller for a trigger zone: entering the trigger pauses
 * time and opens an immediate-mode GUI where the player picks a map, a level from 1 to 4, or a
 * ticket-paid run. Starting a map calls SelectStageGo, which uses StageFixedArray to pick a random
 * row of StageArray, moves the player to its start spot and sets bStartStage. From then on Update
 * spawns one portal layout per step and, on the row's last step, a boss whose health comes from
 * the DengeonLvInfo rate lists. When the boss object goes inactive, Update sets bBossKill, and
 * OnGUI shows a pulsing result button that sends the player back. The OnGUI popups share the flags
 * bRushGO, bTickChkPopup, bPopUpWin, bNoKey and bRushGoInfo, which switch GUI.enabled so only the
 * topmost popup takes clicks.
 */
using UnityEngine;

public class PotalBox : MonoBehaviour
{
	public Texture	BackTexture;	
	/// <summary>
	/// While true, OnGUI draws the whole selection window. OnTriggerEnter sets it, and
	/// OnTriggerExit, the back button, starting a stage and confirming the run info all clear it.
	/// </summary>
	public bool		DengenUISelect = false;

	/// <summary>
	/// The arrow buttons keep this in 1..4. It chooses the band of StageArray rows in
	/// StageFixedArray and the element read from the level-rate lists in Update.
	/// </summary>
	public int 		SelectLevel	=	1;
	private int 	iSelectMapLevel;

	public GUIStyle	MapOneSelectButtonStyle;
	public GUIStyle	MapTwoSelectButtonStyle;
	public GUIStyle	MapThreeSelectButtonStyle;
	public GUIStyle	MapFourSelectButtonStyle;
	public GUIStyle	MapRushSelectButtonStyle;
	public GUIStyle MapOneSelectButtonStyleEn;
	public GUIStyle MapTwoSelectButtonStyleEn;
	public GUIStyle MapThreeSelectButtonStyleEn;

	public Texture	LevelSelectEasyrTex;
	public Texture	LevelSelectNorTex;
	public Texture	LevelSelectMaterTex;
	public Texture	LevelSelectHardTex;
	public Texture 	BgWnd;
	public Texture 	BgPreviewWnd;
	public GUIStyle	LevelSelectLeft;
	public GUIStyle	LevelSelectRight;
	
	public ShaderDatabase		CameraFacein;
	public Health				playerHealth;

	public InventoryWin 	InvenIcon;

	private	bool		bSelctLev;
	/// <summary>
	/// Static, so every instance of this component reads and writes the same fade value. Start and
	/// OnTriggerExit reset it to 0.
	/// </summary>
	public static 	float 		alpha;
	public Texture2D	myTexture;
	private bool		bFadein;
	private	float		fadeSpeed		=	0.2f;
	private	int		drawDepth		=	-1000;
	/// <summary>
	/// Sign of the fade step in OnGUI: 1 raises alpha and -1 lowers it. Fadein and Fadeout only
	/// flip this sign, and nothing is drawn unless bFadein is true.
	/// </summary>
	private	float	fadeDir			=	-1.0f;
	public Texture BgNoKeyTex;
	public Texture BgRushGoOpenTex;
	public Texture BgDengeon01OpenTex;
	public Texture BgDengeon02OpenTex;
	public Texture BgDengeon03OpenTex;
	public Texture	SelectLevelBg;
	public GUIStyle	OkBtn;
	public GUIStyle	NoBtn;
	public Texture 	BgRushGoInfo;
	public Texture 	BgRushGoInfo2;
	public GUIStyle	OkinfoBtn;
	public bool		bNoKey 	=	false;
	public bool 	bRushGO	= 	false;
	public bool		bRushGoInfo	=	false;
	public GUIStyle	BackTownBtn;
	public GUIStyle StageSelectGo;
	public GameObject player;

	public float	TexPosX;
	public float	TexPosY;
	/// <summary>
	/// Both counters start at 1, and the page arrows in OnGUI keep CurDengeonPage at 1 while
	/// MaxDengeonPage is 1. The counters also index InvenIcon.NumberIcon, so that array needs an
	/// element at each page value.
	/// </summary>
	private int		MaxDengeonPage 	=	1;
	private int		CurDengeonPage 	=	1;
	//---------------------
	public int[][]		StageArray	=	new int[48][]; 
	public int		SelectStageIndex;
	private bool		bStageGoBtn;
	private	bool		bPopUpWin;
	public Vector3[]	StartPos;
	public Vector3[]	BossPos;
	public int[]		BossType;
	public Vector3[]	PotalPos;
	/// <summary>
	/// Extra portal positions used only when the portal spot is 3 or 4. Spot 4 uses entry 0, and
	/// spot 3 uses entries 1 and 2.
	/// </summary>
	public Vector3[]	PotalPosType;
	/// <summary>
	/// Step index within the current row. This class only resets it to 0, in StageFixedArray;
	/// Update compares it with CurStageMax-1 to choose between a portal and the boss.
	/// </summary>
	public int		CurStageCount;
	public int		CurStageMax;	
	public bool		bStartStage;	

	public GameObject thisBossObj;
	public GameObject thisPotalObj;
	public GameObject thisPotalObj1;
	public GameObject thisPotalObj2;
	public GameObject[] PotalObjArray;
	public int		SelectStageID;
	/// <summary>
	/// Keeps the boss to one spawn per run. Update sets it after spawning, and StageFixedArray
	/// clears it when a new run is picked.
	/// </summary>
	private bool	bCreateBoss;
	/// <summary>
	/// Blocks a new portal layout in Update. This class sets it true after spawning and false only
	/// in Start.
	/// </summary>
	public	bool	bCreatePotal;
	public bool		bBossKill	=	false;
	public bool		bResetMobList;
	/// <summary>
	/// False while the "no tickets" popup is open. The ticket purchase sets it false when no slot
	/// holds item 5, and the popup's OK button sets it back.
	/// </summary>
	private bool bTickChkPopup	=	true;

	public	Texture			BgStageClear;
	public	GUIStyle		OkTownGoBtn;
	/// <summary>
	/// Per-call change of BtnGoTownScale. OnGUI flips it between +0.5 and -0.5 so the result button
	/// grows and shrinks.
	/// </summary>
	private	float			StepGoTownScale	=	0.1f;
	/// <summary>
	/// Indexed by SelectStageID in Update, so it needs a prefab at every row index that
	/// StageFixedArray can pick.
	/// </summary>
	public GameObject[]		BossMobArray;
	public float			BtnGoTownScale	=	0;
	public infomation_pc		DengeonLvInfo;
	public playerInventoryList		playerinven;
	public bool bResultWin;
	public AudioClip		BtnSound;
	public ProgressBar progress;
	
	public bool bCoinDengeon;
	public int			StageStartPosID;
	public float		UserStartTime;
	public float		UserClearTime;
	public GameObject	LoadDestroyMap;
	public bool			ResultInit;
	//---------------------	
	void Start () {
		// Start clears the UI and run flags so the window stays closed until the player enters the
		// trigger.
		DengenUISelect	=	false;
		bSelctLev		=	false;
		bCreatePotal	=	false;		
		
		// Rows 0-11 have one element, so the start, boss and step count all come from that one
		// spot. The longer rows give runs of two or three steps.
		StageArray[0]	=	new int[]{0};
		StageArray[1]	=	new int[]{0};
		StageArray[2]	=	new int[]{0};
		StageArray[3]	=	new int[]{0};
		StageArray[4]	=	new int[]{0};
		StageArray[5]	=	new int[]{0};
		StageArray[6]	=	new int[]{0};
		StageArray[7]	=	new int[]{0};
		StageArray[8]	=	new int[]{0};
		StageArray[9]	=	new int[]{0};
		StageArray[10]	=	new int[]{0};
		StageArray[11]	=	new int[]{0};
		StageArray[12]	=	new int[]{0,2};
		StageArray[13]	=	new int[]{0,2};
		StageArray[14]	=	new int[]{0,2};
		StageArray[15]	=	new int[]{0,2};
		StageArray[16]	=	new int[]{1};
		StageArray[17]	=	new int[]{1};
		StageArray[18]	=	new int[]{1};
		StageArray[19]	=	new int[]{1};
		StageArray[20]	=	new int[]{1,0};
		StageArray[21]	=	new int[]{1,0};
		StageArray[22]	=	new int[]{1,0};
		StageArray[23]	=	new int[]{1,0};
		StageArray[24]	=	new int[]{1,0};
		StageArray[25]	=	new int[]{1,0};
		StageArray[26]	=	new int[]{1,0};
		StageArray[27]	=	new int[]{1,0};		
		StageArray[28]	=	new int[]{1,0,2};
		StageArray[29]	=	new int[]{1,0,2};
		StageArray[30]	=	new int[]{1,0,2};
		StageArray[31]	=	new int[]{1,0,2};
		StageArray[32]	=	new int[]{3,0};
		StageArray[33]	=	new int[]{3,0};
		StageArray[34]	=	new int[]{3,0};
		StageArray[35]	=	new int[]{3,0};
		StageArray[36]	=	new int[]{3,0,1};
		StageArray[37]	=	new int[]{3,0,1};
		StageArray[38]	=	new int[]{3,0,1};
		StageArray[39]	=	new int[]{3,0,1};
		StageArray[40]	=	new int[]{3,0,1};
		StageArray[41]	=	new int[]{3,0,1};
		StageArray[42]	=	new int[]{3,0,1};
		StageArray[43]	=	new int[]{3,0,1};
		StageArray[44]	=	new int[]{3,0,2};
		StageArray[45]	=   new int[]{3,0,2};
		StageArray[46]	=   new int[]{3,0,2};
		StageArray[47]	=   new int[]{3,0,2};
						
		// alpha is set to 0 and fadeDir to +1, but bFadein stays false, so OnGUI draws no fade
		// yet.
		bFadein	=	false;		
		alpha	=	0.0f;
		Fadein();	
		
		bNoKey	=	false;
		bRushGO	=	false;
		bRushGoInfo	=	false;
		// The player is looked up by tag once here, and the later position changes in OnGUI and
		// SelectStageGo use this reference.
		player	=	GameObject.FindWithTag("Player");		
		bCoinDengeon	=	false;
	}
	
	
	void OnTriggerEnter (Collider other) {
		// Only the tagged player opens the window. Time.timeScale 0 stops scaled time, and the
		// buttons that leave the window set it back to 1.
		if (other.gameObject.tag == "Player") {
			Debug.Log ("OnTriggerEnter()Town" + Time.timeScale);
			DengenUISelect	=	true;
			InvenIcon.bDengenUISelectMorina	=	true;
			bSelctLev		=	false;	
			bResultWin 		=	false;
			Time.timeScale	=	0;
			bCoinDengeon	=	false;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player") {
			// Leaving the trigger closes the window and restarts the fade state the same way Start
			// does. Time.timeScale is not changed here.
			DengenUISelect	=	false;	
			InvenIcon.bDengenUISelectMorina	=	false;
			bSelctLev		=	false;								
			bFadein			=	false;		
			alpha			=	0.0f;
			Fadein();
		}
	}
	
	void Update (){
		// In zone positions 0 and 4, any leftover boss object is destroyed every frame. This also
		// happens after returning from a cleared run, because the result button sets zone 0.
		if(playerinven.CurPlayerZonePos == 0 || playerinven.CurPlayerZonePos == 4)
		{
			if(thisBossObj != null)
			{
				Destroy(thisBossObj);
			}
		}
		// bStartStage is set by the stage-go button in OnGUI, and this class never clears it.
		if(bStartStage)
		{
			// The boss branch runs on the row's last step. Example: row 28 {1,0,2} gives
			// CurStageMax 3, so the boss spawns when CurStageCount is 2, at BossPos[2]. A
			// one-element row such as row 5 spawns its boss at step 0.
			if((CurStageMax-1 == CurStageCount) &&
			   (!bCreateBoss))
			{
				int		SelectBossSpot	=	StageArray[SelectStageID][CurStageMax-1];
				// The prefab picked by SelectStageID is spawned with the prefab's own rotation.
				// thisBossObj is kept so Update can watch for the kill and destroy it later.
				thisBossObj	=	Instantiate (BossMobArray[SelectStageID], BossPos[SelectBossSpot], BossMobArray[SelectStageID].transform.rotation) as GameObject;
				bCreateBoss	=	true;
				
				bBossKill	=	false;
				ResultInit	=	false;
				// The kill flags are cleared and bResetMobList is raised for each new boss. The
				// result screen is shown only after the kill check below sets bBossKill again.
				bResetMobList	=	true;
				
				// The spawned prefab must carry a Health component, because its fields are written
				// right away.
				Health		setBossStatus	=	thisBossObj.GetComponent<Health> ();
				
				// DengeonLvInfo.SelectStage picks one of eight rate lists, and SelectLevel indexes
				// into it. For any other SelectStage value, the prefab's own health is left
				// unchanged.
				if(DengeonLvInfo.SelectStage == 1)
				{
					// For the three named bosses, both values are first set to BaseBossHp (150)
					// and then raised by AddBossHpMax. Example: if AddBossHpMax is 50, health and
					// maxHealth both end at 200. health is computed first, so both values use the
					// reset 150.
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}					
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}	
					else
					{
						// Unnamed bosses do not start from BaseBossHp. AddBossHpMax alone becomes
						// their health and maxHealth.
						setBossStatus.health 		= DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.OneDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
				}
				else if(DengeonLvInfo.SelectStage == 2)
				{
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}
					else
					{
						setBossStatus.health 		= DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.TwoDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}					
				}
				else if(DengeonLvInfo.SelectStage == 3)
				{
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 		= setBossStatus.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= setBossStatus.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 		= setBossStatus.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= setBossStatus.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}
					else
					{
						setBossStatus.health 		= DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.ThreeDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}					
				}
				else if(DengeonLvInfo.SelectStage == 4)
				{
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 		= setBossStatus.maxHealth + DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= setBossStatus.maxHealth + DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}	
					else
					{
						setBossStatus.health 		= DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.FourDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}					
				}
				else if(DengeonLvInfo.SelectStage == 5)
				{
					// SelectStage values 5 to 8 follow the same pattern but read the So-prefixed
					// lists.
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 		= setBossStatus.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= setBossStatus.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 		= setBossStatus.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= setBossStatus.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}
					else
					{
						setBossStatus.health 		= DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.SoOneDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}					
				}					
				else if(DengeonLvInfo.SelectStage == 6)
				{
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}
					else
					{
						setBossStatus.health 		= DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.SoTwoDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
				}
				else if(DengeonLvInfo.SelectStage == 7)
				{
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}
					else
					{
						setBossStatus.health 		= DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.SoThreeDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}								
				}
				else if(DengeonLvInfo.SelectStage == 8)
				{
					if(setBossStatus.Name == "Helium_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}
					else if(setBossStatus.Name == "Ore_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}						
					else if(setBossStatus.Name == "Deker_Boss")
					{
						setBossStatus.health = BaseBossHp;
						setBossStatus.maxHealth = BaseBossHp;
						
						setBossStatus.health 	= setBossStatus.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth = setBossStatus.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;												
					}
					else
					{
						setBossStatus.health 		= DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;
						setBossStatus.maxHealth 	= DengeonLvInfo.SoFourDengeonLvRateList[SelectLevel].AddBossHpMax;						
					}												
				}
			}					
			
			// The portal branch runs on every step except the last, once per step, while
			// bCreatePotal is false.
			if((CurStageMax-1 != CurStageCount) &&
			   (!bCreateBoss) &&
			   (!bCreatePotal))
			{
				Debug.Log("DDDDDD = " + SelectStageID);
				if(!bCreatePotal)
				{					
					// The current step's entry in the row chooses the portal spot. Example: row 36
					// {3,0,1} at step 0 gives spot 3, and at step 1 gives spot 0.
					int		PotalSpot	=	StageArray[SelectStageID][CurStageCount];	
					// Spots 3 and 4 spread PotalObjArray[0] and PotalObjArray[2] over PotalPos and
					// PotalPosType at random, so where the two prefabs appear changes between
					// runs.
					if(PotalSpot == 4 || PotalSpot == 3 )
					{
						if(PotalSpot == 4 )
						{
							// Random.Range with int bounds excludes the upper bound, so tempR is 0
							// or 1. The two cases swap which prefab sits at PotalPos[4] and which
							// at PotalPosType[0].
							int tempR	=	Random.Range (0,2);
							if(tempR == 0)
							{
								thisPotalObj	=	Instantiate (PotalObjArray[0], PotalPos[PotalSpot], PotalObjArray[0].transform.rotation) as GameObject;
								thisPotalObj1	=	Instantiate (PotalObjArray[2], PotalPosType[0], PotalObjArray[0].transform.rotation) as GameObject;
							}
							else
							{
								thisPotalObj	=	Instantiate (PotalObjArray[0], PotalPosType[0], PotalObjArray[0].transform.rotation) as GameObject;
								thisPotalObj1	=	Instantiate (PotalObjArray[2], PotalPos[PotalSpot], PotalObjArray[0].transform.rotation) as GameObject;
							}
						}
						if(PotalSpot == 3 )
						{
							// tempR is 0, 1 or 2. Only case 0 spawns three objects, filling
							// thisPotalObj2. The other cases place two objects using a different
							// pair of positions.
							int tempR	=	Random.Range (0,3);
							if(tempR == 0)
							{
								thisPotalObj	=	Instantiate (PotalObjArray[0], PotalPos[PotalSpot], PotalObjArray[0].transform.rotation) as GameObject;
								thisPotalObj1	=	Instantiate (PotalObjArray[2], PotalPosType[1], PotalObjArray[0].transform.rotation) as GameObject;
								// Every spawned portal uses PotalObjArray[0]'s rotation, including
								// the copies of PotalObjArray[2].
								thisPotalObj2	=	Instantiate (PotalObjArray[2], PotalPosType[2], PotalObjArray[0].transform.rotation) as GameObject;
							}
							else if(tempR == 1)
							{
								thisPotalObj	=	Instantiate (PotalObjArray[0], PotalPosType[1], PotalObjArray[0].transform.rotation) as GameObject;
								thisPotalObj1	=	Instantiate (PotalObjArray[2], PotalPos[PotalSpot], PotalObjArray[0].transform.rotation) as GameObject;
							}
							else
							{
								thisPotalObj	=	Instantiate (PotalObjArray[0], PotalPosType[2], PotalObjArray[0].transform.rotation) as GameObject;
								thisPotalObj1	=	Instantiate (PotalObjArray[2], PotalPosType[1], PotalObjArray[0].transform.rotation) as GameObject;
							}
						}
						
					}
					else
					{
						// Any other spot gets a single PotalObjArray[0] at PotalPos[PotalSpot], so
						// PotalPos needs an entry for every spot value in the rows.
						thisPotalObj	=	Instantiate (PotalObjArray[0], PotalPos[PotalSpot], PotalObjArray[0].transform.rotation) as GameObject;		
					}
					
					// Setting this flag stops further layouts until it is cleared again.
					bCreatePotal	=	true;					
				}
			}
			// The boss counts as killed when its GameObject becomes inactive. It is then
			// destroyed, and bBossKill makes OnGUI show the result button.
			if((thisBossObj != null) && (bCreateBoss) && (!thisBossObj.active))
			{
				Destroy(thisBossObj);																
				bBossKill	=	true;
				ResultInit	=	true;				
				
				// UserStartTime is set when the stage-go button is pressed, so this is the
				// scaled-time length of the run.
				UserClearTime	=	Time.time - UserStartTime;
			}			
		}
	}
	
	/// <summary>
	/// Fadein and Fadeout only set the sign of the step. The alpha change itself happens in OnGUI
	/// while bFadein is true.
	/// </summary>
	void Fadein () {
		fadeDir	= 1.0f;
	}
	
	void Fadeout () {
		fadeDir	= -1.0f;
	}
	
	/// <summary>
	/// Picks a random row for the chosen map and level, sets SelectStageID and CurStageMax, resets
	/// CurStageCount and bCreateBoss, and returns the start position. When SelectStageIndex is
	/// outside 1..3, it returns the origin and leaves SelectStageID unchanged.
	/// </summary>
	Vector3		StageFixedArray() {
		Vector3		SpawPos	=	new Vector3(0.0f,0.0f,0.0f);
		int			TempIndex	=	0;
		bCreateBoss	=	false;	
		if(SelectStageIndex == 1){
			CurStageCount	=	0;
			// Each map and level owns a band of rows. Example: map 2 at level 3 calls
			// Random.Range(24,27), which gives row 24, 25 or 26. If SelectLevel is outside 1..4,
			// TempIndex stays 0 and row 0 is used.
			if(SelectLevel	==	1)
			{
				TempIndex	=	Random.Range(0,3);			
			}
			else if(SelectLevel	==	2)
			{
				TempIndex	=	Random.Range(4,7);		
			}
			else if(SelectLevel	==	3)
			{
				TempIndex	=	Random.Range(8,11);		
			}
			else if(SelectLevel	==	4)
			{
				TempIndex	=	Random.Range(12,15);		
			}
			SelectStageID	=	TempIndex;
			// Only map 1 stores the start spot in StageStartPosID. Maps 2 and 3 use a local
			// variable instead.
			StageStartPosID	=	StageArray[SelectStageID][CurStageCount];
			// For a jagged row, GetLength(0) is its element count. Example: row 20 {1,0} gives
			// CurStageMax 2.
			CurStageMax		=	StageArray[SelectStageID].GetLength(0);
			
			SpawPos			=	new Vector3(StartPos[StageStartPosID].x, StartPos[StageStartPosID].y, StartPos[StageStartPosID].z);			
		}
		if(SelectStageIndex == 2){
			CurStageCount	=	0;
			if(SelectLevel	==	1)
			{
				TempIndex	=	Random.Range(16,19);			
			}
			else if(SelectLevel	==	2)
			{
				TempIndex	=	Random.Range(20,23);		
			}
			else if(SelectLevel	==	3)
			{
				TempIndex	=	Random.Range(24,27);		
			}
			else if(SelectLevel	==	4)
			{
				TempIndex	=	Random.Range(28,31);		
			}
			SelectStageID	=	TempIndex;
			
			int			StagePosId		=	StageArray[SelectStageID][CurStageCount];
			CurStageMax		=	StageArray[SelectStageID].GetLength(0);
			SpawPos			=	new Vector3(StartPos[StagePosId].x, StartPos[StagePosId].y, StartPos[StagePosId].z);			
			
		}
		if(SelectStageIndex == 3){
			CurStageCount	=	0;
			if(SelectLevel	==	1)
			{
				TempIndex	=	Random.Range(32,35);			
			}
			else if(SelectLevel	==	2)
			{
				TempIndex	=	Random.Range(36,39);		
			}
			else if(SelectLevel	==	3)
			{
				TempIndex	=	Random.Range(40,43);		
			}
			else if(SelectLevel	==	4)
			{
				TempIndex	=	Random.Range(44,47);		
			}
			SelectStageID	=	TempIndex;
			
			int			StagePosId		=	StageArray[SelectStageID][CurStageCount];
			CurStageMax		=	StageArray[SelectStageID].GetLength(0);			
						
			SpawPos	=	new Vector3(StartPos[StagePosId].x, StartPos[StagePosId].y, StartPos[StagePosId].z);			
			
		}
		// The start position is returned as a copy of the StartPos entry selected by the row's
		// first element.
		return SpawPos;
	}
	
	/// <summary>
	/// Resets the player's per-run counters, picks the run and moves the player to its start. It
	/// also sets bFadein, so the fade overlay in OnGUI begins.
	/// </summary>
	void SelectStageGo () {		
		playerHealth.DengeonMobKillCount	=	0;
		playerHealth.ExpAddDengeon			=	0;
		playerHealth.DengeonPlayerRebirth	=	0;
		Vector3		SpawPos	=	new Vector3(0.0f,0.0f,0.0f);
		
		// StageFixedArray must run before Update sees bStartStage, because Update reads
		// SelectStageID and CurStageMax from it.
		SpawPos			=	this.StageFixedArray();
		
		bFadein			=	true;
		DengenUISelect	=	false;	
		InvenIcon.bDengenUISelectMorina	=	false;
		
		// The player is moved directly through its transform to the returned spot.
		player.transform.position	=	new	Vector3(SpawPos.x, SpawPos.y, SpawPos.z);
		bRushGoInfo		=	false;
		playerHealth.CurPosition	=	1;
	}
	
	/// <summary>
	/// Base health for the three named bosses before the level bonus is added in Update.
	/// </summary>
	private	int		BaseBossHp	=	150;
	/// <summary>
	/// OnGUI runs in this order: result button, fade overlay, selection window, then popups. Later
	/// draws appear on top, so the popups cover the window.
	/// </summary>
	void	OnGUI(){
		// bResultWin is set on every call while bBossKill holds, and the result button clears both
		// flags.
		if(bBossKill)
		{
			bResultWin	=	true;
			// The scale runs from its start of 0 up in 0.5 steps. Past 7 it turns at 7.5 and goes
			// back down, and below 1 it turns at 0.5 and goes back up, so the button size runs
			// about 73..80.5 by 78..85.5.
			if(BtnGoTownScale > 7)
			{
				StepGoTownScale	=	-0.5f;
			}
			if(BtnGoTownScale < 1)
			{
				StepGoTownScale	=	0.5f;
			}
			BtnGoTownScale	+=	StepGoTownScale;
			if(GUI.Button(new Rect(Screen.width / 2 - 52.54f, Screen.height/2 + 33.14f, 73+BtnGoTownScale, 78+BtnGoTownScale ),string.Empty,OkTownGoBtn ))
			{
				// The result button restores time, asks the inventory to save and flags the
				// player's Health as stage-cleared. It then sets zone 0 and moves the player to a
				// fixed position.
				Time.timeScale 		= 	1;
				
				InvenIcon.bGameSave	=	true;
				playerHealth.bGotoTown	= true;
				playerHealth.bStageClear	=	true;
				bBossKill		=	false;				
				bResultWin		=	false;		
				playerinven.CurPlayerZonePos	=	0;
				player.transform.position	=	new Vector3(39.25f, 4.15f, -19.47f);					
					// The object tagged "Morina_Dengeon_Data" marks the additively loaded map, and
					// destroying it removes that map. A null result is skipped.
					LoadDestroyMap	=	GameObject.FindGameObjectWithTag ("Morina_Dengeon_Data");
				if(LoadDestroyMap != null)
				{
					Destroy(LoadDestroyMap);
				}
			}
		}
		
		if(bFadein){
	        // Each OnGUI call moves alpha by fadeDir*0.2*Time.deltaTime, and Clamp01 keeps it in
	        // [0,1]. While Time.timeScale is 0, deltaTime is 0 and the fade stops.
	        alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			
			// GUI.color is not restored, so the faded alpha also applies to everything drawn later
			// in the same pass.
			GUI.skin 			= 	null;
			Color 	guiiColor	= 	GUI.color;
			
			guiiColor.a 		= alpha;
			GUI.color 		=	guiiColor;
			GUI.depth 		=	drawDepth;
			GUI.DrawTexture (new Rect(Screen.width/2-(190), Screen.height/2-(100), Screen.width-(300), Screen.height-(330)),myTexture);
		}

		// Once alpha reaches 1, the direction flips so the overlay fades back out. bFadein stays
		// true, so alpha keeps falling until it is clamped at 0.
		if(alpha >= 1 ){
			Fadeout();
		}
		if(DengenUISelect){
			// Any open popup disables the main window's controls. Each popup sets GUI.enabled to
			// true again just before drawing its own buttons.
			if(bRushGO || bPopUpWin || !bTickChkPopup)
			{
				GUI.enabled	=	false;
			}
			else
			{
				GUI.enabled	=	true;			
			}
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BackTexture);
			// The main window is hidden while the run info is shown.
			if(!bRushGoInfo)
			{
				GUI.DrawTexture(new Rect(Screen.width/2-(107.9f), Screen.height/2-(249.5f), 512, 512),BgWnd);
				GUI.DrawTexture(new Rect(Screen.width/2-(488.57f), Screen.height/2-(142.2f), 512, 256),BgPreviewWnd);
				
				GUI.BeginGroup(new Rect(Screen.width/2-(362.46f), Screen.height/2-(176), 300, 100));
				// Only one of the four level textures matches the current SelectLevel, in the
				// group's local coordinates.
				if(SelectLevel == 1)
				{	
					GUI.DrawTexture(new Rect(68f,49.77f,128,32),LevelSelectEasyrTex);					
				}
				if(SelectLevel == 2)
				{	
					GUI.DrawTexture(new Rect(68f,49.77f,128,32),LevelSelectNorTex);		
				}													
				if(SelectLevel == 3)
				{
					GUI.DrawTexture(new Rect(68f,49.77f,128,32),LevelSelectMaterTex);	
				}													
				if(SelectLevel == 4)
				{
					GUI.DrawTexture(new Rect(68f,49.77f,128,32),LevelSelectHardTex);			
				}
				// The right arrow adds 1 but stops at 4. Example: 3 becomes 4, and 4 stays 4. The
				// left arrow does the same toward 1.
				if(GUI.Button(new Rect(Screen.width/2-(202.39f), Screen.height/2-(206.46f),64,64),string.Empty, LevelSelectRight)){
					if(SelectLevel > 3)
					{
						SelectLevel	=	4;
					}
					else
					{
						SelectLevel	=	SelectLevel + 1;
					}
				}
				if(GUI.Button(new Rect(Screen.width/2-(402.56f), Screen.height/2-(206.46f),64,64),string.Empty, LevelSelectLeft)){
					if(SelectLevel < 2)
					{
						SelectLevel	=	1;
					}
					else
					{
						SelectLevel	=	SelectLevel - 1;
					}
				}
				GUI.EndGroup();
				GUI.BeginGroup(new Rect(Screen.width/2 + 18.11f, Screen.height / 2+111.89f, 300, 100));
				
				// These buttons sit inside a group offset by half the screen, so their rectangles
				// are relative to that group. With both page counters at 1, either arrow leaves
				// the page at 1.
				if(GUI.Button(new Rect(Screen.width/2-(222.39f), Screen.height/2-(206.46f),64,64),string.Empty, LevelSelectRight)){
					if(CurDengeonPage > MaxDengeonPage - 1)
					{
						CurDengeonPage	=	MaxDengeonPage;
					}
					else
					{
						CurDengeonPage	=	CurDengeonPage + 1;
					}
				}
				if(GUI.Button(new Rect(Screen.width/2-(382.56f), Screen.height/2-(206.46f),64,64),string.Empty, LevelSelectLeft)){
					if(CurDengeonPage <= MaxDengeonPage)
					{
						CurDengeonPage	=	MaxDengeonPage;
					}
					else
					{
						CurDengeonPage	=	CurDengeonPage - 1;
					}
				}			
				// The page display is built from icons: the current page number, EtcNumberIcon[2],
				// then the maximum.
				GUI.DrawTexture(new Rect(Screen.width/2-300, Screen.height/2-189, 23, 30), InvenIcon.NumberIcon[CurDengeonPage]);
				GUI.DrawTexture(new Rect(Screen.width/2-284, Screen.height/2-189, 23, 30), InvenIcon.EtcNumberIcon[2]);			
				GUI.DrawTexture(new Rect(Screen.width/2-264, Screen.height/2-189, 23, 30), InvenIcon.NumberIcon[MaxDengeonPage]);			
									
				GUI.EndGroup();
				
				// The back button restores time, closes the window and moves the player to a fixed
				// position with CurPosition set to 0.
				if(GUI.Button(new Rect(Screen.width/2-379, Screen.height/2+162.75f,64,64),string.Empty, BackTownBtn)){
					Time.timeScale 	= 	1;			
					if (audio && BtnSound) 
					{
						audio.clip	=	BtnSound;
						audio.volume =	0.6f;
						audio.Play();
					}			
					
					DengenUISelect	=	false;	
					InvenIcon.bDengenUISelectMorina	=	false;
					
					player.transform.position	=	new	Vector3(48.98f,0.3f,-23.03f);					
					playerHealth.CurPosition	=	0;
				}			
				// The go button always restores time. bStageGoBtn is set even when no map is
				// chosen, because that is what opens the "Please Select a Map" popup further down.
				if(GUI.Button(new Rect(Screen.width/2-(296), Screen.height/2+104.9f, 128,64),string.Empty, StageSelectGo)){
					Time.timeScale 	= 	1;			
					
					if (audio && BtnSound) 
					{
						audio.clip	=	BtnSound;
						audio.volume =	0.6f;
						audio.Play();
					}			
					
					bStageGoBtn	=	true;
					if(SelectStageIndex == 0)
					{
					}
					else
					{
						// The "Dengeon_Morina" scene is loaded additively only when no object with
						// the data tag exists, so a second start does not load it again.
						LoadDestroyMap	=	GameObject.FindGameObjectWithTag ("Morina_Dengeon_Data");
						
						if(LoadDestroyMap == null)
						{
							Application.LoadLevelAdditive ("Dengeon_Morina");	
						}
						LoadDestroyMap	=	GameObject.FindGameObjectWithTag ("Morina_Dengeon_Data");						
						
						
						// SelectStageGo runs first, and then bStartStage lets Update spawn the
						// first portal or boss on a later frame.
						SelectStageGo();
						bStartStage	=	true;						
						DengeonLvInfo.SelectDengeon	=	SelectLevel;
						// Update reads DengeonLvInfo.SelectStage to choose the boss rate list, so
						// here it takes the map number 1..3.
						DengeonLvInfo.SelectStage	=	SelectStageIndex;
						// The progress loading display is started with a rate of 2.0 from the
						// current time. The ticket run's confirm button does the same.
						progress.bDengoenMoving	=	true;
						progress.StartLoadingTime =	Time.time;
						progress.LoadingTimeRate	=	2.0f;
						
						UserStartTime	=	Time.time;
						// Maps 1..3 all pass this check, so zone position 1 is set for them.
						if(SelectStageIndex < 4)
						{
							playerinven.CurPlayerZonePos	=	1;
						}
					}
				}
				
				// Languages 0 uses the base button styles, and any other value uses the En styles.
				// The rush button style is the same in both branches.
				if(progress.Languages	==	0)
				{
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2-(144.26f),512,64),string.Empty,MapRushSelectButtonStyle))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						// Choosing the ticket run clears the map selection, which opens the ticket
						// popup and disables the window.
						bRushGO	=	true;
						bTickChkPopup	=	true;
						SelectStageIndex	=	0;
						bNoKey	=	false;
					}
					// Inventory icon slot 5 is drawn next to the run button. The same slot is
					// counted as the ticket in the purchase loop.
					GUI.DrawTexture(new Rect(Screen.width/2+281,Screen.height/2-128,32,32),InvenIcon.ItemInvenUseItemIconSlot[5]);					
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2-(78.26f),512,64),string.Empty,MapOneSelectButtonStyle))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						SelectStageIndex	=	1;
						bRushGO	=	false;
						bNoKey	=	false;
					}
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2-(12.26f),512,64),string.Empty,MapTwoSelectButtonStyle))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}											
						
						bNoKey	=	false;
						SelectStageIndex	=	2;
						bRushGO	=	false;
					}
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2+(54.26f),512,64),string.Empty,MapThreeSelectButtonStyle))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						bNoKey	=	false;
						SelectStageIndex	=	3;
						bRushGO	=	false;
					}
				}
				else
				{
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2-(144.26f),512,64),string.Empty,MapRushSelectButtonStyle))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						bRushGO	=	true;
						bTickChkPopup	=	true;
						SelectStageIndex	=	0;
						bNoKey	=	false;
					}
					GUI.DrawTexture(new Rect(Screen.width/2+281,Screen.height/2-128,32,32),InvenIcon.ItemInvenUseItemIconSlot[5]);					
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2-(78.26f),512,64),string.Empty,MapOneSelectButtonStyleEn))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						SelectStageIndex	=	1;
						bRushGO	=	false;
						bNoKey	=	false;
					}
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2-(12.26f),512,64),string.Empty,MapTwoSelectButtonStyleEn))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						bNoKey	=	false;
						SelectStageIndex	=	2;
						bRushGO	=	false;
					}
					if(GUI.Button(new Rect(Screen.width/2-(105), Screen.height/2+(54.26f),512,64),string.Empty,MapThreeSelectButtonStyleEn))
					{
						if (audio && BtnSound) 
						{
							audio.clip	=	BtnSound;
							audio.volume =	0.6f;
							audio.Play();
						}			
						
						bNoKey	=	false;
						SelectStageIndex	=	3;
						bRushGO	=	false;
					}
				}

			}
			
			// The "no tickets" popup shows while bTickChkPopup is false, unless the ticket popup
			// is also open.
			if(!bTickChkPopup && !bRushGO)
			{
				GUI.enabled	=	true;
				GUI.DrawTexture(new Rect(Screen.width/2-(225), Screen.height/2-(160),512, 256),BgNoKeyTex);			
				GUI.Label(new Rect(Screen.width/2-79, Screen.height/2-90.31f, 700, 340),"There is no tickets. Come in and buy.!!!");
				GUI.DrawTexture(new Rect(Screen.width/2-21.11f, Screen.height/2-51.14f, 32, 32),InvenIcon.ItemInvenUseItemIconSlot[5]);				
				GUI.Label(new Rect(Screen.width/2+19, Screen.height/2-44.17f, 700, 340)," X  0");	
				
				if(GUI.Button(new Rect(Screen.width/2-(34), Screen.height/2, 128,64),string.Empty,OkBtn)){					
					bTickChkPopup	=	true;
					GUI.enabled	=	false;					
				}				
			}
			
			if(bRushGO){
				// The run preview and the ticket question are drawn together. The question's
				// buttons stay enabled because GUI.enabled is set to true here.
				GUI.DrawTexture(new Rect(Screen.width/2-(360.79f), Screen.height/2-(81.98f),255, 190),BgRushGoOpenTex);
				GUI.enabled	=	true;
				GUI.DrawTexture(new Rect(Screen.width/2-(225), Screen.height/2-(160),512, 256),BgNoKeyTex);			
				GUI.Label(new Rect(Screen.width/2-(40.26f), Screen.height/2-(90.31f), 700, 340),"Would you like tickets?");
				GUI.DrawTexture(new Rect(Screen.width/2-21.11f, Screen.height/2-51.14f, 32, 32),InvenIcon.ItemInvenUseItemIconSlot[5]);
				GUI.Label(new Rect(Screen.width/2+19, Screen.height/2-44.17f, 700, 340)," X  1");	
				if(GUI.Button(new Rect(Screen.width/2-(100), Screen.height/2, 128,64),string.Empty,OkBtn)){
					Time.timeScale 	= 	1;			
					
					if (audio && BtnSound) 
					{
						audio.clip	=	BtnSound;
						audio.volume =	0.6f;
						audio.Play();
					}			
					
					// Finds the first inventory slot holding item 5 and spends one from it.
					// Example: a stack of 3 becomes 2, while a stack of 1 clears the slot's index
					// and size to 0.
					long		lenInit	=	playerinven.UseItemSlotIndex.GetLongLength(0);
					bool		bCheckItem	=	false;
					for(int i = 0; i < lenInit; i ++)
					{
						if(playerinven.UseItemSlotIndex[i] == 5)
						{
							bCheckItem	=	true;
							if(playerinven.UseItemSlotSize[i] > 1)
							{
								playerinven.UseItemSlotSize[i]	-=	1;
							}
							else
							{
								playerinven.UseItemSlotIndex[i]	=	0;
								playerinven.UseItemSlotSize[i]	=	0;								
							}
							bRushGoInfo	=	true;
							GUI.enabled	=	false;
							break;							
						}
					}
					// When no slot holds item 5, the ticket popup closes and the "no tickets"
					// popup opens instead.
					if(!bCheckItem)
					{
						bTickChkPopup	=	false;
						bRushGO			=	false;
					}
				}	

				// No only closes the ticket popup. SelectStageIndex stays 0, so no map is
				// selected.
				if(GUI.Button(new Rect(Screen.width/2+(42), Screen.height/2, 128,64),string.Empty,NoBtn)){
					
					if (audio && BtnSound) 
					{
						audio.clip	=	BtnSound;
						audio.volume =	0.6f;
						audio.Play();
					}			
					
					bRushGO			=	false;
					GUI.enabled	=	false;
				}								
			}
			
			
			// Shown after pressing go with no map chosen. bPopUpWin keeps the main window disabled
			// until OK is pressed.
			if(SelectStageIndex == 0 && bStageGoBtn){
				if(!bRushGO)
				{
					bPopUpWin	=	true;
					GUI.enabled	=	true;
					GUI.DrawTexture(new Rect(Screen.width/2-(225), Screen.height/2-(160),512, 256),BgNoKeyTex);			
					GUI.Label(new Rect(Screen.width/2-(14.81f), Screen.height/2-(70.29f), 700, 340),"Please Select a Map.");
					
					if(GUI.Button(new Rect(Screen.width/2-(34), Screen.height/2, 128,64),string.Empty,OkBtn)){
						bStageGoBtn	=	false;
						GUI.enabled	=	false;
						bPopUpWin	=	false;
					}
				}
			}
			
			if(bRushGoInfo){
				// bRushGO is cleared on every call while the run info is up, so the ticket popup
				// cannot show alongside it.
				bRushGO	=	false;
				GUI.DrawTexture(new Rect(156.9f, -26, 512,512), BgRushGoInfo);
				GUI.DrawTexture(new Rect(Screen.width/2-(167.29f), Screen.height/2-(106.63f),215, 165), BgRushGoInfo2);
				GUI.Label(new Rect(Screen.width/2+(101.84f), Screen.height/2-(101.15f), 200, 100),"Mission");
				GUI.Label(new Rect(Screen.width/2-(155.7f), Screen.height/2-(131), 200, 100),"STEP 1");
				GUI.Label(new Rect(Screen.width/2+(55.15f), Screen.height/2-(58.81f), 200, 100),"Must destroy the enemy!");
				if(GUI.Button(new Rect(Screen.width/2+(133.73f), Screen.height/2 + 80, 74,60),string.Empty,OkinfoBtn)){
					
					progress.bDengoenMoving	=	true;
					progress.StartLoadingTime =	Time.time;
					progress.LoadingTimeRate	=	2.0f;
					// The confirm button loads the "CoinDengeon" scene additively. It then looks
					// up the object tagged "CoinDengeon" and stores it in LoadDestroyMap.
					Application.LoadLevelAdditive ("CoinDengeon");	
					LoadDestroyMap	=	GameObject.FindGameObjectWithTag ("CoinDengeon");
					if (audio && BtnSound) 
					{
						audio.clip	=	BtnSound;
						audio.volume =	0.6f;
						audio.Play();
					}			
					
					bFadein			=	true;
					DengenUISelect	=	false;	
					InvenIcon.bDengenUISelectMorina	=	false;
					// The player is moved to a fixed spot, and bCoinDengeon marks this run as the
					// ticket run; OnTriggerEnter clears it again.
					player.transform.position	=	new	Vector3(-72.09f, 1.23f, -125.56f);
					bRushGoInfo		=	false;
					playerHealth.CurPosition	=	1;
					playerinven.CurPlayerZonePos	=	1;
					
					bCoinDengeon	=	true;
				}						
			}
			
			
			// The preview panel matching the chosen map is drawn, and map 0 draws none.
			if(SelectStageIndex == 1){
				GUI.DrawTexture(new Rect(Screen.width/2-(360.8f), Screen.height/2-(81.98f),255, 190), BgDengeon01OpenTex);
			}
			if(SelectStageIndex == 2){
				GUI.DrawTexture(new Rect(Screen.width/2-(360.8f), Screen.height/2-(81.98f),255, 190), BgDengeon02OpenTex);
			}
			if(SelectStageIndex == 3){
				GUI.DrawTexture(new Rect(Screen.width/2-(360.8f), Screen.height/2-(81.98f),255, 190), BgDengeon03OpenTex);
			}
			
			// bNoKey is public, and this class only clears it. While it is set, the popup blocks
			// the window until OK is pressed.
			if(bNoKey){
				bPopUpWin	=	true;
				GUI.enabled	=	true;
				GUI.DrawTexture(new Rect(Screen.width/2-(225), Screen.height/2-(160),512, 256),BgNoKeyTex);			
				GUI.Label(new Rect(Screen.width/2-(14.81f), Screen.height/2-(70.29f), 700, 340),"There is No Key.");
				
				if(GUI.Button(new Rect(Screen.width/2-(34), Screen.height/2, 128,64),string.Empty,OkBtn)){
					
					if (audio && BtnSound) 
					{
						audio.clip	=	BtnSound;
						audio.volume =	0.6f;
						audio.Play();
					}			
					
					bNoKey	=	false;
					GUI.enabled	=	false;
					bPopUpWin	=	false;
				}				
			}
		}	
	}
}
