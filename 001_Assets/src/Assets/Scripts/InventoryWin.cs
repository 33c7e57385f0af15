/*
 * Holds the state of a menu and inventory window: GUI styles, textures, selection flags and
 * counters, plus a few methods that apply equipment to the player. Awake creates the data holders,
 * resets the unequip and shop flags and marks both used-item slots with 100, the value the equip
 * checks below treat as nothing equipped. UpperTexChg and LowerTexChg swap the main texture on the
 * worn mesh and its optional preview. AbilityUpdate and AbilitySubdate add or remove one crystal's
 * bonuses on HealthObj. AlliryUpper walks the equipped-item list, adds outfit bonuses and calls
 * the texture swaps.
 */
using UnityEngine;

[System.Serializable]
public partial class InventoryWin : MonoBehaviour {

	public Texture BackReLifeTex= null;

	public GUIStyle MenuCharic = null;
	public GUIStyle MenuCollection = null;
	public GUIStyle MenuItems = null;
	public GUIStyle MenuQuest = null;
	public GUIStyle MenuSkill = null;

	public GUIStyle BackBtn = null;
	public GUIStyle BackInvenBtn = null;

	public Texture BackInfo = null;
	public Texture BackCharic = null;
	public Texture BackMoney = null;
	public int Countsa = 0;

	public Texture ItemSelectBigSlot= null;	
	public float TexPosX = 20;
	public float TexPosY = 20;
		
	/// <summary>
	/// Private scroll offset; unlike scrollPosition it is not serialized by the inspector.
	/// </summary>
	float WindowsScroll;
	
	public int SelectMenu;
	public bool ChkInvenBtn;

	public bool bMiniMapView = false;

	/// <summary>
	/// Defaults to 15 but, being public and serialized, the inspector value wins.
	/// </summary>
	public int Invensize = 15;

	public playerInventoryList PlayerInven;
	public int[] ItemSlotIndex;

	public Texture[] ItemInvenIconSlot = null;
	public Texture[] ItemInvenIconShotSlot = null;
	public Texture[] ItemInvenJacketIconSlot = null;
	public Texture[] ItemInvenLowerIconSlot = null;
	public Texture[] ItemInvenUseItemIconSlot = null;

	public Texture[] ItemInvenCashItemIconSlot = null;
	public Texture[] ItemInvenCashMoneyItemIconSlot = null;

	public Texture[] NumberIcon = null;
	public Texture[] NumberLevIcon = null;
	public Texture[] EtcNumberIcon = null;
	public Health HealthObj = null;
	
	public infomation_pc infomation ;

	private int ItemSlotSelectX;
	private int ItemSlotSelectY;
	private int ItemSlotSelectIndex;


	public Vector2 scrollPosition=Vector2.zero;    // 스크롤바의 좌표
	private int ItemSelectIndex;

	public Texture BgQuestRight = null;
	public Texture BgQuestLeft = null;
	
	
	public GUIStyle BtnProgress = null;
	public GUIStyle BtnComplete = null;

	
	public Texture QuestBox = null;
	
	public Texture BgSkillinfo = null;
	
	public Texture BgTreeRight = null;
    public GUIStyle BtnLearn = null;
	public Texture BgTreeSlotArrow = null;
	public GUIStyle SkillSlotBtn = null;
	public Texture SkillSlotEq = null;
    public GUIStyle SkillEquipBtn = null;
	public int SkillSlotSelectIndex;
	
	public Vector2 SkillSelectVector = Vector2.zero;
	public SkillAttack SkillInfo = null;

	public Texture[] SkilIconTx= null;	
	public Texture[] SkilNoIconTx= null;	
	
	public bool bSkillLearn=false;
	public bool bSkillEq=false;

	public bool bUnEquip=false;
	
	public Vector2[] SaveSkillEqPosArray;
	public int[] SaveSkillEqIndexArray;
	public int SkillEqCount;
	public int SkillEqCountMax;
	public int FindSkillIndex;

