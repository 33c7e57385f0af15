/*
 * Runs a three-slot character selection screen. Start asks FileObj to load each slot file; the
 * loader writes the file's values into the public fields of the CharicSelect on the object tagged
 * "Charic", and Start copies MyLevel, CharicterName and the money and town fields from this
 * component into per-slot arrays, so it relies on that object being this one. Update and OnGUI
 * share the InitinfoCharic found on the object tagged "info": its SelectCharicid and CreateCharic
 * fields carry the chosen slot to the create and game scenes and back. OnGUI draws the controls,
 * slides the slot models, runs the delete popup and, once Play sets bGoTown, saves options and
 * loads MainGame.
 */
using UnityEngine;

public class CharicSelect : MonoBehaviour {
	public string levelToLoad= string.Empty;
	public Texture BgTexMains; 
	public GUIStyle CharicDelBtn;
	public Texture SelectName;
	public Texture LoadingBackTx;
	public Texture SelectName_So;
	public float TexPosX;
	public float TexPosY;
	public GUIStyle PlayBtn;
	public GUIStyle LeftBtn;
	public GUIStyle RightBtn;
	public GUIStyle BackButton;
	public GUISkin newSkin;
	public GUIStyle CreatePlayerBtn;
	public Texture BackStreamTexture;
	public Texture BackSorceriesTexture;
	public Texture BackMachineryTexture;
	Texture SelectBackTexture;
	public GUITexture NewBtnTexture;
	public GUIStyle StreamHandlerButtonStyle;
	public GUIStyle SorceriesButtonStyle;
	public GUIStyle MachineryButtonStyle;
	public AudioClip BtnSound;
	bool SelectCharic;
	/// <summary>
	/// Grows by 0.7 on each OnGUI call until it passes 84.91, then stays clamped at 84.91.
	/// </summary>
	float MovX;
	float Moving;
	public int MyLevel;
	public string CharicterName;
	public int Rebirth;
	public float MyExp;
	public int GameMoney;
	public int CashMoney;
	public int Job;
	public int CurStartTownPos;
	public Texture[] NumberIcon;
	public Texture[] NumberLevIcon;
	/// <summary>
	/// Takes 1-based slot numbers 1 to 3, one higher than the array index used everywhere in this
	/// class.
	/// </summary>
	public CharicSelectSaveLoad FileObj;
	/// <summary>
	/// SelectCharicid holds two meanings: the Play button stores a 1-based slot before leaving for
	/// the game, while the Create button stores the 0-based index that Update later reads back.
	/// </summary>
	public InitinfoCharic other;
	/// <summary>
	/// The active model for slot 1 (centre); StmPCLeft and StmPCRight serve slots 0 and 2. Each
	/// reference is swapped to the matching Empt placeholder when the slot is empty, and back to
	/// the Org model when a character is created.
	/// </summary>
	public GameObject StmPC;
	public GameObject StmPCLeft;
	public GameObject StmPCRight;
	public GameObject OrgStmPC;
	public GameObject OrgStmPCLeft;
	public GameObject OrgStmPCRight;
	public GameObject EmptPc;
	public GameObject EmptPcLeft;
	public GameObject EmptPcRight;
	public GameObject SciPC;
	bool bGoTown;
	public int MakeCharicterSize;
	/// <summary>
	/// 1 marks an occupied slot and 0 an empty one; this decides whether the Play and delete
	/// buttons or the Create button are shown.
	/// </summary>
	public int[] MakeCharicList;
	/// <summary>
	/// Rest positions for slots 0, 1 and 2; the selected slot's model moves to CenterCharicPos
	/// instead.
	/// </summary>
	public Vector3[]		MakeCharicterPosSet;
	public Vector3			CenterCharicPos;
	/// <summary>
	/// Index 0 to 2 of the slot in focus; the left and right buttons clamp it to that range.
	/// </summary>
	public int SelectCharicter;
	public int OldSelectCharicter;
	private Vector3 StartPos;
	private Vector3 EndPos;
	public float smooth;
	bool bCharicterDel;
	public Texture PopWin;
	public GUIStyle BtnYes;
	public GUIStyle BtnNo;
	/// <summary>
	/// CharicLv, GameMoneyLs, CashMoneyLs, CharicName and CurStartTownPosLs are per-slot caches
	/// read by OnGUI, so the screen never re-reads the files while drawing.
	/// </summary>
	public int[]	CharicLv;
	public int[]	GameMoneyLs;
	public int[]	CashMoneyLs;
	public string[]	CharicName;
	public int[] CurStartTownPosLs;
	public CrystalOptionSaveLoad OptSct;
	public DRATADEXNoticeScript		NewBanner;
	
