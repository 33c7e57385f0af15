/*
 * Runs an NPC shop. When the player enters the trigger, or when the Health component raises its
 * shop flag, it shows a talk window and then a shop screen drawn with immediate-mode GUI every
 * frame. Tab buttons pick one of four catalog arrays, shown as a paged 14-by-2 slot grid; clicking
 * a slot opens a detail popup, Buy checks gold or CP against the price, and a confirm popup writes
 * the item into the player inventory and deducts the money. Cash packs go through the in-app
 * script instead: OnGUI sends the request, Update polls for success, and OnGUI then credits CP or
 * gold. Boolean fields carry state between the trigger callbacks, Update, FixedUpdate and OnGUI,
 * and camera components are switched on and off as the screens change.
 */
using UnityEngine;
using System.Xml; /*XML*/
using System.IO; /*Stream Read*/
using System.Text; /*Encoding*/
using System.Xml.Serialization; /*XMLSerializer*/


/// <summary>
/// MonoBehaviour on the NPC. It needs a trigger collider for the Player callbacks. Its inspector
/// references (the cameras, playerinven, Invens, XmlTalk and playerHealth) are read every frame
/// while talking or in Update, so all of them must be assigned.
/// </summary>
public class Talk_so2 : MonoBehaviour {
	
	private bool Chktests; //사용자가 레이(광선)에 충돌했는지 검사

	public Texture BackTextureTalk;	//대화 배경
	public Texture BackSteamTalkFace;	//스팀 대사 배경
	public GameObject CameraTYPE_NPC;	//특수 카메라1(NPC화면)
	public GameObject OrgCamera;		//처음 실행되는 카메라
	public GameObject CameraTYPE2;		//특수 카메라2(정면갠샷)
	public float TexPosX;						//스팀성격용 대사창 위치1 (Screen.width / 2 /-  TexPosX * 2)
	public float TexPosY;						//스팀성격용 대사창 위치2 ( (Screen.height / 2 - 10) / TexPosY)
	public GUIStyle OkBtn;					//대화창 확인버튼
	public AudioClip BtnSound;			//버튼 클릭 사운드
	public GameObject ItemMark;			//아이템을 주는 NPC 머리위의 느낌표 표시를 표시
	public GameObject ItemMarkPosition; //느낌표 표시 위치
	/// <summary>
	/// Instance of ItemMark placed at ItemMarkPosition. FixedUpdate spawns it whenever this field
	/// is null, so if it is destroyed elsewhere a new one appears on the next physics step.
	/// </summary>
	private GameObject CreateItem;

	private bool bShopOpn; //장비상점열림

	public int[] SellItemList;//판매하는 아이템리스트
	
	/// <summary>
	/// Column and row of the last clicked grid cell. The highlight frame is drawn at x = X * 175 +
	/// WindowsScrollX and y = Y * 125 + 20 inside the grid group.
	/// </summary>
	private int ItemSlotSelectX;//선택된 아이템 슬롯 X
	private int ItemSlotSelectY;//선택된 아이템 슬롯 Y
	private int ItemSlotSelectIndex;	//선택된 슬롯 번호

	private Vector2 scrollPosition; //스크롤 포지션
	private int ItemSelectIndex;//선택된 아이템번호
	private float WindowsScroll;//스크롤 바

	/*****View Items********/
	public Texture ItemSlot;					//아이템 기본슬롯
	public Texture[] SellItemIcon;		//판매할 아이템아이콘
	public Texture ItemSelectSlot;		//아이템이 선택되면 나타낼 슬롯모양 (반짝이는 슬롯)
	public Texture SellMessagePopup;  //아이템판매시 나타나는 팝업창
	private bool bPopup;		//팝업창 표시 유무
	private bool bSell;	//아이템판매선택
	public GUIStyle BtnYes;					//팝업창에서 값 적용하기
	public GUIStyle BtnNo;					//팝업창에서 값 적용않기
	public playerInventoryList playerinven; //인벤토리
	public InventoryWin Invens;						//인벤토리
	public bool bTalk;					//말걸림
	/**********/

	public GUIStyle BtnBuy;			//구매버튼
	public GUIStyle BtnBuyNo;		//구매취소버튼


	public Texture ShopMenuBar; //상점메뉴
	public GUIStyle backBtn; //뒤로가기

	public GUIStyle BtnUperItem;	//상점메뉴 방어구아이템슬롯
	public GUIStyle BtnWeapon;		//상점메뉴 무기아이템슬롯
	public GUIStyle BtnUseItem;		//상점메뉴 소모아이템슬롯
	public GUIStyle BtnCashItem;	//상점메뉴 캐쉬아이템슬롯
	public GUIStyle BtnCashMoney;	//상점메뉴 캐쉬결제시스템

	public Texture BtnPressUperItem;	//상점메뉴 방어구아이템슬롯
	public Texture BtnPressWeapon;		//상점메뉴 무기아이템슬롯
	public Texture BtnPressUseItem;		//상점메뉴 소모아이템슬롯
	public Texture BtnPressCashItem;		//상점메뉴 캐쉬아이템슬롯
	public Texture BtnPressCashMoney;		//상점메뉴 캐쉬결제시스템

	public Texture ShopSlotBgTex;		//아이템 슬롯 밑 배경
	private int ItemSelect;				//구매할 아이템 번호
	private int UseItemSelect;				//구매할 아이템 번호
	private int CashItemSelect;				//구매할 아이템 번호
	private int CashMoneyItemSelect;				//구매할 아이템 번호

	private bool bSelectUperSlot;			//방어구슬롯을 선택했는지의 여부
	private bool bSelectWeaponSlot;		//무기슬롯을 선택했는지의 여부
	private bool bSelectUseItemSlot;		//소모품슬롯을 선택했는지의 여부
	private bool bSelectCashItemSlot;		//아이템슬롯을 선택했는지의 여부
	private bool bSelectCashMoneyItemSlot;		//아이템슬롯을 선택했는지의 여부

	private int TotalCount;	//아이템 슬롯 크기
	private int ItemIndex;		//아이템 슬롯값
	private bool bItemSlotSelect;	//아이템 슬롯이 선택됐는지의여부
	private bool bUseItemSlotSelect;	//아이템 슬롯이 선택됐는지의여부
	private bool bUpperItemSlotSelect;	//방어구 슬롯이 선택됐는지의여부
	private bool bCashItemSlotSelect;	//캐쉬아이템 슬롯이 선택됐는지의여부
	private bool bCashMoneyItemSlotSelect;	//캐쉬아이템 슬롯이 선택됐는지의여부

	private bool bItemSlotEQ;		//아이템이 선택됐을시 장착칸이 보이도록 변경
	private int WindowsScrollX; //인벤토리의 슬롯X값을 스크롤시킨다.
	/// <summary>
	/// Active shop tab: 1 is armour (BuyUpperItemSlotIndex), 3 is weapons, 4 is consumables and 6
	/// is cash packs. OnGUI compares it to draw the pressed texture over the matching tab, and
	/// every tab change resets it together with the paging fields.
	/// </summary>
	private int iSelectItemType; //구매할 아이템 종류
	private bool bEQUIPFlag; //아이템장착여부

	private int DisplayIndexWpn;	//팝업창에 표시될 아이템번호
	private bool bBuyItem;	//아이템을 확인할지(돈이있을시만 활성)
	private bool bBuyWpnItem;	//무기아이템을 확인할지(돈이있을시만 활성)
	private bool bBuyUseItem;	//소모아이템을 확인할지(돈이있을시만 활성)
	private bool bBuyUpperItem;	//방어구아이템을 확인할지(돈이있을시만 활성)
	private bool bBuyCashItem;	//방어구아이템을 확인할지(돈이있을시만 활성)
	private bool bBuyCashMoneyItem;	//방어구아이템을 확인할지(돈이있을시만 활성)
	/// <summary>
	/// Moves from 1 to 7 in step with WindowsScrollX (0, -350, and so on down to -2100). It only
	/// picks the NumberIcon digit shown in the pager, so both fields must always be changed
	/// together.
	/// </summary>
	private int PageNumber = 1;	//인벤토리 페이지넘버
	/// <summary>
	/// Fixed page count shown in the pager. Fourteen 175 px columns at two columns per page give 7
	/// pages.
	/// </summary>
	private int MaxNumber = 7;	//인벤토리 최대 페이지넘버
	/// <summary>
	/// While true, the shop's base controls are drawn with GUI.enabled false, so only the open
	/// popup's buttons react. Each popup sets this field while it is drawn and clears it on its OK,
	/// Buy or cancel button.
	/// </summary>
	private bool bPopUpWin;	//팝업창 유무

	private bool bNomoney;		//돈이부족함.
	/****/
	public GameObject joysticLeft;			//왼쪽 조이스틱 케릭터 이동장치
	public GameObject joysticRight;			//오른쪽 조이스틱 공격 장치
	private Joystick joystickSpt;				//조이스틱 스크립트