	public bool bSkillSlotClick = false;
	public bool bUnFindEquip = false;
	
	public bool bSkillNoOpen = true;
	public Texture CollectionBg= null;
	int WindowsScrollX;
	int CrySlotSelectLevel;	
	
	
	public Texture EquipBg = null;
	
	bool bSellFlag;
	bool bEQUIPFlag;
	
	public GUIStyle BtnYes = null;
	public GUIStyle BtnNo = null;
	public GUIStyle BtnCancle = null; 
	
	public PcinfoData Data1;
	public WeaponinfoData SelectWeaponinfo;
	public ItemJacketinfoData SelectJacketinfo;
	
	public GameObject CameraTYPE2 = null;
	public GameObject OrgCamera = null;
	
	public GameObject Weapon_Type1 = null;
	public GameObject Weapon_Type2 = null;
	public GameObject Weapon_Type3 = null;
	public GameObject Weapon_Type4 = null;
	public GameObject Weapon_Type5 = null;
	public GameObject Weapon_Type6 = null;

    public int indexSteamBox;
	
	public int indexwep;

	private int iSelectItemType = 1;


	public Texture ExpBar = null;

public AudioClip BtnSound = null;

	/// <summary>
	/// Runs once, before any Start, so the three data objects exist before other code reads them.
	/// Because the fields below are overwritten here, values set in the inspector for them are
	/// discarded at load.
	/// </summary>
	public virtual void Awake()
	{
		Data1 = new PcinfoData();	
		SelectWeaponinfo= new WeaponinfoData();
		SelectJacketinfo= new ItemJacketinfoData();		

		// 100 is the same value AlliryUpper compares against to skip an empty equip slot, so the
		// steam box starts out unselected.
		indexSteamBox = 100;
		
		bSkillLearn = false;
		bSkillEq = false;
		// Sell count starts at 1, so a sell popup opened at once never offers zero items.
		iSellItemCount = 1;
		bGameSave = false;

		bWpnItemUnEquip = false;
		bUpperItemUnEquip = false;
		bUpperSteamItemUnEquip = false;
		bLowerItemUnEquip = false;
		bUseItemUnEquip1 = false;
		bUseItemUnEquip2 = false;

		// EqUseItemID is a serialized array sized in the inspector; it must hold at least two
		// entries, or these writes throw IndexOutOfRangeException and the rest of Awake is
		// skipped.
		EqUseItemID[0] = 100;
		EqUseItemID[1] = 100;

		bCashShop = false;
	}


	/// <summary>
	/// Both checks use Unity's object-to-bool test, so a missing AudioSource or clip silently does
	/// nothing. Reassigning the clip and calling Play restarts the source from the start, cutting
	/// off any sound already playing on it.
	/// </summary>
	public virtual void BtnSoundCall()
	{
			if(audio &&BtnSound)
			{		
				audio.clip = BtnSound;
				audio.volume = 0.6f;
				audio.Play();
			}
	}
	
	public bool bBtnComplete;
	public bool bBtnProgress;
	
	public bool bInitBtnChk = false;
	public bool bQuestInitBtnChk = false;
	public bool bInitCompleteBtnChk = false;

	public int DisplayIndexWpn;
	
	
	//itemlist
	public GUIStyle BtnUperItem =null;
	public GUIStyle 	BtnWeapon = null;
	public GUIStyle BtnUseItem = null;
	public GUIStyle BtnCashItem = null;
	
	public GUIStyle BtnLeft = null;
	public GUIStyle BtnRight = null;
	
	public Texture RightUpinfoBg = null;


	public GUIStyle BtnOK = null;
	
	public GUIStyle BtnUpdate = null;
	
	
	public Texture NoUpdate = null;
	

	public GUIStyle[] WeaponInvenIconSlot = null;
	public GUIStyle[] UseItemInvenIconSlot = null;
	public GUIStyle[] JacketInvenIconSlot = null;
	public GUIStyle[] CashItemInvenIconSlot = null;
	public GUIStyle[] CashMoneyItemInvenIconSlot = null;