	void Start()
	{
		bGoTown = false;
		MovX = 0.0f;
		Moving = 0.0f;
		// The slot count is fixed at three, so every per-slot array must already hold at least
		// three elements.
		MakeCharicterSize = 3;
		bCharicterDel = false;
		for(int i = 0 ; i < MakeCharicterSize ; i++)
		{
			// Load leaves the fields untouched when a slot file is missing. Resetting MyLevel here
			// makes a missing file read as level 0, and therefore as an empty slot, instead of
			// carrying over the previous slot's level.
			MyLevel = 0;
			FileObj.Load((i+1));
			if(MyLevel > 0)
			{
				MakeCharicList[i] = 1;
				CharicLv[i] = MyLevel;
				CharicName[i] = CharicterName;
				GameMoneyLs[i] = GameMoney;
				CashMoneyLs[i] = CashMoney;
				CurStartTownPosLs[i] = CurStartTownPos;
			}
			else
			{
				MakeCharicList[i] = 0;
				CharicLv[i] = 0;
				CharicName[i] = string.Empty;
				GameMoneyLs[i] = 0;
				CashMoneyLs[i] = 0;
				CurStartTownPosLs[i] = 0;
			}
		}

		// The second pass hides the placeholder for each occupied slot. For each empty slot it
		// hides the real model and points the slot reference at the placeholder, so all later
		// movement and Create logic act on the placeholder.
		for(int i = 0 ; i < MakeCharicterSize ; i++)
		{
			if(MakeCharicList[i] != 0)
			{
				if(i == 0){ EmptPcLeft.SetActiveRecursively(false); }
				if(i == 1){	EmptPc.SetActiveRecursively(false); }
				if(i == 2){ EmptPcRight.SetActiveRecursively(false); }
			}
			else
			{
				if(i == 0)
				{ 
					StmPCLeft.SetActiveRecursively(false); 
					StmPCLeft = EmptPcLeft;
				}
				if(i == 1)
				{
					StmPC.SetActiveRecursively(false);
					StmPC = EmptPc;
				}
				if(i == 2)
				{
					StmPCRight.SetActiveRecursively(false); 
					StmPCRight = EmptPcRight;
				}
			}
		}
		// Needs an object tagged "info" carrying InitinfoCharic; if none is found, go is null and
		// the next line throws.
		GameObject go = GameObject.FindGameObjectWithTag("info");
		other = go.GetComponent("InitinfoCharic") as InitinfoCharic;
		smooth = 0.5f; 
		// The notice component is optional, so it is only hidden when present.
		NewBanner = go.GetComponent("DRATADEXNoticeScript") as DRATADEXNoticeScript;
		if(NewBanner != null)
		{
			NewBanner.HideNotice();
		}
		// A positive id is the 1-based slot stored by Play, for example 2 → SelectCharicter 1.
		// Zero keeps the default focus. After a creation, Update overwrites this with the 0-based
		// id.
		if(other.SelectCharicid > 0)
			SelectCharicter = other.SelectCharicid - 1;
	}