	public Texture PopupSelectItemMoney;	//구매창 화폐
	public Texture PopupSelectItemCashMoney;	//구매창 캐시화폐
	public Texture PopupItemMoneyBar;		//구매창 화폐본바

	/// <summary>
	/// Each Buy*SlotIndex array lists item ids by grid slot, where slot = column * 2 + row and 0
	/// means an empty cell. The grid reads indexes 0 through 27, so each array needs at least 28
	/// entries. Ids index the catalogs as id - 1.
	/// </summary>
	public int[] BuyWpnItemSlotIndex;	//상점의 가지고있는 무기
	public int[] BuyUseItemSlotIndex;	//상점의 가지고있는 소모품
	public int[] BuyUpperItemSlotIndex;	//상점의 가지고있는 방어구
	public int[] BuyCashItemSlotIndex;	//상점의 가지고있는 방어구
	
	public int[] BuyCashMoneyItemSlotIndex;	//상점의 가지고있는 방어구

	/// <summary>
	/// Set by OtherOpenShop when the shop is opened through playerHealth rather than by the
	/// trigger. While it is set, FixedUpdate skips the switch to the NPC camera, and the back
	/// button also calls OtherCloseShop.
	/// </summary>
	public bool bOtherShopOpn;					//대화중 상점이 열렸느냐?
	/// <summary>
	/// Latch that makes Update call OtherOpenShop only once per playerHealth.bShopOpn request.
	/// OtherCloseShop clears it, so the next request opens the shop again.
	/// </summary>
	public bool binitOtherOpen;					//대화중 상점이 열렸느냐?
	public Health playerHealth;

	public XmlTalkReadWirte XmlTalk;		//대사읽기
	public Texture TexCP;		//CP텍스쳐
	public Texture TexGold;		//Gold텍스쳐
	/*** google market ***/
	public DRATADEXMopubScript Mopub;				//모푸 스크립트
	public DRATADEXTapjoySrcipt TapJoy;				//태프조이 스크립트
	public InAppScript InApp;				//인앱스크립트
	public GUIStyle BtnTapJoyBtn;	//태프조이버튼
	public bool bIntShowAdMob;		//첫실행시 AD모브 뛰우기 체크
	/// <summary>
	/// Set by Update once the in-app script reports a finished purchase. OnGUI credits the pack and
	/// then clears it, so the credit happens once per purchase.
	/// </summary>
	private bool bBuyCashItemSuccess;		//캐시구매여부 확인
	public bool bDisplayBuySuccess;		//캐시구매 결과에 따른 메시지창 띄우기
	/// <summary>
	/// While true, Update polls InApp every frame for a purchase result. The cash-pack confirm
	/// button sets it; it is cleared when success is seen and again after the credit.
	/// </summary>
	private bool bCkCashBuy;		//캐쉬구매 확인값
	public InitinfoCharic other;								//구입자 유무 확인
	public CrystalOptionSaveLoad OptSaveLoad;		//볼륨조절 스크립트

	/*** google market ***/

	public menuGUI HubConnect;			//허브서버 스크립트
	/****/
	private bool bBuySuccess;			//구입성공 체크
	/// <summary>
	/// Product id reported by InApp for the completed purchase. OnGUI matches it against
	/// CashMoneyIteminfoData[].Nums to find what to credit, then clears it.
	/// </summary>
	private string bBuySuccessID;			//구입성공한 아이템 번호
	public GUISkin FontSkin;  //폰트스킨

	/***** 초기 NPC time *****/
	void Awake()
	{
		//info 태그를 가진 게임 오브젝트를 찾아 저장
		GameObject go = GameObject.FindGameObjectWithTag("info");

		// If no object tagged "info" exists, the ad, in-app, purchase-status and hub references
		// keep their inspector values. OnGUI later calls Mopub, InApp and HubConnect, so they must
		// be set one way or the other.
		if (go != null)
		{
			Mopub = go.GetComponent("DRATADEXMopubScript") as DRATADEXMopubScript;
			TapJoy = go.GetComponent("DRATADEXTapjoySrcipt") as DRATADEXTapjoySrcipt;
			InApp = go.GetComponent("InAppScript") as InAppScript;
			other = go.GetComponent("InitinfoCharic") as InitinfoCharic;
			HubConnect = go.GetComponent("menuGUI") as menuGUI;
			// Cleared so that the shop screen shows the ad banner once. OnGUI sets it after
			// calling ShowOrHideAD, and drawing the talk window clears it again.
			bIntShowAdMob = false;					//첫 실행시 모푸 애드모브 띄우기 킴
		}
	}

	/***** 처음 시작시 설정 초기화 *****/
	void start ()
	{
		// Resets talk, shop-latch and cash-purchase flags to idle and clears any pending product
		// id.
		Chktests = false;
		bTalk = false;
		binitOtherOpen = false;		//상점 상호 확인값 초기 설정
		bBuyCashItemSuccess = false;
		bDisplayBuySuccess = false;
		bCkCashBuy = false;			//캐쉬구입확인 초기화
		bBuySuccessID = string.Empty;			//캐쉬구매 성공 아이템 번호 초기화
	}

	/***** 다른(쓰러에 보급상자) 것들을 누를시 샵 오픈화면 활성 *****/
	void OtherOpenShop()
	{	
		// Puts the component in the same state as a player entering the trigger: weapons tab, page
		// 1, scroll at the start. It also opens the shop screen directly and marks it as opened
		// from outside, so the talk window is skipped.
		Chktests = true;
		bTalk = true;
		bSelectWeaponSlot = true;				//무기슬롯 선택
		bSelectUperSlot = false;
		bSelectUseItemSlot = false;
		bSelectCashItemSlot = false;
		bSelectCashMoneyItemSlot = false;
		WindowsScrollX = 0;							//아이템 슬롯창 처음으로 시작
		PageNumber = 1;
		ItemSelectIndex = 0;
		iSelectItemType = 3;						//무기아이템 데이터
		bShopOpn = true;				//아이템상점 열림
		bOtherShopOpn = true;		//상점이 열림
		
	}

	/***** 다른(쓰러에 보급상자) 것들이 닫혔을시 샵 클로즈 *****/
	void OtherCloseShop()
	{
		// Undoes OtherOpenShop. Clearing binitOtherOpen lets Update reopen the shop the next time
		// playerHealth.bShopOpn is set.
		bTalk = false;
		Chktests = false;
		bShopOpn = false;				//아이템상점 닫힘
		bOtherShopOpn = false;		//다른상점 닫힘
		binitOtherOpen = false;		//닫혔을시 다시 초기화시킴.
	}

	/***** NPC쪽에 충돌했을시 일어나는 오브젝트 *****/
	void OnTriggerEnter(Collider other) {
		//만약 충돌한 게임오브젝트의 tag가 Player이면 검출
		if (other.gameObject.tag == "Player" && !Chktests) {
			// Chktests blocks a repeated enter while a talk is active, and only OnTriggerExit or
			// OtherCloseShop clears it. After the back button, the player must leave the trigger
			// before talking again. Entering only shows the talk window, because bShopOpn stays
			// false until its OK button is pressed.
			Chktests = true;
			bTalk = true;
			bSelectWeaponSlot = true;				//무기슬롯 선택
			bSelectUperSlot = false;
			bSelectUseItemSlot = false;
			bSelectCashItemSlot = false;
			bSelectCashMoneyItemSlot = false;
			WindowsScrollX = 0;							//아이템 슬롯창 처음으로 시작
			PageNumber = 1;
			ItemSelectIndex = 0;
			iSelectItemType = 3;						//무기아이템 데이터

		}
	}

	/***** NPC에 레어저가 충돌한 느낌 *****/
	void OnTriggerStay(Collider other) {
		//만약 충돌한 게임오브젝트의 tag가 Player이면 검출
		if (other.gameObject.tag == "Player") {

		}
	}

	/***** NPC에서 레어저가 떨어진 느낌 *****/
	void OnTriggerExit(Collider other) {
		// Leaving the trigger closes both talk and shop. It switches back to OrgCamera only when
		// the NPC camera is the one enabled; CameraTYPE2 is not touched here.
		if(other.gameObject.tag == "Player"){
			Debug.Log("npc01");
			bTalk = false;
			Chktests = false;
			bShopOpn = false;				//아이템상점 닫힘


			//카메라 교환	
			if(CameraTYPE_NPC.GetComponent<Camera>().enabled){
				CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				OrgCamera.GetComponent<Camera>().enabled = true;
			}

		}
	}