	public GUIStyle[] WeaponInvenIconSlotEn = null;
	public GUIStyle[] UseItemInvenIconSlotEn = null;
	public GUIStyle[] JacketInvenIconSlotEn = null;
	public GUIStyle[] CashMoneyItemInvenIconSlotEn = null;

	
	public bool bSelectUperSlot;
	public bool bSelectWeaponSlot;
	public bool bSelectUseItemSlot;
	public bool bSelectCashItemSlot;
	
	public int PageNumber = 1;
	public Texture CharacterItemSlotBg= null;
	
	public int TotalCount;
	public int ItemIndex;
	public int MaxNumber = 4;
	
	public bool bItemSlotSelect;
	public bool bItemSlotEQ;
	
	
	public GUIStyle BtnEQUIP = null;
	public GUIStyle BtnDel = null;
	public GUIStyle BtnWndClose = null;
	
	public bool bDelItemPopup = false;
	
	public GUIStyle BtnSell =null;
	public GUIStyle BtnSellNo =null;
	
	
	//sell popup
	public Texture PopupSelectItemSlot = null;
	public Texture PopupSelectItemMoney = null;
	public Texture PopupItemMoneyBar=null;
	
	public GUIStyle CountLeft = null;
	public GUIStyle CountRight = null;

	public bool bTalkNpc = false;

	public bool bCombinFlag=false; //통합
	public int CombinItemCount; //통합할 아이템 갯수
	public int CombinWpnItemCount;
	public int CombinUseItemCount;


	public int[] CombinItemSlotIndx;
	public int[] CombinItemSlotCombinLv;
	public int[] CombinSelectInvenIndx; //선택된 장비아이템의 index
	
	public bool bUnEquipCombin;
    public bool bUnEquipCrystalCombin;
    public int UnEquipCombinInx;
	public bool bItemCombinSlotSelect; // 선택을 했는가?
	public bool bCombinCrystal; // 선택 결정
	public int WpnCombinSlotSelectID;
	
	
	public bool bPopupWnd;
	
	public bool bItemUpdateProcess; // 진행상태
	
	public Texture BgUpdateProcessBar = null;
	public Texture UpdateProcessBar = null;
	public float ProgressRate = 1;
	public Texture TexSuccess = null;
	public Texture TexFailed = null;
	
	public int LvUpItemIdx;//선택한 인벤타입의 배열을 알려준다. 
	public int CombinType;
	
	
	public float UIplayTime;
	
	public bool bNoCombinSlotEq;
	
	
	public bool CurUiEnableFlag;
	public bool bNoCombinSlotEqNeedCnt;
	public bool bEmtSlot; //합성되어 사라질때만 해당	
	public Texture[] TexItemCombinLev = null;
	public Texture[] TexSmItemCombinLev = null;
	private bool UpdateResult = false;
	
	
	public  Texture[] ClickMainMenuIcon;
	public  Texture[] ClickItemMenuIcon;
	
	
	public GUIStyle BtnInvenOK = null;
	
	
	public int testid;
	
	public GameObject LvUpEffect = null;
	public GameObject Player = null;
	
	
	public float[] CombinSccRate;
	public float[] CrystalCombinSccRate;
	public bool bNomoney;
	
	public Texture[] UpperTextureList;
	public GameObject UpperMesh = null;
	public GameObject UpperMeshPreview = null; //Ui용 프리뷰의 Mesh

	

	public Texture[] LowerTextureList;
	public GameObject LowerMesh= null;
	public GameObject LowerMeshPreview = null; //Ui용 프리뷰의 Mesh

	
	/// <summary>
	/// The index goes into UpperTextureList unchecked, so it must lie between 0 and the array
	/// length minus one. UpperMesh must have a renderer; the preview mesh is optional. Reading
	/// renderer.material gives that renderer its own material instance, so other objects sharing
	/// the material keep their texture.
	/// </summary>
	public virtual void UpperTexChg(int index) 
	{
		Texture TempTx = null;  
		TempTx= UpperTextureList[index];
		
		
		UpperMesh.renderer.material.SetTexture("_MainTex", TempTx); 
		if(UpperMeshPreview!=null) UpperMeshPreview.renderer.material.SetTexture("_MainTex", TempTx); 
	}
	