	void Update()
	{
		if(other != null)
		{
			// A CreateCharic of 1 means a name is waiting in CreateName. Here SelectCharicid is
			// the 0-based index stored by the Create button, so id 0 writes the file for slot 1.
			if(other.CreateCharic == 1)
			{
				CharicterName = other.CreateName;
				if(other.SelectCharicid == 0)
				{
					// Save writes a fresh character with default values, and Load reads it
					// straight back so the caches hold what is on disk (level 1, 50000 game
					// money).
					FileObj.Save(1,CharicterName);
					FileObj.Load((1));
					CharicLv[0] = MyLevel;
					CharicName[0] = CharicterName;
					GameMoneyLs[0] = GameMoney;
					CashMoneyLs[0] = CashMoney;
					CurStartTownPosLs[0] = CurStartTownPos;
				}
				else if(other.SelectCharicid == 1)
				{
					FileObj.Save(2,CharicterName);
					FileObj.Load((2));
					CharicLv[1] = MyLevel;
					CharicName[1] = CharicterName;
					GameMoneyLs[1] = GameMoney;
					CashMoneyLs[1] = CashMoney;
					CurStartTownPosLs[1] = CurStartTownPos;
				}
				else if(other.SelectCharicid == 2)
				{
					FileObj.Save(3,CharicterName);
					FileObj.Load((3));
					CharicLv[2] = MyLevel;
					CharicName[2] = CharicterName;
					GameMoneyLs[2] = GameMoney;
					CashMoneyLs[2] = CashMoney;
					CurStartTownPosLs[2] = CurStartTownPos;
				}

				SelectCharicter = other.SelectCharicid;
				// Indexing with SelectCharicid means a value outside 0 to 2 throws here, before
				// any model swap.
				MakeCharicList[SelectCharicter] = 1;
				if(SelectCharicter == 0)
				{
					StmPCLeft.SetActiveRecursively(false);
					StmPCLeft = OrgStmPCLeft;
					StmPCLeft.SetActiveRecursively(true);
					// CreateCharic is cleared only inside the slot branches, so each creation is
					// handled in a single Update.
					other.CreateCharic = 0;
				}
				if(SelectCharicter == 1)
				{ 
					StmPC.SetActiveRecursively(false); 
					StmPC = OrgStmPC;
					StmPC.SetActiveRecursively(true);
					other.CreateCharic = 0;
				}
				if(SelectCharicter == 2)
				{
					StmPCRight.SetActiveRecursively(false); 
					StmPCRight = OrgStmPCRight;
					StmPCRight.SetActiveRecursively(true);
					other.CreateCharic = 0;
				}
			}
		}
	}
	/// <summary>
	/// Empties the focused slot: swaps its model for the placeholder, zeroes its caches and deletes
	/// the file SelectCharicter+1. Clearing MakeCharicList first makes OnGUI show the Create button
	/// on its next pass.
	/// </summary>
	void CharicDel()
	{
		MakeCharicList[SelectCharicter] = 0;
		if(SelectCharicter == 0)
		{ 
			StmPCLeft.SetActiveRecursively(false); 
			StmPCLeft = EmptPcLeft; 
			StmPCLeft.SetActiveRecursively(true);
		}
		if(SelectCharicter == 1)
		{
			StmPC.SetActiveRecursively(false); 
			StmPC = EmptPc; 
			StmPC.SetActiveRecursively(true);
		}
		if(SelectCharicter == 2)
		{
			StmPCRight.SetActiveRecursively(false); 
			StmPCRight = EmptPcRight; 
			StmPCRight.SetActiveRecursively(true);
		}
		CharicLv[SelectCharicter] = 0;
		CharicName[SelectCharicter] = string.Empty;
		GameMoneyLs[SelectCharicter] = 0;
		CashMoneyLs[SelectCharicter] = 0;
		CurStartTownPosLs[SelectCharicter] = 0;
		FileObj.DelCharicSave(SelectCharicter+1);
	}
	void OnGUI()
 	{
		// While bGoTown is false the full screen is drawn; once Play sets it, the block at the end
		// saves and changes scene in the same pass.
		if(!bGoTown)
		{
			// The background uses a fixed 800x480 rect, while the controls are placed relative to
			// the screen centre.
			GUI.DrawTexture(new Rect(0, 0, 800, 480), BgTexMains);
			if(MakeCharicList[SelectCharicter] != 0)
			{
				if(GUI.Button(new Rect(Screen.width /2 -  251,Screen.height /2 + 87,64.0f, 64.0f),string.Empty, CharicDelBtn))
				{
					bCharicterDel = true;
				}
			}
			if(MovX <=84.91f)
			{
				MovX = MovX + 0.7f;
			}
			else
				MovX = 84.91f;
			if(MakeCharicList[SelectCharicter] !=0)
			{
				if(GUI.Button(new Rect(Screen.width /2 - 35 ,Screen.height /2 + 150.5f ,257.0f, 65.0f), string.Empty, PlayBtn))
				{
					// Needs both an AudioSource on this object and an assigned clip; otherwise the
					// click is silent.
					if(audio && BtnSound)
					{
						audio.clip = BtnSound;
						audio.volume = 0.6f;
						audio.Play();
					}	
					GameObject LoginSound = GameObject.FindGameObjectWithTag("LoginSound");
					if(LoginSound != null)
					{
						Destroy(LoginSound);
					}
					// Stored 1-based for the game scene: focus index 1 becomes 2, and Start
					// subtracts 1 again when this screen returns.
					other.SelectCharicid = SelectCharicter+1;
					bGoTown = true;
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width/2-34.86f,Screen.height /2 + 108.93f,256.0f,128.0f),string.Empty, CreatePlayerBtn))
				{
					// Stored 0-based; Update uses it directly as the array index and file slot
					// minus one once the create scene sets CreateCharic.
					other.SelectCharicid = SelectCharicter;
					Application.LoadLevel("CreateCharicter");
				}
			}
			if(GUI.Button(new Rect(Screen.width /2 - 169 ,Screen.height /2 -89 ,128, 128), string.Empty, LeftBtn))
			{
				Debug.Log("Left" + SelectCharicter);
				OldSelectCharicter = SelectCharicter;
				if(SelectCharicter > 0)
					SelectCharicter --;
				else
					SelectCharicter = 0;
			}
			if(GUI.Button(new Rect(Screen.width /2 + 208  ,Screen.height /2 -89 	,128, 128), string.Empty, RightBtn))
			{
				Debug.Log("Right" + SelectCharicter);
				OldSelectCharicter = SelectCharicter;
				if(SelectCharicter < 2)
					SelectCharicter ++;
				else
					SelectCharicter = 2;
			}
			if(bCharicterDel)
			{
				// Leaving GUI.enabled false at the end of this block makes every control drawn
				// later in the same pass, such as the back button, non-interactive while the popup
				// is open.
				GUI.enabled = true;
				GUI.DrawTexture(new Rect(Screen.width / 2 -  225 + 44.0f ,Screen.height /2 - 160 ,512.0f, 256.0f), PopWin);
				GUI.Label(new Rect(Screen.width /2 -45.65f + 44.0f,Screen.height /2 -  72.11f ,230f, 40f), "Do you Want Delete Charicter?");
				if(GUI.Button(new Rect(Screen.width /2 - 109 + 54.0f,Screen.height /2 -  4.5f,128.0f,64.0f),string.Empty, BtnYes))
				{
					CharicDel();
					bCharicterDel = false;
					GUI.enabled = false;
				}
				if(GUI.Button(new Rect(Screen.width /2 + 21.3f + 54.0f,Screen.height /2 -  4.5f,128.0f,64.0f),string.Empty, BtnNo))
				{
					bCharicterDel = false;
					GUI.enabled = false;
				}
				GUI.enabled = false;

			}
			// The focused model lerps to CenterCharicPos and plays move, then idle; the other two
			// lerp back to their rest positions playing attack_back, then an idle variant once
			// within 0.05 units. With t = deltaTime*smooth, a deltaTime of 0.02 and smooth 0.5
			// cover 1% of the remaining gap per call. That eases the model in without ever landing
			// exactly, and since OnGUI runs several times per frame the step is applied more than
			// once a frame.
			if(SelectCharicter == 0)
			{
				StartPos = StmPC.transform.position;
				EndPos = MakeCharicterPosSet[1];
				StmPC.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				// Only occupied slots are animated; placeholders are moved but never told to play
				// a clip.
				if(MakeCharicList[1] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPC.transform.position); 
					if(dist > 0.05f)
					{
						StmPC.animation.Play("attack_back");
					}
					else
						StmPC.animation.Play("townidle01");
				}
				