	/***** 예약상태 *****/
	void FixedUpdate()
	{
		// Spawned at ItemMarkPosition with this object's rotation, and only while CreateItem is
		// null, so each NPC keeps one marker.
		if(CreateItem == null){
			CreateItem = Instantiate(ItemMark, ItemMarkPosition.transform.position, transform.rotation) as GameObject;	//위치설정
		}

		
		// The switch to the NPC camera runs only while OrgCamera is still enabled, so it happens
		// once per talk, and the "NpcCAMDaniel" animation plays at that moment. Shops opened
		// through OtherOpenShop skip this step.
		if(bTalk && !bOtherShopOpn){
			if(OrgCamera.GetComponent<Camera>().enabled){
				OrgCamera.GetComponent<Camera>().enabled = false;
				CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
				CameraTYPE_NPC.animation.Play("NpcCAMDaniel");
			}
		}
	}

	/***** 현재 스캔된 상태 초기화됨 *****/
	void Update()
	{
		// playerHealth.bShopOpn is an outside request to open the shop. The latch turns this flag,
		// which stays set, into a single OtherOpenShop call; the flag itself is reset only by the
		// back button.
		if(playerHealth.bShopOpn && !binitOtherOpen){
			OtherOpenShop();			//상점 열림
			binitOtherOpen = true;
		}

		/********** 캐쉬구매 확인 체크***************/
		if(bCkCashBuy)
		{
			// Polled every frame while a cash purchase is pending. On success the product id is
			// stored and polling stops. The credit itself is applied in OnGUI, so it waits until
			// the shop screen is drawn.
			bBuySuccess = InApp.GetBuyItemSuccess();
			if(bBuySuccess){
				bBuyCashItemSuccess = true;
				bBuySuccessID = InApp.GetBuyItemSuccessItemID();
				bCkCashBuy = false;
			}	
		}
	}

	/***** NPC 식별후 드러나는 화면창 *****/
	void OnGUI()
	{
		// Draws only while talking: first the talk window with its OK button, then the shop screen
		// once OK has set bShopOpn. Both are drawn in the frame in which OK is pressed.
		if(bTalk)
		{
			GUI.skin = FontSkin;			//폰트 체크
			if(!bShopOpn)
			{
				//인식됐을시 텍스쳐 띄우기
				GUI.DrawTexture (new Rect(0 / 1, Screen.height / 2 + 62, 800, 183),BackTextureTalk);
				// Talk text comes from entry 13 of XmlTalk. The background rectangle is fixed at
				// 800 px wide, matching the 800 by 480 layout of the shop bar.
				GUI.Label(new Rect(140, 380, 600, 240), XmlTalk.GetInfo(13).Talk01);
				/*** 대화창 X 버튼 ***/
				bIntShowAdMob = false;		//상점씬 밖에서 한번 뛰우기 값 초기화

				// The click sound plays only when both an AudioSource and BtnSound exist; the shop
				// opens whether or not it plays.
				if (GUI.Button (new Rect ((Screen.width / 2) + 300, (Screen.height / 2) + 160- 1, 64, 64), string.Empty, OkBtn)) {
					//오디오를 재생할 수 없게 설정되어 있는 지 검사하고
					if (audio && BtnSound) {
						audio.clip = BtnSound; //오디오 클립을 좌표 클릭하면 나오는 음악으로 바꾸고
						audio.volume = 0.6f;
						audio.Play(); //오디오를 재생
					}

					bShopOpn = true;						//아이템상점 열림
				}

				// When other.bRemovead is set, every entry equal to 11 or 12 in
				// BuyCashMoneyItemSlotIndex becomes 0, so those cells show as empty in the cash
				// tab. The array is changed in place, so the change persists for later frames.
				if(other != null && other.bRemovead)
				{
					int ItemListSize = BuyCashMoneyItemSlotIndex.GetLength(0);
					for(int i = 0; i < ItemListSize; ++i)
					{
						if(BuyCashMoneyItemSlotIndex[i] == 11 || BuyCashMoneyItemSlotIndex[i] == 12)
						{
							BuyCashMoneyItemSlotIndex[i] = 0;
						}
					}
				}
			}

			/******상점간판 ******/
			if(bShopOpn )
			{
				//카메라 교환	
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled){
					CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
					CameraTYPE2.GetComponent<Camera>().enabled = true;
					CameraTYPE2.transform.position = new Vector3(-6.46f,-9.62f,10.44f);			//카메라 위치 조정
				}else if(!CameraTYPE2.GetComponent<Camera>().enabled){
					CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
					CameraTYPE2.GetComponent<Camera>().enabled = false;
				}

				if(bPopUpWin){
					GUI.enabled = false;
				}else{
					GUI.enabled = true;
				}
				GUI.DrawTexture (new Rect (0, 0, 800, 480), ShopMenuBar);
				// The two bars hold the balances drawn further down: GameMoney beside the gold
				// icon and CashMoney beside the cash icon. Both are read from playerinven every
				// frame.
				GUI.DrawTexture (new Rect (Screen.width / 2 + 136.73f, Screen.height / 2 + 106.56f, 256, 32), PopupItemMoneyBar);
				GUI.DrawTexture (new Rect (Screen.width / 2 + 136.73f, Screen.height / 2 + 140.26f, 256, 32), PopupItemMoneyBar);
				GUI.DrawTexture (new Rect (Screen.width / 2 + 200.81f, Screen.height / 2 + 105.8f, 32, 32), PopupSelectItemMoney);
				GUI.DrawTexture (new Rect (Screen.width / 2 + 200.81f, Screen.height / 2 + 140.4f, 32, 32), PopupSelectItemCashMoney);

				// Back button: hides the ad unless ads were removed, ends the talk and shop, and
				// restores OrgCamera when CameraTYPE2 was active. For a shop opened from outside,
				// it also runs OtherCloseShop and clears playerHealth.bShopOpn, so Update does not
				// reopen the shop at once.
				if (GUI.Button (new Rect ((Screen.width / 2) -384.99f, (Screen.height / 2) -191.3f, 64, 64), string.Empty, backBtn)) {
					if(!other.bRemovead){
						Mopub.HideAD();
					}
					bTalk = false;							//말 걸림 초기화
					bShopOpn = false;						//아이템상점 닫힘

					if(!bOtherShopOpn)
					{

						//카메라 교환	
						if(CameraTYPE2.GetComponent<Camera>().enabled){
							CameraTYPE2.GetComponent<Camera>().enabled = false;
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
							OrgCamera.GetComponent<Camera>().enabled = true;
						}
					}else{
					
						//카메라 교환	
						if(CameraTYPE2.GetComponent<Camera>().enabled){
							CameraTYPE2.GetComponent<Camera>().enabled = false;
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
							OrgCamera.GetComponent<Camera>().enabled = true;
						}

						OtherCloseShop();
						Debug.Log("OtherCloseShop" + Time.time);
						playerHealth.bShopOpn = false;			//상점 닫힘
					}

				}

				// Applied again after the back button's block, because GUI.enabled is global state
				// that the popups further down also change.
				if(bPopUpWin){
					GUI.enabled = false;
				}else{
					GUI.enabled = true;
				}
				GUI.color=Color.yellow;
				// Gold is drawn in yellow and CP in green. GUI.color is reset to white so later
				// labels keep their normal colour.
				GUI.Label(new Rect((Screen.width / 2) + 250, Screen.height / 2 + 114.21f , 150, 30), string.Empty + playerinven.GameMoney);
				GUI.color=Color.green;
				GUI.Label(new Rect((Screen.width / 2) + 250, Screen.height / 2 + 146.77f, 150, 30), string.Empty + playerinven.CashMoney);
				GUI.color=Color.white;

				// Shows the ad once per shop opening when ads were not removed. bIntShowAdMob
				// stays true until the talk window is drawn again.
				if(other != null && !other.bRemovead && !bIntShowAdMob)
				{
					/*** googleMarket ***/
					Mopub.ShowOrHideAD();			//모푸 애드 띄우기
					bIntShowAdMob = true;		//뛰워졌음을 표시
				}

				// Only sets a flag on the inventory window, which handles the offer wall.
				if (GUI.Button (new Rect((Screen.width / 2) +  165.3f, (Screen.height / 2) + 177.38f, 197, 47.5f), string.Empty, BtnTapJoyBtn)) {
					Invens.bTapJoyShowChk = true;
				}

				/************  아이템선택창  ************/
				if (GUI.Button (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) -126.6f + 31, 128, 64), string.Empty, BtnUperItem)) {
					bSelectUperSlot = true;				//upper슬롯 선택
					bSelectWeaponSlot = false;
					bSelectUseItemSlot = false;
					bSelectCashItemSlot = false;
					bSelectCashMoneyItemSlot = false;
					WindowsScrollX = 0;							//아이템 슬롯창 처음으로 시작
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 1;						//무기아이템 데이터
				}

