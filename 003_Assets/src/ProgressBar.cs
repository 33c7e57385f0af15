/*
 * Runs the player's in-game HUD. Start loads the chosen character's save, rebuilds weapon, skill
 * and level stats from the saved indices, and places the player in the saved town. Each frame,
 * Update reads touches on the HP and MP buttons and handles save, reward and scene-change requests
 * raised by the inventory. OnGUI draws the bars, dialogs, minimap and loading screens and uses up
 * potions. OnGUI switches between a field view and an inventory view on invens.ChkInvenBtn, and in
 * each view reattaches the equipped weapon model to a different hand tag. State passes through
 * flags on invens, HealthObj, playerInven and DengeonPotal, and 100 marks an empty entry in the
 * equip lists.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
	/// <summary>
	/// Recomputed on every repaint as HealthObj.health / HealthObj.maxHealth. It is used both as
	/// the HP bar's width factor and as the width of its texture source rect; for example, 30 of
	/// 120 gives 0.25.
	/// </summary>
	public float health = 1.0f;				//Keeps track of our health
	/// <summary>
	/// Recomputed on every repaint as HealthObj.Mana / HealthObj.maxMana and drives the MP bar the
	/// same way the health ratio drives the HP bar.
	/// </summary>
	public float magicPower = 1.0f;			//Keeps track of our magic
	public float enemyheath = 1.0f;			//Keeps track of enemy health

	/// <summary>
	/// Opacity of the map-name banner. It is set back to 1 when a loading screen ends and then
	/// moves by fadeDir * fadeSpeed per second, clamped to 0..1.
	/// </summary>
	private float alpha = 1.0f;
	public Texture BackTexture;
	public Texture backgroundTextureHP;		//Our HP spritebar
	public Texture backgroundTextureMP;		//Our Mp spritebar
	public GUITexture restartBtn;
	public GUITexture restartBack;
	public GUITexture enemyBackTexture;
	public float TexPosX;
	public float TexPosY;
	/// <summary>
	/// Sign of the fade: at -1 the banner grows more transparent over time.
	/// </summary>
	float fadeDir = -1.0f;
	/// <summary>
	/// Alpha change per second; at 0.1 the banner goes from 1 to 0.8 during its two-second display.
	/// </summary>
	public float fadeSpeed = 0.1f;
	public Texture BgQuit;
	/// <summary>
	/// Raised by the Escape key in FixedUpdate; while set, OnGUI draws the quit dialog, and the
	/// dialog or invens.bChkQuit clears it.
	/// </summary>
	public bool bQuit;
	public GUIStyle BtnOk;
	public GUIStyle BtnNo;
	public FileTextReadWirte FileOS;
	public GameSaveLoad SaveLoadFile;
	/// <summary>
	/// Read each GUI frame to show or hide restartBtn and restartBack; while it is false, both stay
	/// hidden.
	/// </summary>
	bool isResult = false;
	bool ChkInvenBtn = false;
	public GameObject SteamBox;
	public GameObject Weapon_Type0;		//샷건
	public GameObject Weapon_Type1;		//스팀건
	public GameObject Weapon_Type2;		//딩거건
	public GameObject Weapon_Type3;		//기관총
	public GameObject Weapon_Type4;		//BENELLI
	public GameObject Weapon_Type5;		//스파이건
	public GameObject Weapon_Type6;		//레밍턴
	public GameObject WeaponLvEff;		//강화el
	public GameObject LvMeshEff;
	/// <summary>
	/// The weapon last attached in the inventory view, kept so it can be unparented before the next
	/// weapon is attached there.
	/// </summary>
	GameObject CurWeapon_Type;
	bool ChkBackWeaponAttachBtn = false;
	/// <summary>
	/// Weapon type to display: 0 to 6 pick Weapon_Type0..6 and 7 detaches the weapon. Start sets it
	/// from ItemSlotIndex at the equipped slot, and the inventory view reloads it from
	/// invens.indexwep.
	/// </summary>
	int iChkWeaponAttachBtn;			//무기변환체크
	/// <summary>
	/// Colour used to tint the map-name banner; only its alpha changes, and it is reset to fully
	/// transparent when the banner ends.
	/// </summary>
	Color alphaColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	public Health HealthObj;
	public EnemyArea_TimeAttack EnemyArea;
	public InventoryWin invens;
	public playerInventoryList playerInven;
	public bool testBool;
	public AudioClip HpUpSound;
	public AudioClip MpUpSound;
	public AudioClip WeaponChgSound;
	public GameObject Player;
	public GameObject HpObject;						//HpUse Bomb
	public GameObject MpObject;						//MpUse Bomb
	public GameObject HpPosition;
	public GUITexture TexHp;						//HP BTN
	public GUITexture TexHpPress;
	public GUITexture TexMp;						//MP BTN
	public GUITexture TexMpPress;
	public GUITexture TexWeaponBtn;
	public GUITexture TexWeaponBtnPress;
	public bool bHpBtn;
	public bool bMpBtn;
	public bool bWeaponBtn;
	/// <summary>
	/// Latch so one press of the HP or MP button uses at most one potion; Update clears it when the
	/// stored touch ends or is cancelled.
	/// </summary>
	bool bInitBtn;
	public AutoFire WeaponAutoFire;
	/// <summary>
	/// Copy of the last touch that hit the HP or MP button; Update releases the buttons when the
	/// phase of this copy is Ended or Canceled.
	/// </summary>
	Touch touchBtn;
	/// <summary>
	/// Objects switched on or off together when the enemy area hides or shows the GUI.
	/// </summary>
	public GameObject[] DisBtnList;
	/// <summary>
	/// Last visibility applied to DisBtnList, so DisplayActiveBtn runs only when
	/// EnemyArea.bDisplayGui changes rather than every GUI frame.
	/// </summary>
	bool bOldDisplayFlag;
	public PotalBox DengeonPotal;
	public Talk_2 ItemShop;
	public Talk_1 ItemShop2;
	public Talk_4 Quest04;
	public Talk_5 Quest05;
	public Talk_3 Quest03;
	public Talk_so2 MoelItemShop;
	public Talk_so1 MoelNpc1;
	public Talk_so3 MoelNpc3;
	public Talk_so4 MoelNpc4;
	public Talk_so5 MoelNpc5;
	public Talk_Filed1 FiledNpc1;
	public Talk_Filed2 FiledNpc2;
	public infomation_pc infomation;
	public StartGUIDE startGuide;
	public InitinfoCharic other;
	public int SelectCharicterID;
	public GameObject Players;
	public GameObject PlayerTransMob;
	public Texture TexminiMap;
	public Texture TexminiMap_En;
	public Texture TexCurminiMapPos;
	public GUIStyle BtnminiMap;
	public GUIStyle BtnClose;
	bool bMiniMapView;
	/// <summary>
	/// Per-zone offsets from screen centre for the minimap marker, indexed by
	/// playerInven.CurPlayerZonePos, so it needs an entry for every zone number used.
	/// </summary>
	public Vector2[] CurminiMapPos;
	/// <summary>
	/// While set, OnGUI shows the loading screen (or the stage-clear screen) until StartLoadingTime
	/// + LoadingTimeRate has passed.
	/// </summary>
	public bool bDengoenMoving;
	public float StartLoadingTime;
	/// <summary>
	/// Length of the loading screen in seconds: 2 after Start and 1.5 after returning to town.
	/// </summary>
	public float LoadingTimeRate;
	public Texture LoadingBg;
	public Texture[] LoadingImg;
	public Texture[] LoadingImgEn;
	public float RateScreenX;
	public float RateScreenY;
	public Texture[] MapNameListImg;
	public Texture[] MapNameListImg_En;
	/// <summary>
	/// Time until which the map-name banner is drawn, set to two seconds after the loading screen
	/// ends.
	/// </summary>
	public float DisplayNameTime;
	public bool bDisplayMapName;
	public bool bBackTownClick;
	public GameObject PlayerTrans;
	public Texture ExpBar;
	public Texture TexLv;
	public GUIStyle BtnGiveup;
	public GUIStyle BtnGiveup_En;
	public SkillAttack SkillInfo;
	public int Languages;
	public GameObject [] Namebar_Kor;
	public GameObject [] Namebar_En;
	/// <summary>
	/// Index of the loading picture; 0 means not chosen yet, and Random.Range(1,3) on ints picks 1
	/// or 2, so LoadingImg and LoadingImgEn need at least three entries.
	/// </summary>
	int RndValue = 0;
	public GUISkin FontSkin;
	public DRATADEXTapjoySrcipt TapJoy;
	public GameObject LoadDestroyMap;
	GameObject JoysticRight;
	public CashShop cashShop;
	public GUIStyle BtnConture;
	public bool bFullModeMopub;
	public WebConnect RankConnect;
	public bool bRankUpdate;
	/// <summary>
	/// Set after the ranking dialog opens the login menu, so that OnGUI polls the current user each
	/// frame until the result is no longer "not logined.".
	/// </summary>
	bool bChkLoginAccess = false;
	public menuGUI HubConnect;
	public GUIStyle BtnShopGo;		//Jump Cash Shop
	public Texture EmptBackGrd;
	public InAppScript InApp;
	public int SampleNumber;
	public int RewardPoint;
	/// <summary>
	/// Set after the offer wall is shown; while set, Update checks each frame for reward points to
	/// credit.
	/// </summary>
	public bool bTapJoyReWardCk;
	
	/// <summary>
	/// Rebuilds derived stats from the loaded save: equipped weapons from the base weapon table
	/// plus their combine bonuses, skills from their upgrade steps, the three equipped skills, and
	/// max HP/MP for the level. Most values are added to what is already stored, so a second call
	/// without reloading would add the bonuses again; Start calls it once, after the save is
	/// loaded.
	/// </summary>
	void InvenInit() 
	{
		
		// Number of weapon equip slots; PlayerWeaponItemInfo is indexed with the same slot
		// numbers.
		int InvenLengthCount = playerInven.ItemSlotIndex.GetLength(0);	//1. 착용슬롯의 최고수치를 가져옴
		
		//XML에서 데이터를 착용슬롯에 넣는다.
		int BackWpnIndex = 0;
		int CombinIndex = 0;
		
		float addrelie = 0.0f;			//장전속도 합계
		float addspeed = 0.0f;			//탄 속도 합계
		int adddamge = 0;				//대미지 합계
		int totalMoney = 0;				//레벨링총비용
		
		//무기착용슬롯에 저장되어 있는 무기의 Index를 불러들인다.
		for(int i=0;i<InvenLengthCount;i++)
		{
			// ItemSlotIndex holds a 1-based index into WeaponItemInfo, with 0 meaning an empty
			// slot; for example, a value of 3 copies the fields of WeaponItemInfo[2] into this
			// slot.
			BackWpnIndex = playerInven.ItemSlotIndex[i];		//2. 착용슬롯에 착용되어 있는 무기의 인덱스를 가져옴
			if(BackWpnIndex != 0)
			{
				playerInven.PlayerWeaponItemInfo[i].BulletCount = playerInven.WeaponItemInfo[(BackWpnIndex-1)].BulletCount;
				playerInven.PlayerWeaponItemInfo[i].BulletDist = playerInven.WeaponItemInfo[(BackWpnIndex-1)].BulletDist;
				playerInven.PlayerWeaponItemInfo[i].BulletLifeTime = playerInven.WeaponItemInfo[(BackWpnIndex-1)].BulletLifeTime;
				playerInven.PlayerWeaponItemInfo[i].BulletSpeed = playerInven.WeaponItemInfo[(BackWpnIndex-1)].BulletSpeed;
				playerInven.PlayerWeaponItemInfo[i].CombinLev = playerInven.WeaponItemInfo[(BackWpnIndex-1)].CombinLev;
				playerInven.PlayerWeaponItemInfo[i].Damage = playerInven.WeaponItemInfo[(BackWpnIndex-1)].Damage;
				playerInven.PlayerWeaponItemInfo[i].IconIndex = playerInven.WeaponItemInfo[(BackWpnIndex-1)].IconIndex;
				playerInven.PlayerWeaponItemInfo[i].Level = playerInven.WeaponItemInfo[(BackWpnIndex-1)].Level;
				playerInven.PlayerWeaponItemInfo[i].Money = playerInven.WeaponItemInfo[(BackWpnIndex-1)].Money;
				playerInven.PlayerWeaponItemInfo[i].ReLoad = playerInven.WeaponItemInfo[(BackWpnIndex-1)].ReLoad;
				playerInven.PlayerWeaponItemInfo[i].Name = playerInven.WeaponItemInfo[(BackWpnIndex-1)].Name;
				playerInven.PlayerWeaponItemInfo[i].CashMoney = playerInven.WeaponItemInfo[(BackWpnIndex-1)].CashMoney;
				playerInven.PlayerWeaponItemInfo[i].SellMoney = playerInven.WeaponItemInfo[(BackWpnIndex-1)].SellMoney;
				
			}
			// The combine level L of this slot's gun; the loops below add table entries 1 to L, so
			// entry 0 of each table is never read.
			CombinIndex = playerInven.ItemSlotLvIndex[i];	//3. 무기강화창에 레벨을 가져옴 6.0.0.3
			if(CombinIndex != 0)							//6.0.0.3 추가
			{
				int InitCount = 0;
				addrelie = 0.0f; addspeed = 0.0f; adddamge = 0; totalMoney = 0;	//the sums of this slot's gun: level L adds the table's entry L, as the combine did
				
				// IconIndex chooses the bonus table: 1 steam, 2 dinger, 3 M120, 4 Benelli, 5 spy
				// and 6 Remington. Any other icon matches no branch, so its sums stay zero, but
				// its CombinLev is still set below.
				if(playerInven.PlayerWeaponItemInfo[i].IconIndex == 5) 
				{
					for(InitCount=0;InitCount<CombinIndex;InitCount++)
					{
						// Example for L = 2: addrelie becomes entry[1].AddReLoad +
						// entry[2].AddReLoad, and damage, speed and money are summed the same way.
						addrelie = addrelie + infomation.CombinWpnSpyGunTableIdx[InitCount+1].AddReLoad;
						addspeed = addspeed + infomation.CombinWpnSpyGunTableIdx[InitCount+1].AddSpeed;
						adddamge = adddamge + (int)infomation.CombinWpnSpyGunTableIdx[InitCount+1].AddDamage;
						totalMoney = totalMoney + infomation.CombinWpnSpyGunTableIdx[InitCount+1].CombinWpnLvUseMoney;
					}
					
				}
				if(playerInven.PlayerWeaponItemInfo[i].IconIndex == 2) 
				{
					for(InitCount=0;InitCount<CombinIndex;InitCount++)
					{
						addrelie = addrelie + infomation.CombinWpnDingerGunTableIdx[InitCount+1].AddReLoad;
						addspeed = addspeed + infomation.CombinWpnDingerGunTableIdx[InitCount+1].AddSpeed;
						adddamge = adddamge + (int)infomation.CombinWpnDingerGunTableIdx[InitCount+1].AddDamage;
						totalMoney = totalMoney + infomation.CombinWpnDingerGunTableIdx[InitCount+1].CombinWpnLvUseMoney;
					}
				}
				if(playerInven.PlayerWeaponItemInfo[i].IconIndex == 3) 
				{
					for(InitCount=0;InitCount<CombinIndex;InitCount++)
					{
						addrelie = addrelie + infomation.CombinWpnM120GunTableIdx[InitCount+1].AddReLoad;
						addspeed = addspeed + infomation.CombinWpnM120GunTableIdx[InitCount+1].AddSpeed;
						adddamge = adddamge + (int)infomation.CombinWpnM120GunTableIdx[InitCount+1].AddDamage;
						totalMoney = totalMoney + infomation.CombinWpnM120GunTableIdx[InitCount+1].CombinWpnLvUseMoney;
					}
				}
				if(playerInven.PlayerWeaponItemInfo[i].IconIndex == 4) 
				{
					for(InitCount=0;InitCount<CombinIndex;InitCount++)
					{
						addrelie = addrelie + infomation.CombinWpnBenelliGunTableIdx[InitCount+1].AddReLoad;
						addspeed = addspeed + infomation.CombinWpnBenelliGunTableIdx[InitCount+1].AddSpeed;
						adddamge = adddamge + (int)infomation.CombinWpnBenelliGunTableIdx[InitCount+1].AddDamage;
						totalMoney = totalMoney + infomation.CombinWpnBenelliGunTableIdx[InitCount+1].CombinWpnLvUseMoney;
					}
				}
				if(playerInven.PlayerWeaponItemInfo[i].IconIndex == 1) 
				{
					for(InitCount=0;InitCount<CombinIndex;InitCount++)
					{
						addrelie = addrelie + infomation.CombinWpnSteamGunTableIdx[InitCount+1].AddReLoad;
						addspeed = addspeed + infomation.CombinWpnSteamGunTableIdx[InitCount+1].AddSpeed;
						adddamge = adddamge + (int)infomation.CombinWpnSteamGunTableIdx[InitCount+1].AddDamage;
						totalMoney = totalMoney + infomation.CombinWpnSteamGunTableIdx[InitCount+1].CombinWpnLvUseMoney;
					}
				}
				if(playerInven.PlayerWeaponItemInfo[i].IconIndex == 6) 
				{
					for(InitCount=0;InitCount<CombinIndex;InitCount++)
					{
						addrelie = addrelie + infomation.CombinWpnRemingtonGunTableIdx[InitCount+1].AddReLoad;
						addspeed = addspeed + infomation.CombinWpnRemingtonGunTableIdx[InitCount+1].AddSpeed;
						adddamge = adddamge + (int)infomation.CombinWpnRemingtonGunTableIdx[InitCount+1].AddDamage;
						totalMoney = totalMoney + infomation.CombinWpnRemingtonGunTableIdx[InitCount+1].CombinWpnLvUseMoney;
					}
				}
				// Bonuses are applied on top of the base values just copied: speed, damage and
				// cost are increased, and reload time is reduced. For example, a base ReLoad of
				// 1.0 with summed AddReLoad 0.3 becomes 0.7.
				playerInven.PlayerWeaponItemInfo[i].BulletSpeed = playerInven.PlayerWeaponItemInfo[i].BulletSpeed + addspeed;
				playerInven.PlayerWeaponItemInfo[i].CombinLev = CombinIndex;
				playerInven.PlayerWeaponItemInfo[i].Damage = playerInven.PlayerWeaponItemInfo[i].Damage + adddamge;
				playerInven.PlayerWeaponItemInfo[i].Money = playerInven.PlayerWeaponItemInfo[i].Money + totalMoney;
				playerInven.PlayerWeaponItemInfo[i].ReLoad = playerInven.PlayerWeaponItemInfo[i].ReLoad - addrelie;
			}
		}
		// Walks 11 skill entries, so SkillTreeList and SkillUpData need at least 11 elements, and
		// each upgrade array at least Lv elements.
		for (int i = 0; i < 11; i++)
		{
			int Lev = playerInven.SkillTreeList[i].Lv;
			
			if(Lev > 0)
			{
				// Mana, damage, cooldown and prop id/count add up every step from 0 to Lv-1, while
				// skill point and scale are overwritten. For Lv = 3, UseMana grows by
				// m[0]+m[1]+m[2], and ObjScale ends as s[2].
				for (int j = 0; j < Lev; j++)
				{
					playerInven.SkillTreeList[i].UseMana = playerInven.SkillTreeList[i].UseMana + playerInven.SkillUpData[i].UseMana[j];
					playerInven.SkillTreeList[i].Damage = playerInven.SkillTreeList[i].Damage + playerInven.SkillUpData[i].Damage[j];
					playerInven.SkillTreeList[i].CoolTime = playerInven.SkillTreeList[i].CoolTime + playerInven.SkillUpData[i].CoolTime[j];
					playerInven.SkillTreeList[i].ObjPrpId = playerInven.SkillTreeList[i].ObjPrpId + playerInven.SkillUpData[i].ObjPrpId[j];
					playerInven.SkillTreeList[i].ObjPrpCount = playerInven.SkillTreeList[i].ObjPrpCount + playerInven.SkillUpData[i].ObjPrpCount[j];
					playerInven.SkillTreeList[i].UseSkillPoint = playerInven.SkillUpData[i].UseSkillPoint[j];
					playerInven.SkillTreeList[i].ObjScale = playerInven.SkillUpData[i].ObjScale[j];
				}
			}
		}
		// Three equipped skill slots. SaveSkillEqIndexArray holds 1-based indices into
		// SkillTreeList, with 0 leaving that slot's SkillInfo untouched.
		for(int i = 0; i < 3; i++)
		{
			if(invens.SaveSkillEqIndexArray[i] != 0)
			{
				SkillInfo.SkillInfo[i].ID = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].ID;
				SkillInfo.SkillInfo[i].Level = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].Lv;
				// The cast to int truncates the fractional part of the summed mana cost; for
				// example, 12.7 becomes 12.
				SkillInfo.SkillInfo[i].UseMana = (int)playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].UseMana;
				SkillInfo.SkillInfo[i].IconId = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].Icon;
				SkillInfo.SkillInfo[i].BtnId = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].BtnIcon;
				SkillInfo.SkillInfo[i].DamageValue = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].Damage;
				SkillInfo.SkillInfo[i].CoolTime = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].CoolTime;
				SkillInfo.SkillInfo[i].ObjPrpId = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].ObjPrpId;
				SkillInfo.SkillInfo[i].ObjPrpCount = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].ObjPrpCount;
				SkillInfo.SkillInfo[i].SkillPoint = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].UseSkillPoint;
				SkillInfo.SkillInfo[i].ObjScale = playerInven.SkillTreeList[(invens.SaveSkillEqIndexArray[i]-1)].ObjScale;

			}
		}
		invens.AlliryUpper();
		// The level table is 0-based, so level 1 reads PcLvinfoList[0], and MyLevel must be at
		// least 1. HP and mana are then filled to the new maximums.
		HealthObj.maxHealth = HealthObj.maxHealth + infomation.PcLvinfoList[HealthObj.MyLevel-1].HP;	//6.0.0.3 추가
		HealthObj.maxMana = HealthObj.maxMana + infomation.PcLvinfoList[HealthObj.MyLevel-1].Mana;		//6.0.0.3 추가
		HealthObj.health = HealthObj.maxHealth;															//6.0.0.3 추가
		HealthObj.Mana = HealthObj.maxMana;																//6.0.0.3 추가
		
	}
	
	/// <summary>
	/// Loads the character's save before InvenInit, because InvenInit and the town and equip setup
	/// below all read the loaded playerInven data. It then places the player in the saved town and
	/// starts the opening loading screen.
	/// </summary>
	void Start()
	{
		
		//6.0.0.0 PC AND Android Optimize
		Screen.sleepTimeout = 0;
		
		// Parents this object's audio source to the player, so potion and weapon sounds play from
		// the player's position.
		audio.transform.parent = Player.transform;
		Weapon_Type1.transform.localPosition = Vector3.zero;	//초기에 스팀건을 오른손에 부착
		Weapon_Type1.transform.localRotation = Quaternion.identity;

		enemyBackTexture.active=false;
		bQuit = false;
		
		// May find nothing; OnGUI checks for null before toggling the joystick.
		JoysticRight = GameObject.FindGameObjectWithTag("Joystick_Right");
		
		// The info object from the earlier scene supplies character id, language and service
		// components. If it is missing, character 1 is loaded and Languages keeps its serialized
		// value.
		GameObject InfoObj = GameObject.FindGameObjectWithTag("info");
		if(InfoObj != null)
		{
			// Lookup by type name with an as-cast, which yields null rather than throwing when the
			// component is absent.
			other =  InfoObj.GetComponent("InitinfoCharic") as InitinfoCharic ;
			SelectCharicterID = other.SelectCharicid;
			Languages = other.Language;
			SaveLoadFile.Load(SelectCharicterID);		//플레이어 파일 로딩 0803 업데이트
			TapJoy = InfoObj.GetComponent("DRATADEXTapjoySrcipt") as DRATADEXTapjoySrcipt;
			HubConnect = InfoObj.GetComponent("menuGUI") as menuGUI;
			InApp = InfoObj.GetComponent("InAppScript") as InAppScript;
		}
		else
		{
			SelectCharicterID = 1;
			
			SaveLoadFile.Load(SelectCharicterID);		//플레이어 파일 로딩 0803 업데이트
		}
		

		
		//6.1.0.0 언어설정 워닝 방지 Languages index 추가
		if(Languages == 0)
		{
			// Both name-bar arrays must hold at least 14 objects; exactly one language set is
			// enabled.
			for(int i = 0; i < 14; i++)
			{
				Namebar_Kor[i].SetActiveRecursively(true);
				Namebar_En[i].SetActiveRecursively(false);
			}
		}
		else
		{
			for(int i = 0; i < 14; i++)
			{
				Namebar_Kor[i].SetActiveRecursively(false);
				Namebar_En[i].SetActiveRecursively(true);
			}
		}
        infomation.Languages = Languages;
		if(infomation.Languages == 0)		//6.0.0.4 언어설정에 따른 인벤토리 이미지 번역
		{
			int InitCount;
			InitCount = invens.UseItemInvenIconSlot.GetLength(0);
			
			for(int i = 0; i < InitCount; i++)
			{
				invens.UseItemInvenIconSlot[i] = invens.UseItemInvenIconSlotEn[i];
			}
			InitCount = invens.JacketInvenIconSlot.GetLength(0);
			
			for(int i = 0; i < InitCount; i++)
			{
				invens.JacketInvenIconSlot[i] = invens.JacketInvenIconSlotEn[i];
			}
			InitCount = invens.WeaponInvenIconSlot.GetLength(0);
			
			for(int i = 0; i < InitCount; i++)
			{
				invens.WeaponInvenIconSlot[i] = invens.WeaponInvenIconSlotEn[i];
			}
		}
		
		bRankUpdate = false;

		// Starts the first loading screen at scene start; with LoadingTimeRate 2, it lasts two
		// seconds from now.
		bDengoenMoving = true;
		StartLoadingTime = Time.time;
		LoadingTimeRate = 2.0f;
		Debug.Log("CurStartTownPos:"+playerInven.CurStartTownPos);
		// Town 1: the Morina town is loaded additively only if no object with its tag exists, so a
		// repeat Start does not load it twice. Any loaded Moel town is destroyed, the player is
		// placed at the town start, and the zone is set to 0.
		if(playerInven.CurStartTownPos == 1)
		{
			Debug.Log("Town_Morina:"+playerInven.CurStartTownPos);
			GameObject MorinApp = GameObject.FindGameObjectWithTag("Town_Morina");
			if (MorinApp == null) 
			{
				Application.LoadLevelAdditive("Town_Morina");
			}
			
			GameObject MoelApp = GameObject.FindGameObjectWithTag("Town_Moel");	//마을 호출 전에 로드 되어 있는 마을 삭제
			if (MoelApp != null) 
			{
				Destroy(MoelApp);
			}
			

			Players.transform.position = new Vector3(39.25f,3.0f,-19.47f);
			playerInven.CurPlayerZonePos = 0;
			startGuide.OnceChk = true;
		}
		// Town 2 mirrors town 1 for Moel and sets zone 4. A CurStartTownPos other than 1 or 2
		// loads and moves nothing here.
		if(playerInven.CurStartTownPos == 2)
		{
			Debug.Log("Town_Moel:"+playerInven.CurStartTownPos);
			GameObject MoelApp = GameObject.FindGameObjectWithTag("Town_Moel");
			if (MoelApp == null) 
			{
				Application.LoadLevelAdditive("Town_Moel");
			}
			
			GameObject MorinApp = GameObject.FindGameObjectWithTag("Town_Morina");	//마을 호출 전에 로드 되어 있는 마을 삭제
			if (MorinApp != null) 
			{
				Destroy(MorinApp);
			}
			
			Players.transform.position = new Vector3(129.12f,1.77f,2.3f);
			playerInven.CurPlayerZonePos = 4;
			startGuide.OnceChk = true;
		}
		
		// Each NPC dialog gets the character id, presumably for its own per-character state.
		ItemShop2.SelectCharicID = SelectCharicterID;	//item무기상인에게 캐릭터 ID를 전달
		Quest03.SelectCharicID = SelectCharicterID;
		Quest04.SelectCharicID = SelectCharicterID;
		Quest05.SelectCharicID = SelectCharicterID;
		MoelNpc1.SelectCharicID = SelectCharicterID;
		MoelNpc3.SelectCharicID = SelectCharicterID;
		MoelNpc4.SelectCharicID = SelectCharicterID;
		MoelNpc5.SelectCharicID = SelectCharicterID;
		FiledNpc1.SelectCharicID = SelectCharicterID;
		FiledNpc2.SelectCharicID = SelectCharicterID;
		
		// Must follow SaveLoadFile.Load above, since it builds stats from the loaded slots.
		InvenInit();
		
		bHpBtn = false;

		bOldDisplayFlag = true;
		
		
		// Counts are reset, then set from matching stacks. Assignment means the last type-1 slot
		// wins: with HP stacks of 5 in slot 2 and 3 in slot 6, HpCount becomes 3.
		playerInven.HpCount = 0;
		playerInven.MpCount = 0;
		
		int UseItemCount = playerInven.UseItemSlotIndex.GetLength(0);
		Debug.Log("Int-USEINVE SIZE="+UseItemCount);
		int ItemTypeCount = 0;
		for(int i=0;i<UseItemCount;i++)
		{
			if(playerInven.UseItemSlotIndex[i] != 0)
			{
				Debug.Log("Count"+i+"UseIteminfosssIndex="+playerInven.UseItemSlotIndex[i]);
				ItemTypeCount = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[i]-1)].Type;
				if(ItemTypeCount == 1)
				{
					playerInven.HpCount = playerInven.UseItemSlotSize[i];
				}
				if(ItemTypeCount == 2)
				{
					playerInven.MpCount = playerInven.UseItemSlotSize[i];
				}
			}
		}
		// EqItemIdList[5] holds the equipped box index, with 100 meaning none; OnGUI attaches
		// SteamBox only when invens.indexSteamBox is not 100.
		if(playerInven.EqItemIdList[5] != 100)
		{
			invens.indexSteamBox = playerInven.EqItemIdList[5];	//지정해둔 박스 인덱스 넘버를 저장한다.
		}
		// EqItemIdList[2] is the equip slot of the carried weapon, and the weapon type is the
		// index stored in that slot. For example, slot 1 holding 4 sets both iChkWeaponAttachBtn
		// and invens.indexwep to 4.
		if(playerInven.EqItemIdList[2] != 100)	//6.0.0.3
		{
			//무기 인덱스를 정해준다.
			iChkWeaponAttachBtn = playerInven.ItemSlotIndex[playerInven.EqItemIdList[2]];
			invens.indexwep = playerInven.ItemSlotIndex[playerInven.EqItemIdList[2]];
		}

		//6.0.0.3
		invens.EqUseItemID[0] = 100;		//EqItemIdList[3/4] hold the potion's Iconid: the slot is the first that holds it, as the buttons find it
		invens.EqUseItemID[1] = 100;
		// Walking from the last slot down lets lower slots overwrite higher ones, which leaves the
		// lowest matching slot. If nothing matches, the 100 set above stays.
		for(int i=UseItemCount-1;i>=0;i--)
		{
			if(playerInven.UseItemSlotIndex[i] != 0)
			{
				UseIteminfoData EqItem = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[i]-1)];
				if(EqItem.Type == 1 && EqItem.Iconid == playerInven.EqItemIdList[3])
					invens.EqUseItemID[0] = i;
				if(EqItem.Type == 2 && EqItem.Iconid == playerInven.EqItemIdList[4])
					invens.EqUseItemID[1] = i;
			}
		}
		invens.DisplayIndexWpn = invens.indexwep;
		
		//6.4.0.0 마율 버그픽스
		bBackTownClick = false;

		//Full Mode는 Banner Mode에서 Full Mode로 전환 될때 ShowAD가 먹통. 초기에 Call해서 Full Mode를 사용해야 함.
		bFullModeMopub = false;
	}
	
	/// <summary>
	/// Skips all input and request handling while the player is dead. Otherwise it presses the
	/// HP/MP buttons from touches, then services save, offer-wall, reward and character-select
	/// requests raised by the inventory, and releases the buttons when the stored touch ends.
	/// </summary>
	void Update()
	{
		int i =0;
		int Touchcount = Input.touchCount;
		
		if(HealthObj.dead)		//player death
		{
			return;
		}
		// A touch over a button only sets its flag; nothing clears the flags here except the
		// release check at the end, so a button stays pressed across frames.
		for(i=0; i<Touchcount; i++) //Multi Touch for Number Of Fingers .
		{
			Touch touch  = Input.GetTouch(i); 
			
			if(TexHp.HitTest(touch.position) ) //HealthObj . 
			{
				bHpBtn = true;
				touchBtn = touch;
				
			}
			if(TexMp.HitTest(touch.position) ) //HealthObj . 
			{
				bMpBtn = true;
				touchBtn = touch;
				
			}
		}
			// A one-shot request flag from the inventory, cleared once the save is written.
			if(invens.bGameSave) 
			{
				
				GameSave();
				invens.bGameSave = false;
			}
			
			// Opens the offer wall once, then arms the reward check for later frames.
			if(invens.bTapJoyShowChk)
			{
				TapJoy.showOffers();
				invens.bTapJoyShowChk = false;
				bTapJoyReWardCk = true;
			}
			// Credits every earned point as cash, spends and resets the points so they are not
			// credited again, and saves. For example, 50 points add 50 to CashMoney.
			if(bTapJoyReWardCk && TapJoy.GetRewardPoint() > 0)
			{
				RewardPoint = TapJoy.GetRewardPoint();
				playerInven.CashMoney = playerInven.CashMoney + RewardPoint;
				TapJoy.spendPoints(RewardPoint);
				TapJoy.ReSetPoint();
				GameSave();
				bTapJoyReWardCk = false;
			}
			
			// Time scale is restored to 1 and the game saved before loading the character-select
			// scene, so that scene starts at normal speed with current progress stored.
			if(invens.bBackCharicSelectApp)
			{
				Time.timeScale = 1.0F;
				GameSave();
				invens.bBackCharicSelectApp = false;
				Application.LoadLevel("CharicSelect");	//플레이어 케릭 선택 화면으로 돌아간다.
			}
			
		// touchBtn is a copy taken only on frames when a touch hits a button, so the release
		// happens when a finger is lifted or cancelled while over one of the buttons.
		if(touchBtn.phase == TouchPhase.Ended || touchBtn.phase == TouchPhase.Canceled)	//터치버튼이 끝날경우 
		{
			bHpBtn = false;
			bMpBtn = false;
			bInitBtn = false;
		}
	}
	
	
	/// <summary>
	/// Writes the current character's save through SaveLoadFile, using the id chosen in Start.
	/// </summary>
	public void GameSave()
	{
		SaveLoadFile.Save(SelectCharicterID);
	}
	
	/// <summary>
	/// Sets every object in DisBtnList active when flag is true and inactive otherwise.
	/// </summary>
	void DisplayActiveBtn(bool flag)
	{
		int BtnListCount = DisBtnList.Length;
		for(int i = 0; i <BtnListCount; i++)
		{
			if(flag)
			{
				DisBtnList[i].active = true;
			}
			else
			{
				DisBtnList[i].active = false;
			}
		}
	}
	
	
	/// <summary>
	/// Does nothing while dead, and hides the button list and draws nothing while EnemyArea hides
	/// the GUI. NPC dialogs and dungeon selection also suppress the HUD. Otherwise it draws either
	/// the field HUD, which covers potions, weapon model, bars, minimap, loading and map name, or
	/// the inventory view's weapon placement. The quit dialog comes last.
	/// </summary>
	void OnGUI()
	{

		if(HealthObj.dead)		//player death
		{
			return;
		}
		
		// The button list is toggled only on a change of visibility, tracked by bOldDisplayFlag,
		// instead of every GUI event.
		if(!EnemyArea.bDisplayGui)
		{
			if(bOldDisplayFlag)
			{
				DisplayActiveBtn(false);
				bOldDisplayFlag = false;
			}
			return;
		}
		
		if(!bOldDisplayFlag)
		{
			DisplayActiveBtn(true);
			bOldDisplayFlag = true;
		}
		
		// While the dungeon selection UI is open, nothing else in this method is drawn.
		if(DengeonPotal.DengenUISelect)
		{
			return;
		}
		//NPC Dialog 읽을 경우 처리
		if(ItemShop.bTalk || Quest03.bTalk || Quest04.bTalk || Quest05.bTalk || ItemShop2.bTalk || DengeonPotal.bResultWin || MoelItemShop.bTalk || MoelNpc1.bTalk || MoelNpc3.bTalk || MoelNpc4.bTalk || MoelNpc5.bTalk || FiledNpc1.bTalk || FiledNpc2.bTalk)
		{
			// Any open NPC dialog or the portal result window hides the HP/MP buttons and the
			// right joystick, tells the inventory an NPC is talking, and ends this GUI event.
			invens.bTalkNpc = true;
			
			//HpMp Button Setting
			TexHp.enabled = false;
			TexMp.enabled = false;
			TexMpPress.enabled = false;
			TexHpPress.enabled = false;
			Debug.Log("Joys_Set2=before");
			if(JoysticRight != null)
			{   
				Debug.Log("Joys_Set2");
				JoysticRight.SetActiveRecursively(false);
			}
			return;
		}
		else
		{
			// With no dialog open, the joystick is re-enabled. The inventory and start guide
			// checks below can disable it again in the same event.
			invens.bTalkNpc = false;	//대화창이 닫혀있을경우 uicheckflag 를 false
			
			//HpMp Button Setting
			
			Debug.Log("Joys_Set1=before");
			if(JoysticRight != null)
			{
				Debug.Log("Joys_Set1");
				JoysticRight.SetActiveRecursively(true);
			}
		
			// An open inventory hides the HP/MP buttons and joystick but does not return, since
			// the inventory branch below still places the weapon model.
			if(invens.ChkInvenBtn)
			{
				
				TexHp.enabled = false;
				TexMp.enabled = false;
				TexMpPress.enabled = false;
				TexHpPress.enabled = false;
				Debug.Log("Joys_Set2=before");
				if(JoysticRight != null)
				{
					Debug.Log("Joys_Set2");
					JoysticRight.SetActiveRecursively(false);
				}
				
			}
			
			//Start GUIDE
			if(startGuide.bStartGuideChk)
			{
				TexHp.enabled = false;
				TexMp.enabled = false;
				TexMpPress.enabled = false;
				TexHpPress.enabled = false;
				Debug.Log("Joys_Set2=before");
				if(JoysticRight != null)
				{
					Debug.Log("Joys_Set2");
					JoysticRight.SetActiveRecursively(false);
				}
				// Mirrors the start guide state into the inventory so it can react to the guide
				// being shown.
				invens.bStartGuideChk = true;
			}
			else
			{
				invens.bStartGuideChk = false;
			}
		}
		
		// Field HUD when the inventory is closed. The else branch re-attaches the weapon and box
		// to the inventory view's tags.
		if(!invens.ChkInvenBtn)
		{
			// Ranking dialog. It shows one message when logged in and another, which offers the
			// login menu, when not.
			if(RankConnect.bRankChk)
			{
				GUI.skin = FontSkin;
				GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),BgQuit);
				
				// After the login menu is opened, GetCurrentUser is polled each frame. Any result
				// other than "not logined." marks the login done and stops the polling.
				if(bChkLoginAccess)
				{
					HubConnect.GetCurrentUser();
					if(HubConnect.User_Hub_LoginResult.Equals("not logined."))
					{
						other.HubLogin = false;
					}
					else
					{
						other.HubLogin = true;
						bChkLoginAccess = false;
					}
				}
				
				if(other.HubLogin)
				{
					
					GUI.Label(new Rect((Screen.width/2)-127.66f,(Screen.height/2)-83.25f,289,340),invens.TalkList[32]);
					
					if(GUI.Button(new Rect((Screen.width/2)-100,(Screen.height/2),128,64),string.Empty,BtnOk))
					{	//확인		//6.0.0.2
						bRankUpdate = true;
					}
					
					if(GUI.Button(new Rect((Screen.width/2)+42,(Screen.height/2),128,64),string.Empty,BtnNo))
					{	//종료	//6.0.0.2

						RankConnect.bRankChk = false;
						bChkLoginAccess = false;
					}
					// Runs in the same GUI event as the OK press. It starts the score upload and
					// score fetch coroutines on RankConnect, then closes the dialog.
					if(bRankUpdate && other.HubLogin)
					{
						RankConnect.StartCoroutine(RankConnect.UpdateScore(HubConnect.User_UID,HubConnect.User_NICK_NAME,playerInven.RankScore,1,1,1));
						RankConnect.StartCoroutine(RankConnect.GetScore(0,0,10));
						RankConnect.bRankChk = false;
						bRankUpdate = false;
					}
				}
				else
				{
					GUI.Label(new Rect((Screen.width/2)-127.66f,(Screen.height/2)-83.25f,289,340),invens.TalkList[33]);
					
					if(GUI.Button(new Rect((Screen.width/2)-100,(Screen.height/2),128,64),string.Empty,BtnOk))
					{	//확인
						HubConnect.HubOpenMenu();
						bChkLoginAccess = true;
					}
					
					if(GUI.Button(new Rect((Screen.width/2)+42,(Screen.height/2),128,64),string.Empty,BtnNo))
					{	//종료

						RankConnect.bRankChk = false;
						bChkLoginAccess = false;
					}
				}
			}
			
			
			// 100 marks an empty potion button. Otherwise the shown count is refreshed each GUI
			// event from the slot's stack size, so it follows purchases and uses.
			if(invens.EqUseItemID[0] != 100)
			{
				invens.EqUseItemSize[0] = playerInven.UseItemSlotSize[invens.EqUseItemID[0]];
			}
			if(invens.EqUseItemID[1] != 100)
			{
				
				invens.EqUseItemSize[1] = playerInven.UseItemSlotSize[invens.EqUseItemID[1]];
			}
			
			GUI.DrawTexture(new Rect((Screen.width/2)-226.94f, (Screen.height/2)+(197.67f), 465,37),BackTexture);	//HP BAR
			// Returning to town clears the coin dungeon flag, which hides the give-up button.
			if(HealthObj.bGotoTown)
			{
				DengeonPotal.bCoinDengeon = false;
			}
			if(DengeonPotal.bCoinDengeon)		//포탈에서 코인 던젼 진입 시 그레이브 업 버튼 노출
			{
				if(!bBackTownClick)
				{
					if(Languages == 0)		//6.1.0.0 언어설정 워닝 방지 Languages index 추가
					{
						if(GUI.Button(new Rect((Screen.width/2)-210.38f,(Screen.height/2)-232.66f,64,32),string.Empty,BtnGiveup))
						{
							bBackTownClick = true;
						}
					}
					else
					{
						if(GUI.Button(new Rect((Screen.width/2)-210.38f,(Screen.height/2)-232.66f,64,32),string.Empty,BtnGiveup_En))
						{
							bBackTownClick = true;
						}
					}
				}
			}
			
			// Give-up confirmation. OK moves the player to a fixed town position, clears the coin
			// dungeon flag, and destroys the loaded coin dungeon object if it is found.
			if(bBackTownClick)
			{
				GUI.skin = FontSkin;
				GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),BgQuit);
				GUI.Label(new Rect((Screen.width/2)-40.81f,(Screen.height/2)-70.29f,289,340),invens.TalkList[23]);
				
				if(GUI.Button(new Rect((Screen.width/2)-100,(Screen.height/2),128,64),string.Empty,BtnOk))
				{	//확인
					
					PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f); //6.0.0.2 캐릭터 위치 초기화
					
					DengeonPotal.bCoinDengeon = false;
					bBackTownClick = false;
					LoadDestroyMap = GameObject.FindGameObjectWithTag("CoinDengeon");
					if(LoadDestroyMap != null)			//코인던젼 초기화
					{
						Destroy (LoadDestroyMap);
					}
				}
				
				if(GUI.Button(new Rect((Screen.width/2)+42,(Screen.height/2),128,64),string.Empty,BtnNo))
				{	//종료
					
					bBackTownClick = false;
				}
			}
			
			// The pressed and unpressed textures swap with the touch flags set in Update, and the
			// swapped textures' enabled state is what the potion checks below test.
			if(bHpBtn)
			{
				TexHp.enabled = false;
				TexHpPress.enabled = true;
			}
			else
			{
				TexHp.enabled = true;
				TexHpPress.enabled = false;
			}
			if(bMpBtn)
			{
				TexMp.enabled = false;
				TexMpPress.enabled = true;
			}
			else
			{
				TexMp.enabled = true;
				TexMpPress.enabled = false;
			}
			// EqUseItemSize[0] is the HP potion count drawn at screen centre, and [1] is the MP
			// count drawn 80.81 pixels above it.
			GUI.Label(new Rect((Screen.width/2)-311,(Screen.height/2),100,40),"X"+invens.EqUseItemSize[0]);
			GUI.Label(new Rect((Screen.width/2)-311,(Screen.height/2)-80.81f,100,40),"X"+invens.EqUseItemSize[1]);
			//======
			
			if((invens.EqUseItemSize[0] > 0) && TexHpPress.enabled && !bInitBtn)		//EqUseItemSize >0 인 값이 하나라도 있다면
			{
				// Uses one HP potion. It needs a count above zero, the pressed texture shown and
				// the latch clear, then searches for the first slot whose item is type 1 with the
				// equipped Iconid in EqItemIdList[3].
				int UseItemCount = 0;
				bool ChkHpDrug = false;
				int UseItemBugCount = playerInven.UseItemSlotIndex.GetLength(0);
				
				for(int i=0;i<UseItemBugCount;i++)
				{
					if(playerInven.UseItemSlotIndex[i] != 0)
					{
						int UseItemtype = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[i]-1)].Type;
						int EqItemPosition = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[i]-1)].Iconid;
						
						if(UseItemtype == 1 && (playerInven.EqItemIdList[3] == EqItemPosition))
						{
							UseItemCount = i;
							ChkHpDrug = true;
							break;
						}
					}
				}
				
				// At full health nothing is used, but the latch is still set, so holding the
				// button does not retry every event.
				if(HealthObj.health < HealthObj.maxHealth)
				{
					if(ChkHpDrug)
					{
						// Flage1 of the item is the amount restored.
						int UseItemFlag = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[UseItemCount]-1)].Flage1;
						// A stack above 1 loses one. The last potion empties the slot and marks
						// both the save's equip entry and the button as 100 (none).
						if(playerInven.UseItemSlotSize[UseItemCount] > 1)
						{
							playerInven.UseItemSlotSize[UseItemCount]--;
						}
						else		//다없어지면 0으로 채우고
						{
							playerInven.UseItemSlotIndex[UseItemCount] = 0;
							playerInven.UseItemSlotSize[UseItemCount] = 0;
							
							playerInven.EqItemIdList[3] = 100;	//6.0.0.3
							invens.EqUseItemID[0] = 100;		//장착아이템 표시 1칸째
							invens.EqUseItemSize[0] = 0;		//장착아이템 사이즈 표시 1칸째
						}

						if(!bInitBtn)		//조건이 없을 경우 무한 실행된다.
						{
							bInitBtn = true;
						}
						
						if (audio && HpUpSound) 
						{
							audio.clip = HpUpSound;
							audio.volume = 0.6F;
							audio.Play();
						}

						// The effect is spawned at HpPosition and destroyed after two seconds.
						GameObject BombObj = Instantiate(HpObject,HpPosition.transform.position,Quaternion.identity) as GameObject;
						Destroy(BombObj,2f);
						
						// The heal is capped at maxHealth: with max 100 and health 70, a 20-point
						// potion gives 90 (70 < 80), while a 50-point potion gives 100.
						if(HealthObj.health < HealthObj.maxHealth-UseItemFlag)	//Hp 최고치가 아닐 시
						{
							HealthObj.health = HealthObj.health + UseItemFlag;	//HP 치료
						}
						else
						{
							HealthObj.health = HealthObj.maxHealth;				//Hp 최고치로 맞춰준다.
						}
					}
				}
				else
				{
					
					if(!bInitBtn)		//PC 대응
					{
						bInitBtn = true;
					}
					ChkHpDrug = false;
				}
			}
			// MP mirrors the HP path, using item type 2, equip entry EqItemIdList[4] and button
			// index 1.
			if((invens.EqUseItemSize[1] > 0) && TexMpPress.enabled && !bInitBtn)	//EqUseItemID 갯수> 0 (장착된 아이템이 갯수가)
			{
				int UseItemCount = 0;
				bool ChkMpDrug = false;
				int UseItemBugCount = playerInven.UseItemSlotIndex.GetLength(0);
				for(int i=0;i<UseItemBugCount;i++)
				{
					if(playerInven.UseItemSlotIndex[i] != 0)
					{
						int UseItemtype = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[i]-1)].Type;
						int EqItemPosition = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[i]-1)].Iconid;
						
						if(UseItemtype == 2 && (playerInven.EqItemIdList[4] == EqItemPosition))
						{
							UseItemCount = i;
							ChkMpDrug = true;
							break;
						}
					}
				}
				
				if(HealthObj.Mana < HealthObj.maxMana)
				{
					if(ChkMpDrug)
					{
						int UseItemFlag = playerInven.UseIteminfo[(playerInven.UseItemSlotIndex[UseItemCount]-1)].Flage1;	//6.0.0.3
						if(playerInven.UseItemSlotSize[UseItemCount] > 1)
						{
							playerInven.UseItemSlotSize[UseItemCount]--;
						}
						else
						{
							playerInven.UseItemSlotIndex[UseItemCount] = 0;
							playerInven.UseItemSlotSize[UseItemCount] = 0;
							
							playerInven.EqItemIdList[4] = 100;	//6.0.0.3
							invens.EqUseItemID[1] = 100;		//장착아이템 표시 2칸째
							invens.EqUseItemSize[1] = 0;		//장착아이템 사이즈 표시 2칸째
						}
						
						if(!bInitBtn)
						{
							bInitBtn = true;
						}
						if (audio && MpUpSound) 
						{
							audio.clip = MpUpSound;
							audio.volume = 0.6F;
							audio.Play();
						}
						
						GameObject BombObj = Instantiate(MpObject,HpPosition.transform.position,Quaternion.identity) as GameObject;	//6.0.0.0 Waring Error
						Destroy(BombObj,2f);
						
						// The mana restore is capped at maxMana the same way; for example, mana 40
						// of 50 with a 20-point potion becomes 50.
						if(HealthObj.Mana < HealthObj.maxMana-UseItemFlag)
						{
							HealthObj.Mana = HealthObj.Mana + UseItemFlag;	//6.0.0.3
						}
						else
						{
							HealthObj.Mana = HealthObj.maxMana;	//6.0.0.3
						}
					}
				}
				else
				{
					
					if(!bInitBtn)		//PC 대응
					{
						bInitBtn = true;
					}
					ChkMpDrug = false;
				}
			}
			
			//무기 부착 관련
			//디폴트 Steam Gun	--> 아무 무기도 착용하지 않았을 때 디폴트로 스팀건을 오른손에 부착.
			//Menu에서 총을 눌렀을때의 Target 처리 --> 총을 선택했을때 해당 선택된 인덱스 번호의 총을 화면에 노출, 해당 페이즈에서 Enemy 인식을 처리하면 될듯...
			if(iChkWeaponAttachBtn==0)
			{
				// Type 0 puts Weapon_Type0 on the hand tag and deactivates the rest. No damage or
				// bullet values are applied for this type.
				Weapon_Type0.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type0.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type0.transform.localPosition = Vector3.zero;
				Weapon_Type0.transform.localRotation = Quaternion.identity;
				
				
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
				
			}
			if(iChkWeaponAttachBtn==1)
			{
				// Types 1 to 6 follow one pattern. Each attaches its model to the hand tag and
				// copies damage, bullet speed and bullet lifetime from WeaponItemInfo[type-1]. It
				// then sets the glow by the equipped slot's CombinLev and deactivates the other
				// six models.
				Weapon_Type1.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type1.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type1.transform.localPosition = Vector3.zero;
				Weapon_Type1.transform.localRotation = Quaternion.identity;

				//6.0.0.3
				//무기의 공격력을 저장 해둔 인벤토리에서 가져와서 대입한다.
				WeaponAutoFire = Weapon_Type1.GetComponentInChildren<AutoFire>();
				WeaponAutoFire.damagePerSecond = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].Damage;
				
				GameObject BulltGroup = WeaponAutoFire.bulletPrefab;
				
				// The component is taken from the bullet prefab that AutoFire references, so
				// bullets spawned from it afterwards use these values.
				SimpleBullet SimBulltScript = BulltGroup.GetComponent<SimpleBullet>();
				
				SimBulltScript.speed = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletSpeed;
				SimBulltScript.lifeTime = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletLifeTime;
				
				// Glow by combine level of the equipped slot EqItemIdList[2]: 0 hides it, 1 tints
				// it blue, 2 yellow and 3 red. Any other level leaves the glow as it was.
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 0)
				{
					WeaponLvEff.SetActiveRecursively(false);
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 1)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.blue);
					WeaponLvEff.transform.parent = Weapon_Type1.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 2)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.yellow);
					WeaponLvEff.transform.parent = Weapon_Type1.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 3)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.red);
					WeaponLvEff.transform.parent = Weapon_Type1.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
				
			}
			if(iChkWeaponAttachBtn==2)
			{
				// Before attaching type 2, Weapon_Type1 is unparented to the scene root; each
				// branch from 2 to 7 unparents only the model with the type number one lower.
				Weapon_Type1.transform.parent = null;	//스팀건을 The WORLD로 다시 돌아가게 해준다.
				Weapon_Type1.transform.localPosition = Vector3.zero;
				
				Weapon_Type2.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type2.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type2.transform.localPosition = Vector3.zero;
				Weapon_Type2.transform.localRotation = Quaternion.identity;
				
				WeaponAutoFire = Weapon_Type2.GetComponentInChildren<AutoFire>();
				WeaponAutoFire.damagePerSecond = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].Damage;
				
				GameObject BulltGroup = WeaponAutoFire.bulletPrefab;
				
				SimpleBullet SimBulltScript = BulltGroup.GetComponent<SimpleBullet>();
				
				SimBulltScript.speed = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletSpeed;
				SimBulltScript.lifeTime = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletLifeTime;
				
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 0)
				{
					WeaponLvEff.SetActiveRecursively(false);
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 1)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.blue);
					WeaponLvEff.transform.parent = Weapon_Type2.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 2)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.yellow);
					WeaponLvEff.transform.parent = Weapon_Type2.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 3)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.red);
					WeaponLvEff.transform.parent = Weapon_Type2.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==3)
			{
				Weapon_Type2.transform.parent = null;	//딩거건을 The WORLD로 다시 돌아가게 해준다.
				Weapon_Type2.transform.localPosition = Vector3.zero;
				
				Weapon_Type3.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type3.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type3.transform.localPosition = Vector3.zero;
				Weapon_Type3.transform.localRotation = Quaternion.identity;
				
				WeaponAutoFire = Weapon_Type3.GetComponentInChildren<AutoFire>();
				WeaponAutoFire.damagePerSecond = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].Damage;
				
				GameObject BulltGroup = WeaponAutoFire.bulletPrefab;
				
				SimpleBullet SimBulltScript = BulltGroup.GetComponent<SimpleBullet>();
				
				SimBulltScript.speed = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletSpeed;
				SimBulltScript.lifeTime = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletLifeTime;
				
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 0)
				{
					WeaponLvEff.SetActiveRecursively(false);
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 1)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.blue);
					WeaponLvEff.transform.parent = Weapon_Type3.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 2)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.yellow);
					WeaponLvEff.transform.parent = Weapon_Type3.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 3)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.red);
					WeaponLvEff.transform.parent = Weapon_Type3.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==4)
			{
				Weapon_Type3.transform.parent = null;	//기관총을 The WORLD로 다시 돌아가게 해준다.
				Weapon_Type3.transform.localPosition = Vector3.zero;
				
				Weapon_Type4.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type4.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type4.transform.localPosition = Vector3.zero;
				Weapon_Type4.transform.localRotation = Quaternion.identity;
				
				WeaponAutoFire = Weapon_Type4.GetComponentInChildren<AutoFire>();
				Debug.Log("iChkWeaponBtn-"+iChkWeaponAttachBtn);
				WeaponAutoFire.damagePerSecond = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].Damage;
				
				GameObject BulltGroup = WeaponAutoFire.bulletPrefab;
				
				SimpleBullet SimBulltScript = BulltGroup.GetComponent<SimpleBullet>();
				
				SimBulltScript.speed = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletSpeed;
				SimBulltScript.lifeTime = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletLifeTime;
				
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 0)
				{
					WeaponLvEff.SetActiveRecursively(false);
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 1)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.blue);
					WeaponLvEff.transform.parent = Weapon_Type4.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 2)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.yellow);
					WeaponLvEff.transform.parent = Weapon_Type4.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 3)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.red);
					WeaponLvEff.transform.parent = Weapon_Type4.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==5)
			{
				Weapon_Type4.transform.parent = null;	//BENELLI을 The WORLD로 다시 돌아가게 해준다.
				Weapon_Type4.transform.localPosition = Vector3.zero;
				
				Weapon_Type5.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type5.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type5.transform.localPosition = Vector3.zero;
				Weapon_Type5.transform.localRotation = Quaternion.identity;
				
				WeaponAutoFire = Weapon_Type5.GetComponentInChildren<AutoFire>();
				Debug.Log("iChkWeaponBtn-"+iChkWeaponAttachBtn);
				WeaponAutoFire.damagePerSecond = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].Damage;
				
				GameObject BulltGroup = WeaponAutoFire.bulletPrefab;
				
				SimpleBullet SimBulltScript = BulltGroup.GetComponent<SimpleBullet>();
				
				SimBulltScript.speed = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletSpeed;
				SimBulltScript.lifeTime = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletLifeTime;
				
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 0)
				{
					WeaponLvEff.SetActiveRecursively(false);
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 1)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.blue);
					WeaponLvEff.transform.parent = Weapon_Type5.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 2)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.yellow);
					WeaponLvEff.transform.parent = Weapon_Type5.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 3)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.red);
					WeaponLvEff.transform.parent = Weapon_Type5.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==6)
			{
				Weapon_Type5.transform.parent = null;	//스파이건을 The WORLD로 다시 돌아가게 해준다.
				Weapon_Type5.transform.localPosition = Vector3.zero;
				
				Weapon_Type6.SetActiveRecursively(true);
				GameObject Pos_R = GameObject.FindWithTag("M_WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type6.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type6.transform.localPosition = Vector3.zero;
				Weapon_Type6.transform.localRotation = Quaternion.identity;
				
				WeaponAutoFire = Weapon_Type6.GetComponentInChildren<AutoFire>();
				Debug.Log("iChkWeaponBtn-"+iChkWeaponAttachBtn);
				WeaponAutoFire.damagePerSecond = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].Damage;
				
				GameObject BulltGroup = WeaponAutoFire.bulletPrefab;
				
				SimpleBullet SimBulltScript = BulltGroup.GetComponent<SimpleBullet>();
				
				SimBulltScript.speed = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletSpeed;
				SimBulltScript.lifeTime = playerInven.WeaponItemInfo[(iChkWeaponAttachBtn-1)].BulletLifeTime;
				
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 0)
				{
					WeaponLvEff.SetActiveRecursively(false);
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 1)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.blue);
					WeaponLvEff.transform.parent = Weapon_Type6.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 2)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.yellow);
					WeaponLvEff.transform.parent = Weapon_Type6.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				if(playerInven.PlayerWeaponItemInfo[(playerInven.EqItemIdList[2])].CombinLev == 3)
				{
					WeaponLvEff.SetActiveRecursively(true);
					LvMeshEff.renderer.material.SetColor("_TintColor", Color.red);
					WeaponLvEff.transform.parent = Weapon_Type6.transform;
					WeaponLvEff.transform.localPosition = Vector3.zero;
					WeaponLvEff.transform.localRotation = Quaternion.identity;
				}
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
			}
			
			// Type 7 attaches no weapon: it only unparents and deactivates Weapon_Type6.
			if(iChkWeaponAttachBtn==7)
			{
				Weapon_Type6.transform.parent = null;	//레밍턴을 The WORLD로 다시 돌아가게 해준다.
				Weapon_Type6.transform.localPosition = Vector3.zero;
				Weapon_Type6.SetActiveRecursively(false);
			}
			//SteamBox
			if(invens.indexSteamBox != 100)
			{
				// With a box equipped, SteamBox follows the object tagged M_SteamBox; with 100
				// (none), it is unparented to the scene root.
				GameObject BoxPosR = GameObject.FindWithTag("M_SteamBox");
				SteamBox.transform.parent = BoxPosR.transform;
				SteamBox.transform.localPosition = Vector3.zero;
				SteamBox.transform.localRotation = Quaternion.identity;
				
			}
			else
			{
				SteamBox.transform.parent = null;
				SteamBox.transform.localPosition = Vector3.zero;
			}
			
			//player hp mp draw knoab
			
			if (Event.current.type == EventType.Repaint) //magical hp mp draw function
			{
			
				// Graphics.DrawTexture is used only in the Repaint event. The HP width is -189 *
				// ratio, so the bar extends left of its anchor while MP extends right, and a ratio
				// of 0.25 gives 47.25 pixels. The ratio also crops the source rect.
				health = HealthObj.health / HealthObj.maxHealth; //Update our HP bar
				// At zero or negative health the HP bar is skipped.
				if(health > 0)
				{
					Graphics.DrawTexture(new Rect((Screen.width/2)-7.628f,(Screen.height/2)+(212.71f),(-189* health),18), //draw texture based on out sreen size
					                     backgroundTextureHP, new Rect(76, 14, health, 1),
					                     0, 0, 0, 0);
				}
				
				magicPower = HealthObj.Mana / HealthObj.maxMana;	//update our mp bar
				Graphics.DrawTexture(new Rect((Screen.width/2)+21.06f,(Screen.height/2)+(213.39f),(189* magicPower),18),	//draw texture based on our screen size
				                     backgroundTextureMP, new Rect(76, 30, magicPower, 1),
				                     0, 0, 0, 0);
				
			}	//my spirit 정산
			
			GUI.DrawTexture(new Rect((Screen.width/2)-53.58f, (Screen.height/2)+(163.63f),117,39),TexLv);
			
			//Player Exp Bar
			float ExpRate = 0f;
			// Progress toward the next level. The bar below is 85 times this ratio wide, and the
			// level table is read at MyLevel-1.
			ExpRate = HealthObj.MyExp / infomation.PcLvinfoList[HealthObj.MyLevel-1].MaxExp;
			
			GUI.DrawTexture(new Rect((Screen.width/2)-37.5f, (Screen.height/2)+(200.7f), (85f*ExpRate),4),ExpBar);	//exp bar default =85
			
			GUI.color = Color.red;
			
			GUI.Label(new Rect((Screen.width/2)-8.98f,(Screen.height/2)+(193.93f),100,40),"EXP");
			GUI.color = Color.white;
			
			// Level digits: level 23 draws tens icon 2 and ones icon 3, and the tens icon is
			// skipped below level 10. NumberLevIcon needs an entry for every tens value reached.
			int PcLevNbr = (int)HealthObj.MyLevel / 10;
			if(PcLevNbr > 0)
			{
				GUI.DrawTexture(new Rect((Screen.width/2)+4.74f,(Screen.height/2)+174.14f,20,25), invens.NumberLevIcon[PcLevNbr]);
			}
			
			PcLevNbr = (int)HealthObj.MyLevel %10;
			GUI.DrawTexture(new Rect((Screen.width/2)+19.58f,(Screen.height/2)+174.14f,20,25), invens.NumberLevIcon[PcLevNbr]);
			
			if(isResult)
			{
				restartBtn.active = true;
				restartBack.active = true;	
			}
			else
			{
				restartBtn.active = false;
				restartBack.active = false;
			}
			
			//================
			//Draw mini Map
			if(!bMiniMapView && !startGuide.bStartGuideChk)
			{
				// The minimap and shop buttons are drawn only while the map is closed and the
				// start guide is not showing.
				if(GUI.Button(new Rect((Screen.width/2)+309,(Screen.height/2)-150,64,64),string.Empty,BtnminiMap))
				{
					if(!bMiniMapView)
					{
						bMiniMapView = true;
					}
					else
					{
						bMiniMapView = false;
						invens.bMiniMapView = false;
					}
				}
				
				// Only raises the inventory's cash shop flag; the shop itself is opened elsewhere.
				if(GUI.Button(new Rect((Screen.width/2)+366.8f,(Screen.height/2)-94.5f,32,128),string.Empty, BtnShopGo))		//미니맵 하단 버튼(Goto Cash Shop) 
				{
					invens.bCashShop = true;
				}
			}
			if(bMiniMapView)
			{
				invens.bMiniMapView = true;
				if(Languages == 0)
				{
					GUI.DrawTexture(new Rect(-142.4f,0,950,480),TexminiMap);
				}
				else
				{
					GUI.DrawTexture(new Rect(-142.4f,0,950,480),TexminiMap_En);
				}
				// The marker is placed from screen centre by the current zone's offset in
				// CurminiMapPos.
				int ZoneValue = playerInven.CurPlayerZonePos;
				GUI.DrawTexture(new Rect((Screen.width/2)+(CurminiMapPos[ZoneValue].x),(Screen.height/2)+(CurminiMapPos[ZoneValue].y),128,128),TexCurminiMapPos);
				
				if(GUI.Button(new Rect((Screen.width/2)+312.25f,(Screen.height/2)-223.67f,64,64),string.Empty,BtnClose))
				{
					bMiniMapView = false;
					invens.bMiniMapView = false;
				}
			}
			//============
			//Dengoen Loading
			
			
			if(HealthObj.bGotoTown)
			{
				// Returning to town starts a new 1.5-second loading screen and consumes the
				// request flag.
				bDengoenMoving = true;
				StartLoadingTime = Time.time;
				LoadingTimeRate = 1.5f;
				HealthObj.bGotoTown = false;
			}
			// Loading has three outcomes. A cleared stage waits on a continue screen, and skips
			// the wait when ads are removed. Otherwise the loading image shows until the timer
			// passes, and then loading ends and the map name is queued.
			if(bDengoenMoving)
			{
				invens.bDengoenMovingUI = true;
				float timer = StartLoadingTime + LoadingTimeRate;
				
				if(RndValue == 0)
				{
					// Chosen once per loading screen and set back to 0 at its end, so each loading
					// screen can show a different picture.
					RndValue = (int)Random.Range(1,3);
				}
				
				if(HealthObj.bStageClear)
				{
					//Mapm Imp Add Function 0819
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),EmptBackGrd);
					if(!other.bRemovead)
					{
						// Full Mode는 Banner Mode에서 Full Mode로 전환 될때 ShowAD가 먹통. 초기에 Call해서 Full Mode를 사용해야 함.
						if (bFullModeMopub == false)
						{
							// bFullModeMopub makes the full-screen ad show once per stage-clear
							// screen rather than on every GUI event.
							cashShop.Mopub.FullmopubShow();
							bFullModeMopub = true;
						}
						
						if(GUI.Button(new Rect((Screen.width/2)+261,(Screen.height/2)+170,128,64),string.Empty,BtnConture))
						{
							cashShop.Mopub.HideADFull();
							bFullModeMopub = false;
							HealthObj.bStageClear = false;
							// Continuing restarts the timer, so the loading image follows the
							// clear screen for LoadingTimeRate seconds. Town 1 becomes zone 0 and
							// destroys the Morina dungeon data, and any other value becomes 4 and
							// destroys the Moel dungeon data.
							StartLoadingTime = Time.time;
							if(playerInven.CurStartTownPos == 1)
							{
								playerInven.CurStartTownPos = 0;
								HealthObj.CurPosition = 0;
								LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
								if(LoadDestroyMap != null)
								{
									Destroy(LoadDestroyMap);
								}
							}
							else
							{
								playerInven.CurStartTownPos = 4;
								HealthObj.CurPosition = 4;
								LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
								if(LoadDestroyMap != null)
								{
									Destroy(LoadDestroyMap);
								}
							}
						}
					}
					else
					{
						// Full Mode는 Banner Mode에서 Full Mode로 전환 될때 ShowAD가 먹통. 초기에 Call해서 Full Mode를 사용해야 함.
						cashShop.Mopub.HideADFull();
						// With ads removed, the same return happens at once without the continue
						// button.
						bFullModeMopub = false;
						HealthObj.bStageClear = false;
						StartLoadingTime = Time.time;
						if(playerInven.CurStartTownPos == 1)
						{
							playerInven.CurStartTownPos = 0;
							HealthObj.CurPosition = 0;
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if(LoadDestroyMap != null)
							{
								Destroy(LoadDestroyMap);
							}
						}
						else
						{
							playerInven.CurStartTownPos = 4;
							HealthObj.CurPosition = 4;
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if(LoadDestroyMap != null)
							{
								Destroy(LoadDestroyMap);
							}
						}
					}
				}
				else if (timer > Time.time)
				{
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),LoadingBg);
					
					if(Languages == 0)
					{
						GUI.DrawTexture(new Rect((Screen.width/2)-216,(Screen.height/2)-252.14f,512,512),LoadingImg[RndValue]);
					}
					else
					{
						GUI.DrawTexture(new Rect((Screen.width/2)-216,(Screen.height/2)-252.14f,512,512),LoadingImgEn[RndValue]);
					}
					
				}
				else
				{
					// Loading ends: the map name is shown for the next two seconds at full
					// opacity, and the picture choice is cleared.
					StartLoadingTime = 0;
					bDengoenMoving = false;
					bDisplayMapName = true;
					DisplayNameTime = 2 + Time.time;
					alpha = 1;
					RndValue = 0;
				}
			}
			
			//지역 이름을 2초간 보여준다.
			if(!bDengoenMoving && DisplayNameTime > Time.time && bDisplayMapName)
			{
				// With fadeDir -1, fadeSpeed 0.1 and a 0.02 s frame, alpha drops by 0.002 per
				// event, reaching about 0.8 after the two seconds.
				alpha += fadeDir * fadeSpeed * Time.deltaTime;
				alpha = Mathf.Clamp01(alpha);
				alphaColor.a = alpha;
				GUI.color = alphaColor;

				invens.bDengoenMovingUI = false;
				if(Languages == 0)
				{
					GUI.DrawTexture(new Rect((Screen.width/2)-122.87f,(Screen.height/2)-92.85f,256,128),MapNameListImg[playerInven.CurPlayerZonePos]);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width/2)-122.87f,(Screen.height/2)-92.85f,256,128),MapNameListImg_En[playerInven.CurPlayerZonePos]);
				}
			}
			else
			{
				// Once the two seconds lapse, or while loading, the banner state is cleared and
				// the tint made fully transparent.
				DisplayNameTime = 0;
				bDisplayMapName = false;
				alphaColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			}
			
		}
		else
		{
			//Main scene으로 돌아오면 무기가 착용되어 있는 인덱스를 다시 불러온다.
			iChkWeaponAttachBtn = invens.indexwep;
			// The inventory view attaches to the WeaponPos_R tag instead of M_WeaponPos_R. Each
			// branch first unparents the previously attached model held in CurWeapon_Type, then
			// records the new one.
			if(iChkWeaponAttachBtn==0)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type0.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type0.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type0.transform.localPosition = Vector3.zero;
				Weapon_Type0.transform.localRotation = Quaternion.identity;
				
				CurWeapon_Type = Weapon_Type0;
				
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
				
			}
			if(iChkWeaponAttachBtn==1)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type1.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type1.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type1.transform.localPosition = Vector3.zero;
				Weapon_Type1.transform.localRotation = Quaternion.identity;
				
				CurWeapon_Type = Weapon_Type1;
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
				
			}
			if(iChkWeaponAttachBtn==2)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type2.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type2.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type2.transform.localPosition = Vector3.zero;
				Weapon_Type2.transform.localRotation = Quaternion.identity;
				
				CurWeapon_Type = Weapon_Type2;
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==3)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type3.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type3.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type3.transform.localPosition = Vector3.zero;
				Weapon_Type3.transform.localRotation = Quaternion.identity;
				
				CurWeapon_Type = Weapon_Type3;
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==4)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type4.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type4.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type4.transform.localPosition = Vector3.zero;
				Weapon_Type4.transform.localRotation = Quaternion.identity;
				
				CurWeapon_Type = Weapon_Type4;
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==5)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type5.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type5.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type5.transform.localPosition = Vector3.zero;
				Weapon_Type5.transform.localRotation = Quaternion.identity;
				
				
				CurWeapon_Type = Weapon_Type5;
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type6.SetActiveRecursively(false);
			}
			if(iChkWeaponAttachBtn==6)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				}
				Weapon_Type6.SetActiveRecursively(true);
				
				GameObject Pos_R = GameObject.FindWithTag("WeaponPos_R");		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				Weapon_Type6.transform.parent = Pos_R.transform;		//그 월드의 자식으로 넣습니다.
				Weapon_Type6.transform.localPosition = Vector3.zero;
				Weapon_Type6.transform.localRotation = Quaternion.identity;
				
				
				CurWeapon_Type = Weapon_Type6;
				
				Weapon_Type0.SetActiveRecursively(false);
				Weapon_Type1.SetActiveRecursively(false);
				Weapon_Type2.SetActiveRecursively(false);
				Weapon_Type3.SetActiveRecursively(false);
				Weapon_Type4.SetActiveRecursively(false);
				Weapon_Type5.SetActiveRecursively(false);
			}
			// Type 7 deactivates models 0 to 5 only when some model had been attached in this
			// view.
			if(iChkWeaponAttachBtn==7)
			{
				if(CurWeapon_Type != null)
				{
					CurWeapon_Type.transform.parent = null;	//무기를 Main scene 으로 다시 돌아가게 해준다.
					CurWeapon_Type.transform.localPosition = Vector3.zero;
				
					Weapon_Type0.SetActiveRecursively(false);
					Weapon_Type1.SetActiveRecursively(false);
					Weapon_Type2.SetActiveRecursively(false);
					Weapon_Type3.SetActiveRecursively(false);
					Weapon_Type4.SetActiveRecursively(false);
					Weapon_Type5.SetActiveRecursively(false);
				}
			}
			//SteamBox
			if(invens.indexSteamBox != 100)
			{
				// In the inventory view, the box follows the object tagged SteamBox instead of
				// M_SteamBox.
				GameObject BoxPosR = GameObject.FindWithTag("SteamBox");
				SteamBox.transform.parent = BoxPosR.transform;		//캐릭의 가 있는 해당 월드 Tag 를 찾아 옵니다.
				SteamBox.transform.localPosition = Vector3.zero;
				SteamBox.transform.localRotation = Quaternion.identity;
				
			}
			else
			{
				SteamBox.transform.parent = null;
				SteamBox.transform.localPosition = Vector3.zero;
			}
		}	//대화창 닫기
		
		// The inventory's quit state takes precedence, cancelling this dialog.
		if(invens.bChkQuit)
		{
			bQuit = false;
		}
		if(bQuit && !invens.bChkQuit)
		{
			GUI.skin = FontSkin;
			GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),BgQuit);
			GUI.Label(new Rect((Screen.width/2)-40.81f,(Screen.height/2)-70.29f,289,340),invens.TalkList[17]);
			
			// Confirming closes the hub menu, saves the character and calls DestroyNotice before
			// quitting, so progress is written first.
			if(GUI.Button(new Rect((Screen.width/2)-100,(Screen.height/2),128,64),string.Empty,BtnOk))
			{	//확인		//6.0.0.2
				HubConnect.OnDestroyMenu();
				SaveLoadFile.Save(SelectCharicterID);
				InApp.DestroyNotice();
				Application.Quit();
			}
			
			if(GUI.Button(new Rect((Screen.width/2)+42,(Screen.height/2),128,64),string.Empty,BtnNo))
			{	//종료
				bQuit = false;
			}
		}
		
	} //UI Setting

	/// <summary>
	/// Escape, which is the back key on Android, only raises bQuit; the quit dialog in OnGUI
	/// handles the rest.
	/// </summary>
	void FixedUpdate()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			bQuit = true;
		}
	}
}//end of class ProgressBar