				StartPos = StmPCRight.transform.position;
				EndPos = MakeCharicterPosSet[2];
				StmPCRight.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				if(MakeCharicList[2] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPCRight.transform.position); 
					if(dist > 0.05f)
					{
						StmPCRight.animation.Play("attack_back");
					}
					else
						StmPCRight.animation.Play("townidle02");
					
				}
				
				StartPos = StmPCLeft.transform.position;
				EndPos = CenterCharicPos;
				StmPCLeft.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);
				
				if(MakeCharicList[0] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPCLeft.transform.position); 
					if(dist > 0.05f)
					{
						StmPCLeft.animation.Play("move");
					}
					else
						StmPCLeft.animation.Play("idle");
				}
			}
			if(SelectCharicter == 1)
			{
				StartPos = StmPCLeft.transform.position;
				EndPos = MakeCharicterPosSet[0];
				StmPCLeft.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				if(MakeCharicList[0] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPCLeft.transform.position); 
					if(dist > 0.05f)
					{
						StmPCLeft.animation.Play("attack_back");
					}
					else
						StmPCLeft.animation.Play("townidle02");
				}
				
				StartPos = StmPCRight.transform.position;
				EndPos = MakeCharicterPosSet[2];
				StmPCRight.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				if(MakeCharicList[2] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPCRight.transform.position); 
					if(dist > 0.05f)
					{
						StmPCRight.animation.Play("attack_back");
					}
					else
						StmPCRight.animation.Play("townidle01");
				}
				
				StartPos = StmPC.transform.position;
				EndPos = CenterCharicPos;
				StmPC.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				if(MakeCharicList[1] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPC.transform.position); 
					if(dist > 0.05f)
					{
						StmPC.animation.Play("move");
					}
					else
						StmPC.animation.Play("idle");
				}
			}
			
			if(SelectCharicter == 2)
			{
				StartPos = StmPCLeft.transform.position;
				EndPos = MakeCharicterPosSet[0];
				StmPCLeft.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);
				
				if(MakeCharicList[0] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPCLeft.transform.position); 
					if(dist > 0.05f)
					{
						StmPCLeft.animation.Play("attack_back");
					}
					else
						StmPCLeft.animation.Play("townidle01");
				}
				
				StartPos = StmPC.transform.position;
				EndPos = MakeCharicterPosSet[1];
				StmPC.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				if(MakeCharicList[1] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPC.transform.position); 
					if(dist > 0.05f)
					{
						StmPC.animation.Play("attack_back");
					}
					else
						StmPC.animation.Play("townidle01");
				}
				
				StartPos = StmPCRight.transform.position;
				EndPos = CenterCharicPos;
				StmPCRight.transform.position = Vector3.Lerp(StartPos, EndPos, Time.deltaTime * smooth);

				if(MakeCharicList[2] != 0)
				{
					float dist = Vector3.Distance(EndPos, StmPCRight.transform.position); 
					if(dist > 0.05f)
					{
						StmPCRight.animation.Play("move");
					}
					else
						StmPCRight.animation.Play("idle");
				}
			}
			
			// Back returns to StartMain; the two flags reset after the level-load call.
			if(GUI.Button(new Rect(0 ,Screen.height /2  -  234  ,64, 64), string.Empty, BackButton))
			{
				Application.LoadLevel("StartMain");
				SelectCharic = false;
				bGoTown = false;
			}
			{
				// Splits the level into tens and ones digits, for example 37 → icons 3 and 7;
				// Number stays within 0 to 9 only while the level is below 100.
				int Number = CharicLv[SelectCharicter]/10;
				int Remain = 0;
				GUI.DrawTexture(new Rect(Screen.width /2  -  246.15f  ,Screen.height /2  - 42  ,30.0f, 35.0f), NumberLevIcon[Number]);
				Number = CharicLv[SelectCharicter]%10 ;
				GUI.DrawTexture(new Rect(Screen.width /2  -  224  ,Screen.height /2  - 42  ,30.0f, 35.0f), NumberLevIcon[Number]);
				
				GUI.skin = newSkin;
				GUI.Label(new Rect(Screen.width /2 -268.88f,Screen.height /2 -  74.84f ,120f, 80f), CharicName[SelectCharicter]);
				bool bZero = false;
				// Draws GameMoney as up to seven digit icons in fixed columns. bZero suppresses
				// leading zeros: once any nonzero digit is drawn, every later digit is drawn too.
				// For 50000, the millions and hundred-thousands digits are skipped, then 5, 0, 0,
				// 0, 0 fill the right-hand columns. A value of 10,000,000 or more gives a millions
				// Number of 10 or more.
				Number = GameMoneyLs[SelectCharicter] /1000000;
				Remain = GameMoneyLs[SelectCharicter] % 1000000;
				if(Number != 0)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 333.55f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /100000;
				Remain = Remain % 100000;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 318.55f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /10000;
				Remain = Remain % 10000;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 303.55f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /1000;
				Remain = Remain % 1000;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 288.55f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /100;
				Remain = Remain % 100;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 273.65f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				// The tens step does not reduce Remain, because the ones digit is taken next as
				// Remain % 10.
				Number = Remain /10;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 258.65f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);	
				}
				// The ones digit is always drawn, so a balance of 0 still shows one "0" icon.
				Number = Remain % 10;
				GUI.DrawTexture(new Rect(Screen.width / 2 - 243.65f + 29.59f , Screen.height/2 - 11.37f + 14,23.0f,30.0f), NumberIcon[Number]);
				// bZero is cleared so the cash row suppresses its own leading zeros independently
				// of the game money row.
				bZero = false;
				// Same digit breakdown as above for CashMoney, drawn one row lower.
				Number = CashMoneyLs[SelectCharicter] /1000000;
				Remain = CashMoneyLs[SelectCharicter] % 1000000;
				if(Number != 0)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 333.55f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /100000;
				Remain = Remain % 100000;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 318.55f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /10000;
				Remain = Remain % 10000;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 303.55f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /1000;
				Remain = Remain % 1000;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 288.55f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /100;
				Remain = Remain % 100;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 273.65f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);	
					bZero = true;
				}
				Number = Remain /10;
				if(Number != 0 || bZero == true)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 258.65f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);	
				}
				Number = Remain % 10;
				GUI.DrawTexture(new Rect(Screen.width / 2 - 243.65f + 29.73f , Screen.height/2 + 29.68f + 21,23.0f,30.0f), NumberIcon[Number]);			
			}
		}
		if(bGoTown)
		{
			// Option settings are saved before the level change is requested; the loading texture
			// is drawn for this pass only.
			OptSct.SelectSave();

			GUI.DrawTexture(new Rect(0, 0, 800, 480), LoadingBackTx);
			Application.LoadLevel("MainGame");
		}
	}
}