				if (GUI.Button (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) -74.6f + 31, 128, 64), string.Empty, BtnWeapon)) {
					bSelectWeaponSlot = true;				//무기슬롯 선택
					bSelectUperSlot = false;
					bSelectUseItemSlot = false;
					bSelectCashItemSlot = false;
					bSelectCashMoneyItemSlot = false;
					WindowsScrollX = 0;							//아이템 슬롯창 처음으로 시작
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 3;						//무기아이템 데이터
				}
				// This button, drawn with the BtnCashItem style, selects the consumables tab (type
				// 4). The cash-pack tab comes from the BtnCashMoney button below.
				if (GUI.Button (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) -22.6f + 31, 128, 64), string.Empty, BtnCashItem)) {
					bSelectUseItemSlot = true;				//소모품아이템 선택
					bSelectWeaponSlot = false;
					bSelectUperSlot = false;
					bSelectCashItemSlot = false;
					bSelectCashMoneyItemSlot = false;
					WindowsScrollX = 0;							//아이템 슬롯창 처음으로 시작
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 4;						//소모품 아이템 데이터
				}
				if (GUI.Button (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) +30.6f + 31, 128, 64), string.Empty, BtnCashMoney)) {
					bSelectCashMoneyItemSlot = true;				//캐쉬아이템 선택
					bSelectCashItemSlot = false;
					bSelectUseItemSlot = false;
					bSelectWeaponSlot = false;
					bSelectUperSlot = false;
					WindowsScrollX = 0;							//아이템 슬롯창 처음으로 시작
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 6;						//캐쉬 아이템 데이터
				}


				/************ 버튼 누름 이벤트 *************/
				if(iSelectItemType == 1){
					GUI.DrawTexture (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) -126.6f + 31, 128, 64),BtnPressUperItem);
				}
				if(iSelectItemType == 3){
					GUI.DrawTexture (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) -74.6f + 31, 128, 64),BtnPressWeapon);
				}
				if(iSelectItemType == 4){
					GUI.DrawTexture (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) -22.6f + 31, 128, 64),BtnPressCashItem);
				}
				if(iSelectItemType == 6){
					GUI.DrawTexture (new Rect ((Screen.width / 2) - 383.75f, (Screen.height / 2) +30.6f+ 31, 128, 64),BtnPressCashMoney);
				}



				GUI.DrawTexture(new Rect((Screen.width / 2) -216.12f,(Screen.height / 2) + 155.4f,256,128), ShopSlotBgTex);	//배경 슬롯

				// Left arrow: from page 2 or later it scrolls back 350 px, one page; on page 1 it
				// clamps to 0. Example: at -700 (page 3), one press gives -350 and page 2.
				if (GUI.Button (new Rect((Screen.width / 2) - 204.71f,(Screen.height / 2) + 161.81f,64,64),string.Empty, Invens.BtnLeft)) {
					if(WindowsScrollX <= -350){
						WindowsScrollX += 350;
						PageNumber -= 1;
					}else{
						WindowsScrollX = 0;
						PageNumber = 1;
					}
				}

				// Right arrow: advances 350 px while the offset is above -2100, so the last
				// reachable offset is -2100, which is page 7. From -1750 (page 6) one press gives
				// -2100 and page 7, and further presses do nothing.
				if (GUI.Button (new Rect((Screen.width / 2) - 36.75f,(Screen.height / 2) + 161.81f,64,64), string.Empty, Invens.BtnRight)) {
					if(WindowsScrollX > -2100){
						WindowsScrollX -= 350;
						PageNumber += 1;
					}
				}
 					// The pager is built from icon textures: NumberIcon[PageNumber], then
 					// EtcNumberIcon[2], then NumberIcon[MaxNumber]. NumberIcon therefore needs at
 					// least 8 entries.
 					GUI.DrawTexture(new Rect((Screen.width / 2) -120.23f ,(Screen.height / 2) + 178.92f,23,30),Invens.NumberIcon[PageNumber]);
					GUI.DrawTexture(new Rect((Screen.width / 2) -99.18f ,(Screen.height / 2) + 178.92f,23,30),Invens.EtcNumberIcon[2]);
					GUI.DrawTexture(new Rect((Screen.width / 2) -77.58f ,(Screen.height / 2) + 178.92f,23,30),Invens.NumberIcon[MaxNumber]);


				/******************아이템 선택창************/
				/**** 스크롤 이용 슬롯 이벤트 생성 ****/
				TotalCount = 0;
				ItemIndex = 0;
				// The group clips the grid to 347 by 266.57 px. With 175 px columns, only the two
				// columns of the current page are visible, and WindowsScrollX shifts every cell
				// left by whole pages.
				GUI.BeginGroup(new Rect (140.5f,105.5f,347,266.57f));

					// Walks 14 columns of 2 rows, column by column, using TotalCount as the slot
					// index, so column j, row k reads entry j * 2 + k. Example: j = 3, k = 1 reads
					// entry 7, drawn at x = 525 + WindowsScrollX, y = 145.
					for(int j = 0; j < 14; ++j){
						
						for(int k = 0; k < 2; ++k){
							
							if(bSelectWeaponSlot)
							{
								// A nonzero id draws a button in that weapon's slot style. A click
								// records the cell for the highlight, stores the id in ItemSelect
								// and makes weapons the only selected kind, which opens the weapon
								// popup below.
								ItemIndex = BuyWpnItemSlotIndex[TotalCount];
								if(ItemIndex != 0)
								{	
									if (GUI.Button ((new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122)), string.Empty, Invens.WeaponInvenIconSlot[ItemIndex])){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
										ItemSlotSelectIndex = TotalCount;
										ItemSelect = ItemIndex;					//구매할 아이템 번호
										bItemSlotSelect = true;					//아이템이 선택됨
										bUseItemSlotSelect = false;
										bUpperItemSlotSelect = false;
										bCashItemSlotSelect = false;
										bCashMoneyItemSlotSelect = false;
										
										// break leaves only the k loop; the j loop continues with
										// the next column.
										break;
									}
								}
								else {
									// Empty cells are still drawn as buttons, using style index 0.
									// Clicking one moves the highlight but selects no item.
									if(GUI.Button (new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122),string.Empty, (Invens.WeaponInvenIconSlot[0]))){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
									}
								}
							}

							if(bSelectUseItemSlot)
							{
								// For consumables, the icon is taken from UseIteminfo[id -
								// 1].Iconid rather than from the id itself, and a click writes
								// UseItemSelect instead of ItemSelect.
								ItemIndex = BuyUseItemSlotIndex[TotalCount];
								if(ItemIndex != 0)
								{	
									if (GUI.Button ((new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122)), string.Empty, (Invens.UseItemInvenIconSlot[playerinven.UseIteminfo[ItemIndex - 1].Iconid]))){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
										ItemSlotSelectIndex = TotalCount;
										UseItemSelect = ItemIndex;					//구매할 아이템 번호
										bUseItemSlotSelect = true;					//아이템이 선택됨
										bItemSlotSelect = false;
										bUpperItemSlotSelect = false;
										bCashItemSlotSelect = false;
										bCashMoneyItemSlotSelect = false;
										
										break;
									}
									// The stack size from Flage2 is shown only when it is above 1:
									// EtcNumberIcon[1] first, then up to three digits. Example:
									// 125 gives hundreds 1, then 25 splits into tens 2 and ones 5.
									// For 105 the tens 0 is still drawn because a hundreds digit
									// was drawn. For 7 only the ones digit is drawn. A value of
									// 1000 would index NumberIcon[10].
									if(playerinven.UseIteminfo[ItemIndex - 1].Flage2 > 1){
										GUI.DrawTexture(new Rect((j * 175)+WindowsScrollX + 103.45f ,(k * 125) + 82.5f,23,30),Invens.EtcNumberIcon[1]);
										int Num = playerinven.UseIteminfo[ItemIndex - 1].Flage2 / 100;
										int Num2 = playerinven.UseIteminfo[ItemIndex - 1].Flage2 % 100;
										bool bFlag = false;
										if(Num != 0){
											GUI.DrawTexture(new Rect((j * 175)+WindowsScrollX + 115.45f ,(k * 125) + 82.5f,23,30),Invens.NumberIcon[Num]);
											bFlag = true;
										}
										Num = Num2 / 10;
										if(Num != 0 || bFlag){
											GUI.DrawTexture(new Rect((j * 175)+WindowsScrollX + 127.45f ,(k * 125) + 82.5f,23,30),Invens.NumberIcon[Num]);
										}
										Num = Num2 % 10;
										GUI.DrawTexture(new Rect((j * 175)+WindowsScrollX + 139.45f ,(k * 125) + 82.5f,23,30),Invens.NumberIcon[Num]);
									}
								}
								else {
									if(GUI.Button (new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122),string.Empty, (Invens.UseItemInvenIconSlot[0]))){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
									}
								}
							}

							if(bSelectUperSlot)
							{
								// The armour tab reads BuyUpperItemSlotIndex with Jacket styles
								// and shares ItemSelect with the weapon tab; the kind flags keep
								// the two popups apart.
								ItemIndex = BuyUpperItemSlotIndex[TotalCount];
								if(ItemIndex != 0)
								{	
									if (GUI.Button ((new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122)), string.Empty, Invens.JacketInvenIconSlot[ItemIndex])){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
										ItemSlotSelectIndex = TotalCount;
										ItemSelect = ItemIndex;					//구매할 아이템 번호
										bUpperItemSlotSelect = true;					//아이템이 선택됨
										bUseItemSlotSelect = false;
										bItemSlotSelect = false;
										bCashItemSlotSelect = false;
										bCashMoneyItemSlotSelect = false;
										
										break;
									}
								}
								else {
									if(GUI.Button (new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122),string.Empty, (Invens.JacketInvenIconSlot[0]))){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
									}
								}
							}

							if(bSelectCashItemSlot)
							{
								ItemIndex = BuyCashItemSlotIndex[TotalCount];
								if(ItemIndex != 0)
								{	
									if (GUI.Button ((new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122)), string.Empty, Invens.CashItemInvenIconSlot[ItemIndex])){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
										ItemSlotSelectIndex = TotalCount;
										CashItemSelect = ItemIndex;					//구매할 아이템 번호
										bCashItemSlotSelect = true;					//아이템이 선택됨
										bItemSlotSelect = false;
										bUseItemSlotSelect = false;
										bCashMoneyItemSlotSelect = false;
										
										break;
									}
								}
								else {
									if(GUI.Button (new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122),string.Empty, (Invens.CashItemInvenIconSlot[0]))){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
									}
								}
							}

							if(bSelectCashMoneyItemSlot)
							{
								// Cash packs use CashMoneyItemInvenIconSlot styles indexed by id,
								// and a click writes CashMoneyItemSelect.
								ItemIndex = BuyCashMoneyItemSlotIndex[TotalCount];
								if(ItemIndex != 0)
								{	
									if (GUI.Button ((new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122)), string.Empty, Invens.CashMoneyItemInvenIconSlot[ItemIndex])){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
										ItemSlotSelectIndex = TotalCount;
										CashMoneyItemSelect = ItemIndex;					//구매할 아이템 번호
										bCashMoneyItemSlotSelect = true;					//아이템이 선택됨
										bItemSlotSelect = false;
										bUseItemSlotSelect = false;
										bCashItemSlotSelect = false;
										
										break;
									}
								}
								else {
									if(GUI.Button (new Rect((j * 175)+WindowsScrollX,(k * 125) + 20,172,122),string.Empty, (Invens.CashMoneyItemInvenIconSlot[0]))){
										ItemSlotSelectX = j;
										ItemSlotSelectY = k;
									}
								}
							}


							
						   //슬롯인덱스 증가
							++TotalCount;
						}
					}

					// The highlight frame is drawn last, over the remembered cell, so it also
					// marks an empty cell that was clicked and moves with the page scroll.
					GUI.DrawTexture (new Rect(ItemSlotSelectX * 175 + WindowsScrollX , ItemSlotSelectY * 125 + 20, 172,122), Invens.ItemSelectBigSlot);

				GUI.EndGroup();


				/******************* 땅에 떨어진 아이템(무기) 을 줏는다 *******************/
				if(bItemSlotSelect && ItemSelect != 0)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 358.44f, Screen.height / 2 - 238.62f, 512, 512),SellMessagePopup);
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 218.13f, Screen.height / 2 -  85.71f, 45, 45),Invens.ItemInvenIconSlot[ItemSelect]);
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 257.11f, Screen.height / 2 - 4.68f, 310, 118),Invens.ItemInvenIconShotSlot[ItemSelect]);
					GUI.DrawTexture (new Rect (Screen.width / 2 - 328.13f, Screen.height / 2 + 137.779f, 256, 32), PopupItemMoneyBar);
					// Price rule used throughout: a gold price above 0 means the item costs gold;
					// otherwise the CP price applies. Example: Money 500 shows 500 with the gold
					// icon, while Money 0 with CashMoney 30 shows 30 with the cash icon.
					if(playerinven.WeaponItemInfo[ItemSelect - 1].Money > 0){
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemMoney);
						GUI.color=Color.yellow;
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.WeaponItemInfo[ItemSelect - 1].Money);
						GUI.color=Color.white;
					}else{
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemCashMoney);
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.WeaponItemInfo[ItemSelect - 1].CashMoney);
					}
											


					// Name and stats come from catalog entry id - 1. TalkList entries 26, 27 and
					// 28 supply the captions placed before reload, bullet speed and damage.
					GUI.Label(new Rect( Screen.width / 2 - 143, Screen.height / 2 -  96.34f, 150, 30), string.Empty + playerinven.WeaponItemInfo[ItemSelect - 1].Name);
					string s = playerinven.WeaponItemInfo[ItemSelect - 1].ReLoad.ToString();
					GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 -  77, 150, 90), string.Empty + Invens.TalkList[26] +s);
					s = playerinven.WeaponItemInfo[ItemSelect - 1].BulletSpeed.ToString();
					GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 -  62.71f, 150, 30),string.Empty + Invens.TalkList[27] + s);
					s = playerinven.WeaponItemInfo[ItemSelect - 1].Damage.ToString();

					GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 -  48.67f, 150, 30),string.Empty + Invens.TalkList[28] + s);
					
					if(bSelectWeaponSlot){
						/*** 장착 샵 ***/
						if (GUI.Button (new Rect((Screen.width / 2) -  59.69f, (Screen.height / 2) + 127.07f, 128, 64), string.Empty, BtnBuy)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bItemSlotSelect = false;		//선택됐던 아이템 초기화
							if(playerinven.WeaponItemInfo[ItemSelect - 1].Money > 0){
								if(playerinven.GameMoney < playerinven.WeaponItemInfo[ItemSelect - 1].Money){
									bNomoney = true;				
									bBuyWpnItem = false;
								}else{
									bNomoney = false;
									bBuyWpnItem = true;				
								}
							}else{
								if(playerinven.CashMoney < playerinven.WeaponItemInfo[ItemSelect - 1].CashMoney){
									bNomoney = true;				
									bBuyWpnItem = false;
								}else{
									bNomoney = false;
									bBuyWpnItem = true;				
								}
							}

							bBuyItem = false;
						}
						// Closes the popup without buying. The id stays in ItemSelect, but the
						// popup returns only after a slot is clicked again.
						if (GUI.Button (new Rect((Screen.width / 2) + 35.18f, (Screen.height / 2) - 149.8f, 32, 32), string.Empty, BtnBuyNo)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bItemSlotSelect = false;		//선택됐던 아이템 초기화
							bBuyItem = false;						//샵 비활성
							bBuyWpnItem = false;
						}
					}

					GUI.enabled = false;
				}



				/******************* 땅에 떨어진 아이템(소모품) 을 줏는다 *******************/
				if(bUseItemSlotSelect && UseItemSelect != 0)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 358.44f, Screen.height / 2 - 238.62f, 512, 512),SellMessagePopup);
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 218.13f, Screen.height / 2 -  85.71f, 45, 45),Invens.ItemInvenUseItemIconSlot[playerinven.UseIteminfo[UseItemSelect - 1].Iconid]);
				
					GUI.DrawTexture (new Rect (Screen.width / 2 - 328.13f, Screen.height / 2 + 137.779f, 256, 32), PopupItemMoneyBar);
					
					
					
					if(playerinven.UseIteminfo[UseItemSelect - 1].money > 0){
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemMoney);
						GUI.color=Color.yellow;
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.UseIteminfo[UseItemSelect - 1].money);
						GUI.color=Color.white;
					}else{
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemCashMoney);
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.UseIteminfo[UseItemSelect - 1].cashMoney);
					}
											

					GUI.Label(new Rect( Screen.width / 2 - 131.54f, Screen.height / 2 -  74.25f, 150, 30), string.Empty + playerinven.UseIteminfo[UseItemSelect - 1].Name);
					
					if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 1){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 2){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 3){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 4){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 5){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 6){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 7){
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					
					if(bSelectUseItemSlot){
						/*** 장착 샵 ***/
						if (GUI.Button (new Rect((Screen.width / 2) -  59.69f, (Screen.height / 2) + 127.07f, 128, 64), string.Empty, BtnBuy)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bUseItemSlotSelect = false;		//선택됐던 아이템 초기화
							// Same balance check as for weapons, but using the consumable's
							// lowercase money and cashMoney fields.
							if(playerinven.UseIteminfo[UseItemSelect - 1].money > 0){
								if(playerinven.GameMoney < playerinven.UseIteminfo[UseItemSelect - 1].money){
									bNomoney = true;				
									bBuyUseItem = false;
								}else{
									bNomoney = false;
									bBuyUseItem = true;				
								}
							}else{
								if(playerinven.CashMoney < playerinven.UseIteminfo[UseItemSelect - 1].cashMoney){
									bNomoney = true;				
									bBuyUseItem = false;
								}else{
									bNomoney = false;
									bBuyUseItem = true;				
								}
							}

							bBuyItem = false;
						}
						if (GUI.Button (new Rect((Screen.width / 2) + 35.18f, (Screen.height / 2) - 149.8f, 32, 32), string.Empty, BtnBuyNo)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bUseItemSlotSelect = false;		//선택됐던 아이템 초기화
							bBuyItem = false;						//샵 비활성
							bBuyUseItem = false;
						}
					}
					GUI.enabled = false;
				}


				/******************* 땅에 떨어진 아이템(소모품) 을 줏는다 *******************/
				if(bCashItemSlotSelect && CashMoneyItemSelect != 0)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 358.44f, Screen.height / 2 - 238.62f, 512, 512),SellMessagePopup);
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 218.13f, Screen.height / 2 -  85.71f, 45, 45),Invens.ItemInvenUseItemIconSlot[UseItemSelect]);
				
					GUI.DrawTexture (new Rect (Screen.width / 2 - 328.13f, Screen.height / 2 + 137.779f, 256, 32), PopupItemMoneyBar);
					
					
					
					if(playerinven.UseIteminfo[UseItemSelect - 1].money > 0){
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemMoney);
						GUI.color=Color.yellow;
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.UseIteminfo[UseItemSelect - 1].money);
						GUI.color=Color.white;
					}else{
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemCashMoney);
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.UseIteminfo[UseItemSelect - 1].cashMoney);
					}
					
					GUI.Label(new Rect( Screen.width / 2 - 223.53f, Screen.height / 2 -  114.231f, 150, 30), string.Empty + playerinven.UseIteminfo[UseItemSelect - 1].Name);
					
					if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 1){
						string s = playerinven.UseIteminfo[UseItemSelect - 1].Flage1.ToString();
						GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 69.68f - 14.45f, 150, 30), "UpHP : " + s);
						s = playerinven.UseIteminfo[UseItemSelect - 1].CoolTime.ToString();
						GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 57.68f - 10.45f, 150, 30), "CoolTime : " + s);
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 2){
						string s = playerinven.UseIteminfo[UseItemSelect - 1].Flage1.ToString();
						GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 69.68f - 14.45f, 150, 30), "UpMp : " + s);
						s = playerinven.UseIteminfo[UseItemSelect - 1].CoolTime.ToString();
						GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 57.68f - 10.45f, 150, 30), "CoolTime : " + s);
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 3){
						string s = playerinven.UseIteminfo[UseItemSelect - 1].Flage2.ToString();
						GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 69.68f - 14.45f, 150, 30), "Level : " + s);
						s = playerinven.UseIteminfo[UseItemSelect - 1].Flage1.ToString();
						GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 57.68f - 10.45f, 150, 30), "Success Rate : " + s);
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 4){
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 5){
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 6){
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect - 1].Type == 7){
						GUI.Label(new Rect(Screen.width / 2 - 144.4f, Screen.height / 2 , 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width / 2 - 232.85f, Screen.height / 2 + 21.43f , 220,230), playerinven.UseIteminfo[UseItemSelect - 1].info);
					}
					
					if(bSelectUseItemSlot){
						/*** 장착 샵 ***/
						if (GUI.Button (new Rect((Screen.width / 2) -  59.69f, (Screen.height / 2) + 127.07f, 128, 64), string.Empty, BtnBuy)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bUseItemSlotSelect = false;		//선택됐던 아이템 초기화
							if(playerinven.UseIteminfo[UseItemSelect - 1].money > 0){
								if(playerinven.GameMoney < playerinven.UseIteminfo[UseItemSelect - 1].money){
									bNomoney = true;				
									bBuyUseItem = false;
								}else{
									bNomoney = false;
									bBuyUseItem = true;				
								}
							}else{
								if(playerinven.CashMoney < playerinven.UseIteminfo[UseItemSelect - 1].cashMoney){
									bNomoney = true;				
									bBuyUseItem = false;
								}else{
									bNomoney = false;
									bBuyUseItem = true;				
								}
							}

							bBuyItem = false;
						}
						if (GUI.Button (new Rect((Screen.width / 2) + 35.18f, (Screen.height / 2) - 149.8f, 32, 32), string.Empty, BtnBuyNo)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bUseItemSlotSelect = false;		//선택됐던 아이템 초기화
							bBuyItem = false;						//샵 비활성
							bBuyUseItem = false;
						}
					}
					GUI.enabled = false;
				}


				/******************* 땅에 떨어진 아이템(캐시아이템) 을 줏는다 *******************/
				if(bCashMoneyItemSlotSelect && CashMoneyItemSelect != 0)
				{
					// Cash-pack popup. Types 1 and 4 show the CP amount and Type 2 the gold
					// amount. The price line shows CashBuyMoney with a dollar sign, because
					// payment goes through the store, not the in-game balances.
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 358.44f, Screen.height / 2 - 238.62f, 512, 512),SellMessagePopup);
					GUI.DrawTexture(new Rect( Screen.width / 2 - 218.13f, Screen.height / 2 - 85.71f, 45, 45),Invens.ItemInvenCashMoneyItemIconSlot[CashMoneyItemSelect]);
					GUI.DrawTexture (new Rect (Screen.width / 2 - 328.13f, Screen.height / 2 + 137.779f, 256, 32), PopupItemMoneyBar);
					
					if(playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Type == 1){
						GUI.color=Color.green;
						GUI.Label(new Rect(Screen.width / 2 - 149, Screen.height / 2 -  62, 300, 30), "CP   + " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Cp);
						GUI.color=Color.white;
					}
					if(playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Type == 2){
						GUI.color=Color.yellow;
						GUI.Label(new Rect(Screen.width / 2 - 149, Screen.height / 2 -  62, 300, 30), "Gold     + " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Gold);
						GUI.color=Color.white;
					}
					if(playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Type == 4){
						GUI.color=Color.green;
						GUI.Label(new Rect(Screen.width / 2 - 149, Screen.height / 2 -  62, 150, 30), "CP   + " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Cp);
						GUI.color=Color.white;
					}
										
					GUI.Label(new Rect( Screen.width / 2 - 223.53f, Screen.height / 2 + 145.13f, 150, 30), "$   " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].CashBuyMoney); 
					GUI.Label(new Rect( Screen.width / 2 - 147.8f, Screen.height / 2 -  88.34f, 300, 30), string.Empty + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Name);
					GUI.Label(new Rect(Screen.width / 2 - 234.11f, Screen.height / 2 + 14.68f , 200,430), string.Empty + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].info);
					
					if(bSelectCashMoneyItemSlot){
						/*** 장착 샵 ***/
						if (GUI.Button (new Rect((Screen.width / 2) -  59.69f, (Screen.height / 2) + 127.07f, 128, 64), string.Empty, BtnBuy)) {
							bPopUpWin = false;
							bEQUIPFlag = false;		//착용못함
							bCashMoneyItemSlotSelect = false;		//선택됐던 아이템 초기화
							bNomoney = false;
							bBuyCashMoneyItem = true;				
							bBuyItem = false;
						}
						if (GUI.Button (new Rect((Screen.width / 2) + 35.18f, (Screen.height / 2) - 149.8f, 32, 32), string.Empty, BtnBuyNo)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bCashMoneyItemSlotSelect = false;		//선택됐던 아이템 초기화
							bBuyItem = false;						//샵 비활성
						
							bBuyCashMoneyItem = false;
						}
					}
					GUI.enabled = false;
				}
			
				/******************* 땅에 떨어진 아이템(방어구) 을 줏는다 *******************/
				if(bUpperItemSlotSelect && ItemSelect != 0)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
				
					GUI.DrawTexture(new Rect( Screen.width / 2 - 358.44f, Screen.height / 2 - 238.62f, 512, 512),SellMessagePopup);
					GUI.DrawTexture(new Rect( Screen.width / 2 - 218.13f, Screen.height / 2 - 85.71f, 45, 45),Invens.ItemInvenJacketIconSlot[ItemSelect]);
					GUI.Label(new Rect(Screen.width / 2 - 234.11f, Screen.height / 2 + 14.68f , 200,430), string.Empty + playerinven.SteamTongItem1[ItemSelect - 1].info);
					GUI.DrawTexture (new Rect (Screen.width / 2 - 328.13f, Screen.height / 2 + 137.779f, 256, 32), PopupItemMoneyBar);
					
					if(playerinven.SteamTongItem1[ItemSelect - 1].money > 0){
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemMoney);
						GUI.color=Color.yellow;
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.SteamTongItem1[ItemSelect - 1].money);
						GUI.color=Color.white;
					}else{
						GUI.DrawTexture (new Rect (Screen.width / 2 - 270, Screen.height / 2 + 138.43f, 32, 32) , PopupSelectItemCashMoney);
						GUI.Label (new Rect(Screen.width / 2 - 196.56f, Screen.height / 2 + 143.83f, 150, 30), string.Empty + playerinven.SteamTongItem1[ItemSelect - 1].cashMoney);
					}
											
					GUI.Label(new Rect( Screen.width / 2 - 150.31f, Screen.height / 2 - 94.6f, 150, 30), string.Empty + playerinven.SteamTongItem1[ItemSelect - 1].Name);
					string s = playerinven.SteamTongItem1[ItemSelect - 1].AddHp.ToString();
					GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 58.68f - 14.45f, 150, 30), string.Empty + Invens.TalkList[29] +s);
					s = playerinven.SteamTongItem1[ItemSelect - 1].AddMp.ToString();
					GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 44.68f - 14.45f, 150, 30), string.Empty + Invens.TalkList[30] +s);
					s = playerinven.SteamTongItem1[ItemSelect - 1].AttackRate.ToString();
					GUI.Label(new Rect(Screen.width / 2- 148, Screen.height / 2 - 32.38f - 14.45f, 150, 30), string.Empty + Invens.TalkList[31] + s);
					
					if(bSelectUperSlot){

						/*** 장착 샵 ***/
						if (GUI.Button (new Rect((Screen.width / 2) -  59.69f, (Screen.height / 2) + 127.07f, 128, 64), string.Empty, BtnBuy)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							if(playerinven.SteamTongItem1[ItemSelect - 1].money > 0){
								if(playerinven.GameMoney < playerinven.SteamTongItem1[ItemSelect - 1].money){
									bNomoney = true;				
									bBuyUpperItem = false;
								}else{
									bNomoney = false;
									bBuyUpperItem = true;				
								}
							}else{
								if(playerinven.CashMoney < playerinven.SteamTongItem1[ItemSelect - 1].cashMoney){
									bNomoney = true;				
									bBuyUpperItem = false;
								}else{
									bNomoney = false;
									bBuyUpperItem = true;				
								}
							}

							bBuyItem = false;
						}
						if (GUI.Button (new Rect((Screen.width / 2) + 35.18f, (Screen.height / 2) - 149.8f, 32, 32), string.Empty, BtnBuyNo)) {
							bPopUpWin = false;
							
							bEQUIPFlag = false;		//착용못함
						
							bUpperItemSlotSelect = false;		//선택됐던 아이템 초기화
							bBuyItem = false;						//샵 비활성
							bBuyUpperItem = false;
						}
					}
					GUI.enabled = false;
				}

				/******************* 돈이부족할 경우 팝업 *******************/
				if(bNomoney)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
					GUI.DrawTexture(new Rect( Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256),Invens.EquipBg);
					GUI.color=Color.red;
					GUI.Label(new Rect( Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(12).Talk01);
					GUI.color=Color.white;
					if (GUI.Button (new Rect((Screen.width / 2) - 34.58f, (Screen.height / 2) - 4.27f, 128, 64), string.Empty, Invens.BtnInvenOK)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;				//돈 없음 아님
					}
				}

				/*********** Weapon Module **********/
				if(bBuyWpnItem && !bNomoney)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
					GUI.DrawTexture(new Rect( Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256),Invens.EquipBg);
					// Confirm text is XmlTalk entry 14. Only its x offset depends on
					// Invens.Languages: 0 uses one offset and any other value uses another.
					if(Invens.Languages == 0){
						GUI.Label(new Rect( Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}else{
						GUI.Label(new Rect( Screen.width / 2 - 126, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}
					// OK performs the purchase. It finds the first inventory slot holding 0,
					// writes the id there, copies the catalog stats into PlayerWeaponItemInfo at
					// the same index, and deducts the price in the item's currency. If no slot is
					// empty, nothing is added or charged.
					if (GUI.Button (new Rect((Screen.width / 2) -90, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnInvenOK)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyWpnItem = false;
						
						int SelectItem = ItemSelect;

						DisplayIndexWpn = SelectItem;
						long length = playerinven.ItemSlotIndex.GetLongLength(0);
						bool bAdded = false;
												
						for(int i = 0; i < length; ++i)
						{
							if(playerinven.ItemSlotIndex[i] == 0)
							{
								/***** item setting *****/
								playerinven.ItemSlotIndex[i] = SelectItem;
								// Each stat field is copied separately from catalog entry
								// SelectItem - 1 into the owned record at slot i, so only the
								// fields listed here reach the owned weapon.
								playerinven.PlayerWeaponItemInfo[i].BulletCount = playerinven.WeaponItemInfo[SelectItem - 1].BulletCount;
								playerinven.PlayerWeaponItemInfo[i].BulletDist= playerinven.WeaponItemInfo[SelectItem - 1].BulletDist;
								playerinven.PlayerWeaponItemInfo[i].BulletLifeTime= playerinven.WeaponItemInfo[SelectItem - 1].BulletLifeTime;
								playerinven.PlayerWeaponItemInfo[i].BulletSpeed= playerinven.WeaponItemInfo[SelectItem - 1].BulletSpeed;
								playerinven.PlayerWeaponItemInfo[i].CombinLev= playerinven.WeaponItemInfo[SelectItem - 1].CombinLev;
								playerinven.PlayerWeaponItemInfo[i].Damage= playerinven.WeaponItemInfo[SelectItem - 1].Damage;
								playerinven.PlayerWeaponItemInfo[i].IconIndex= playerinven.WeaponItemInfo[SelectItem - 1].IconIndex;
								playerinven.PlayerWeaponItemInfo[i].Level= playerinven.WeaponItemInfo[SelectItem - 1].Level;
								playerinven.PlayerWeaponItemInfo[i].Money= playerinven.WeaponItemInfo[SelectItem - 1].Money;
								playerinven.PlayerWeaponItemInfo[i].ReLoad= playerinven.WeaponItemInfo[SelectItem - 1].ReLoad;
								playerinven.PlayerWeaponItemInfo[i].Name= playerinven.WeaponItemInfo[SelectItem - 1].Name;
								playerinven.PlayerWeaponItemInfo[i].CashMoney= playerinven.WeaponItemInfo[SelectItem - 1].CashMoney;
								playerinven.PlayerWeaponItemInfo[i].SellMoney = playerinven.WeaponItemInfo[SelectItem - 1].SellMoney;
								if(playerinven.WeaponItemInfo[SelectItem - 1].Money > 0){
									playerinven.GameMoney = playerinven.GameMoney - playerinven.WeaponItemInfo[SelectItem - 1].Money;		//돈 차감
								}else{
									playerinven.CashMoney = playerinven.CashMoney - playerinven.WeaponItemInfo[SelectItem - 1].CashMoney;		//돈 차감
								}
								bAdded = true;
								break;
							}
						}

						/*** 퀘스트 아이템 판매 ***/
						if(bAdded && playerinven.Questinfo.bQuestSell && playerinven.Questinfo.QuestSellType == 1){
							if(playerinven.Questinfo.QuestSellId == 0){
								playerinven.Questinfo.bQuestResultSell = true;
							}else{
								if(playerinven.Questinfo.QuestSellId == SelectItem){
									playerinven.Questinfo.bQuestResultSell = true;
								}
							}
						}

						// Requests a save from the inventory window whether or not a slot was
						// found.
						Invens.bGameSave = true;
					}
					if (GUI.Button (new Rect((Screen.width / 2) +  44, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnSellNo)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyWpnItem = false;
					}
				}


				/*********** Use Module **********/
				if(bBuyUseItem && !bNomoney)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
					GUI.DrawTexture(new Rect( Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256),Invens.EquipBg);
					if(Invens.Languages == 0){
						GUI.Label(new Rect( Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}else{
						GUI.Label(new Rect( Screen.width / 2 - 126, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}
					// A consumable purchase tries to stack first. The loop remembers the first
					// empty slot in focus and stops at the first slot holding either the same id
					// or the id in Flage3.
					if (GUI.Button (new Rect((Screen.width / 2) -90, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnInvenOK)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyUseItem = false;
						
						int SelectItem = UseItemSelect;

						DisplayIndexWpn = SelectItem;
						int length = playerinven.UseItemSlotIndex.GetLength(0);
						
						bool bCombin = false;				//합치기가능

						int CombinIndex = 0;

						int focus = -1;

						/** 소모품 합쳐지는 조건 **/
						for(int i = 0; i < length; ++i)
						{
							if(playerinven.UseItemSlotIndex[i] == 0 && focus < 0)
							{
								focus = i;
							}
							// Example: buying id 4 whose Flage3 is 9, with slots [2, 0, 9]. focus
							// becomes 1, then slot 2 matches 9, so bCombin is set and that stack
							// grows by Flage2. With slots [2, 0, 5], nothing matches and a new
							// stack goes into slot 1 under id 9.
							if(playerinven.UseItemSlotIndex[i] == SelectItem || playerinven.UseIteminfo[UseItemSelect - 1].Flage3 == playerinven.UseItemSlotIndex[i])
							{
								// The nonzero check keeps an empty slot from counting as a match
								// when Flage3 is 0.
								if(playerinven.UseItemSlotIndex[i] != 0){
									bCombin = true;
									CombinIndex = i;
									break;
								}
							}
						}

						// bBought records whether either branch below can place the item, and it
						// gates the quest check. With a full inventory and no matching stack,
						// nothing is charged.
						bool bBought = bCombin || focus >= 0;

						/*** 합쳐졌을 경우 조건 ***/
						if(bCombin){
							// Stacking adds Flage2 units to the existing stack and charges the
							// price once.
							playerinven.UseItemSlotSize[CombinIndex] += playerinven.UseIteminfo[SelectItem - 1].Flage2;
							if(playerinven.UseIteminfo[SelectItem - 1].money > 0){
								playerinven.GameMoney = playerinven.GameMoney - playerinven.UseIteminfo[SelectItem - 1].money;		//돈 차감
							}else{
								playerinven.CashMoney = playerinven.CashMoney - playerinven.UseIteminfo[SelectItem - 1].cashMoney;		//돈 차감
							}
						}else{
							/*** 합쳐지지 않았을 경우 조건 ***/
							Debug.Log("tttsdd" + focus);
							if(focus >= 0 && playerinven.UseItemSlotIndex[focus] == 0)
							{
								// A nonzero Flage3 stores that id in the new slot instead of the
								// bought id, so the item lands in the inventory under Flage3.
								if(playerinven.UseIteminfo[SelectItem - 1].Flage3 != 0){
									playerinven.UseItemSlotIndex[focus] = playerinven.UseIteminfo[UseItemSelect - 1].Flage3;
									playerinven.UseItemSlotSize[focus] = playerinven.UseIteminfo[SelectItem - 1].Flage2;
								}else{
									playerinven.UseItemSlotIndex[focus] = SelectItem;
									playerinven.UseItemSlotSize[focus] = playerinven.UseIteminfo[SelectItem - 1].Flage2;
								}
								if(playerinven.UseIteminfo[SelectItem - 1].money > 0){
									playerinven.GameMoney = playerinven.GameMoney - playerinven.UseIteminfo[SelectItem - 1].money;		//돈 차감
								}else{
									playerinven.CashMoney = playerinven.CashMoney - playerinven.UseIteminfo[SelectItem - 1].cashMoney;		//돈 차감
								}
							}
						}

						/*** 퀘스트 아이템 판매 ***/
						if(bBought && playerinven.Questinfo.bQuestSell && playerinven.Questinfo.QuestSellId == SelectItem){
							playerinven.Questinfo.bQuestResultSell = true;
						}
						Invens.bGameSave = true;
					}
					if (GUI.Button (new Rect((Screen.width / 2) +  44, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnSellNo)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyUseItem = false;
					}
				}

				
/*********** Upper Module **********/
				if(bBuyUpperItem && !bNomoney)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
					GUI.DrawTexture(new Rect( Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256),Invens.EquipBg);
					if(Invens.Languages == 0){
						GUI.Label(new Rect( Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}else{
						GUI.Label(new Rect( Screen.width / 2 - 126, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}
					// Armour goes into the first JacketSlotIndex slot holding 0 and is charged
					// only then. There is no quest check for armour.
					if (GUI.Button (new Rect((Screen.width / 2) -90, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnInvenOK)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyUpperItem = false;
						
						int SelectItem = ItemSelect;

						DisplayIndexWpn = SelectItem;
						
						bUpperItemSlotSelect = false;		//슬롯비선택
						
						int length = playerinven.JacketSlotIndex.GetLength(0);
						for(int i = 0; i < length; ++i)
						{
							if(playerinven.JacketSlotIndex[i] == 0)
							{
								playerinven.JacketSlotIndex[i] = SelectItem;
								if(playerinven.SteamTongItem1[SelectItem - 1].money > 0){
									playerinven.GameMoney = playerinven.GameMoney - playerinven.SteamTongItem1[SelectItem - 1].money;		//돈 차감
								}else{
									playerinven.CashMoney = playerinven.CashMoney - playerinven.SteamTongItem1[SelectItem - 1].cashMoney;		//돈 차감
								}
								break;
							}
						}
						Invens.bGameSave = true;	///세이브 실행
					}
					if (GUI.Button (new Rect((Screen.width / 2) +  44, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnSellNo)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyUpperItem = false;
					}
				}

				/*********** Steam Module **********/
				if(bBuyCashMoneyItem && !bNomoney)
				{
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
					GUI.DrawTexture(new Rect( Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256),Invens.EquipBg);
					if(Invens.Languages == 0){
						GUI.Label(new Rect( Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}else{
						GUI.Label(new Rect( Screen.width / 2 - 126, Screen.height / 2 - 69.68f, 400, 30), XmlTalk.GetInfo(14).Talk01);
					}
					// Confirm for a cash pack. The pack's Nums string is the product id sent to
					// the store. With a hub login it uses BuyItemHub with the user's UID; when the
					// login result text is "not logined." it uses BuyItem. The result arrives
					// later through Update.
					if (GUI.Button (new Rect((Screen.width / 2) -90, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnInvenOK)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyCashMoneyItem = false;
						int SelectItem = CashMoneyItemSelect;
						DisplayIndexWpn = SelectItem;
						string NowIndex = playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Nums;
						
						/*** googleMarket ***/
						HubConnect.GetCurrentUser();
						
						/*** hubMarket ***/
						if(!HubConnect.User_Hub_LoginResult.Equals("not logined.")){
							InApp.BuyItemHub(NowIndex , HubConnect.User_UID);		//하나의 아이템을 구매하는데 구매요청
						}else{
							InApp.BuyItem(NowIndex);		//하나의 아이템을 구매하는데 구매요청
						}

						bCkCashBuy = true;				//캐쉬 구매확인 업데이트
					}
					if (GUI.Button (new Rect((Screen.width / 2) +  44, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnSellNo)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bNomoney = false;
						bBuyCashMoneyItem = false;
					}
				}
				
				// Credits a purchase that Update reported. The product id is matched against Nums:
				// Type 1 adds Cp to CashMoney and Type 2 adds Gold to GameMoney, then a save is
				// requested. Example: Cp 100 with CashMoney 20 gives 120. Other types are not
				// credited, yet the success popup still opens.
				if(bBuyCashItemSuccess)			//빠른시간으로 설정				
				{
					for(int i = 0; i < playerinven.CashMoneyIteminfoData.GetLength(0); ++i){
						if(bBuySuccessID.Equals(playerinven.CashMoneyIteminfoData[i].Nums)){
							if(playerinven.CashMoneyIteminfoData[i].Type == 1){
								playerinven.CashMoney += playerinven.CashMoneyIteminfoData[i].Cp;
								Invens.bGameSave = true;
								break;		//캐쉬 아이템 구매로 cp 변경
							}else if(playerinven.CashMoneyIteminfoData[i].Type == 2){
								playerinven.GameMoney += playerinven.CashMoneyIteminfoData[i].Gold;
								Invens.bGameSave = true;
								break;		//캐쉬 아이템 구매로 gold 변경
							}
						}
					}

					// Resets the in-app purchase state and the local flags. Clearing bCkCashBuy
					// stops Update from polling until another pack is confirmed.
					InApp.BuyItemFinish();		//인앱 초기화 (finishi는 구입이 끝났을때 사용할수 있는 초기화 함수 / Clear는 구입중간에 초기화함수)
					bBuyCashItemSuccess = false;
					bDisplayBuySuccess = true;		//표시해줄 값 온

					bBuySuccessID = string.Empty;			//캐쉬구매 성공 아이템 번호 초기화

					bCkCashBuy = false;				//캐쉬 구매확인해줄 초기화
				}

				/*** 캐쉬아이템 구매결과 표현 ***/
				if(bDisplayBuySuccess)
				{
					// Success popup with TalkList[35]. It stays until its OK button is pressed,
					// and like the other popups it keeps the shop controls disabled meanwhile.
					bPopUpWin = true;								//팝업 창 뛰우기
					GUI.enabled = true;
					GUI.DrawTexture(new Rect( Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256),Invens.EquipBg);
					if(Invens.Languages == 0){
						GUI.Label(new Rect( Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 420, 30), string.Empty + Invens.TalkList[35]);
					}else{
						GUI.Label(new Rect( Screen.width / 2 - 110, Screen.height / 2 - 69.68f, 420, 30), string.Empty + Invens.TalkList[35]);
					}
					if (GUI.Button (new Rect((Screen.width / 2) - 34, (Screen.height / 2) + 0, 128, 64), string.Empty, Invens.BtnInvenOK)) {
						bPopUpWin = false;				//팝업 창 없음
						GUI.enabled = false;
						bDisplayBuySuccess = false;				//표시창 없앰
					}
				}
			}
		}
	}

}