	/// <summary>
	/// Mirrors UpperTexChg for the lower body: same bounds rule on LowerTextureList, required
	/// LowerMesh, optional preview.
	/// </summary>
	public virtual void LowerTexChg(int index) 
	{
		Texture TempTx = null;  
		TempTx= LowerTextureList[index];
		
		
		LowerMesh.renderer.material.SetTexture("_MainTex", TempTx); 
		
		if(LowerMeshPreview!=null) LowerMeshPreview.renderer.material.SetTexture("_MainTex", TempTx); 
	}
	
	
	public virtual void WeaponChg(int index) 
	{
	}
	
	public float AddReLoad;
	public float AddSpeed;
	public float AddDamage;
	
	public int 	 UseMoney;
	public int CombinItemLev;
	
	public bool bUseItemCombinFind = false;
	public GUISkin FontSkin = null;
	
	
	public string[] TalkList;
	
	
	public int CrystalSlotUpRate;
	public int CurCrystalSlotIdx;
	
	public Texture TexCp = null;
	public Texture TexGold = null;
	public int iSellItemCount = 1;
	
	
	public int Languages;
	

	public Texture BackCashBox =null;
	

	public bool binitProgressQuest = false;


	public bool bGameSave = false;

	public bool bWpnItemUnEquip = false;
	public bool bUpperItemUnEquip = false;
	public bool bUpperSteamItemUnEquip = false;
	public bool bLowerItemUnEquip = false;
	public bool bUseItemUnEquip1 = false;
	public bool bUseItemUnEquip2 = false;
	
	public Texture TexEquipSelect = null;


	/// <summary>
	/// Raises current and maximum together, so the player keeps the same missing amount. For
	/// example, health 70 of 100 with HealthUp 30 becomes 100 of 130. CrystalSlotUpRate and
	/// CrystalDropRate are assigned, not added, so only the last applied crystal's values hold.
	/// </summary>
	public virtual void AbilityUpdate(int index) 
	{


		Debug.Log("AbilityUpdate"+index);
		HealthObj.health += PlayerInven.Crystalinfo[index].HealthUp;
		HealthObj.maxHealth += PlayerInven.Crystalinfo[index].HealthUp;
		HealthObj.Mana += PlayerInven.Crystalinfo[index].ManaUp;
		HealthObj.maxMana += PlayerInven.Crystalinfo[index].ManaUp;
		HealthObj.DropItemRate += PlayerInven.Crystalinfo[index].DropItemRateUp;
		
		
		CrystalSlotUpRate = PlayerInven.Crystalinfo[index].CombinRateUp;
		HealthObj.CrystalDropRate = PlayerInven.Crystalinfo[index].RareDropRateUp;
	}
	

	/// <summary>
	/// Used-item IDs for the two quick slots; Awake sets both to the empty marker 100.
	/// </summary>
	public int[] EqUseItemID;
	public int[] EqUseItemSize;


	/// <summary>
	/// Undoes AbilityUpdate and must be given the same index so the sums cancel: 100 of 130 with
	/// HealthUp 30 goes back to 70 of 100. The two rates are zeroed rather than restored, which
	/// also clears any drop rate AlliryUpper set.
	/// </summary>
	public virtual void AbilitySubdate(int index) 
	{
		
		Debug.Log("AbilitySubdate"+index);
		
		
		HealthObj.health -= PlayerInven.Crystalinfo[index].HealthUp;
		HealthObj.maxHealth -= PlayerInven.Crystalinfo[index].HealthUp;
		HealthObj.Mana -= PlayerInven.Crystalinfo[index].ManaUp;
		HealthObj.maxMana -= PlayerInven.Crystalinfo[index].ManaUp;
		HealthObj.DropItemRate -= PlayerInven.Crystalinfo[index].DropItemRateUp;
		
		
		CrystalSlotUpRate = 0 ;
		HealthObj.CrystalDropRate = 0;
	}
	
	
	public bool bDengoenMovingUI;
	public bool bDengenUISelectMorina;
	public bool bDengenUISelectMoel;
	public bool bBackCharicSelectApp;
	
	
	public GUIStyle BtnTapJoyBtn = null;
	
	public bool bTapJoyShowChk;
	public bool bTapJoyNoShowChk;
	public bool bStartGuideChk;
	
	public GUIStyle BackCharicterSelect = null;
	
	public GUIStyle BtnCashItemShop = null;

	public bool bCashShop = false;


	/// <summary>
	/// Adds to the maximums only, never to current health or mana, and every step is additive.
	/// Calling it twice for the same gear doubles the bonuses, so it must run once per equip state,
	/// matched by whatever removes them.
	/// </summary>
	public virtual void AlliryUpper()
	{
		float invenindex;
		
		// Entries of 100 mean an empty slot. Slots 5, 0 and 1 are looked up through
		// JacketSlotIndex and used as indexes into SteamTongItem1.
		if(PlayerInven.EqItemIdList[5] != 100 )
		{
			invenindex = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[5]];
			// The slot index is treated as one-based and shifted down, but 0 is left alone. So a
			// stored 3 reads SteamTongItem1[2], while both 0 and 1 read element 0.
			if(invenindex !=0) 	invenindex = invenindex -1 ;
			
			HealthObj.maxHealth += PlayerInven.SteamTongItem1[((int)invenindex)].AddHp;
			HealthObj.maxMana += PlayerInven.SteamTongItem1[((int)invenindex)].AddMp;
			// This stores the raw, unshifted slot index, unlike the array lookups above.
			indexSteamBox = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[5]];
		}

		if(PlayerInven.EqItemIdList[0] != 100 )
		{
			invenindex = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[0]];
			if(invenindex !=0) 	invenindex = invenindex -1 ;
			
			HealthObj.maxHealth += PlayerInven.SteamTongItem1[((int)invenindex)].AddHp;
			HealthObj.maxMana += PlayerInven.SteamTongItem1[((int)invenindex)].AddMp;
			
			int temptexchg_player = PlayerInven.SteamTongItem1[ ((int)invenindex) ].ChgTexID;


				
			// Slot 0's item chooses the upper-body texture through ChgTexID, so ChgTexID must be a
			// valid UpperTextureList index.
			UpperTexChg(temptexchg_player);
		}

		if(PlayerInven.EqItemIdList[1] != 100 )
		{
			invenindex = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[1]];
			
			if(invenindex !=0) 	invenindex = invenindex -1 ;
			
			HealthObj.maxHealth += PlayerInven.SteamTongItem1[((int)invenindex)].AddHp;
			HealthObj.maxMana += PlayerInven.SteamTongItem1[((int)invenindex)].AddMp;
			
			int temptexchg_low = PlayerInven.SteamTongItem1[ ((int)invenindex) ].ChgTexID;
			
			// Slot 1 swaps the lower-body texture in the same way, bound by LowerTextureList's
			// length.
			LowerTexChg(temptexchg_low);
		}
					
		if(PlayerInven.EqItemIdList[2] != 100)
		{
			
			// Slots 2 and 3 each add a flat 20 to the drop rate, so equipping both adds 40.
			HealthObj.DropItemRate += 20;
		}
		
		if(PlayerInven.EqItemIdList[3] != 100)
		{
			HealthObj.DropItemRate += 20;
			// This is an assignment, so it overwrites any crystal drop rate set earlier by
			// AbilityUpdate rather than adding to it.
			HealthObj.CrystalDropRate = 50;
		}
	}
	
	public bool ChkTalk;

	public bool bChkQuit;

	public bool QuestCompensationNoDisplay;

}
