/*
 * Runs an NPC conversation and the item shop that follows it, all drawn with Unity's
 * immediate-mode GUI. A "Player"-tagged collider entering the trigger, or the Health component
 * raising its bShopOpn flag, sets bTalk. FixedUpdate then swaps to the NPC camera, and OnGUI draws
 * a talk box whose OK button opens the shop. The shop lists weapons, jackets, consumables or cash
 * packs from the public index arrays in a paged grid, shows a detail popup for the chosen item,
 * checks its price against playerinven's money and, on confirmation, writes the item into the
 * inventory and subtracts the cost. Cash packs go through InApp: Update polls for the result and
 * OnGUI credits the currency, while bPopUpWin greys out the controls under any open popup.
 */
using UnityEngine;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

/**************************************************/
// NPC 대상 텍스트를 메시지 박스로 출력하는 스크립트
/**************************************************/

// Modified within OnTriggerEnter()
// Used        within OnGUI()

// NPC 대화 메시지박스 처리 대상 클래스로 MonoBehaviour를 상속 받음
public class Talk_2 : MonoBehaviour
{
	/// <summary>
	/// Latch set when a talk starts, so later trigger entries don't reset the tab and page
	/// mid-shop. Only OnTriggerExit and OtherCloseShop clear it, so closing with the back button
	/// still needs the player to leave the trigger before a new talk can start.
	/// </summary>
	private bool Chktests = false;
	
	public Texture BackTextureTalk;		// 메시지박스에 배경이미지를 표시하기 위한 변수
	public Texture BackSteamTalkFace;   // 소유하고 있는 아이템 리스트를 출력하기 위한 텍스쳐의 변수
	
	public GameObject CameraTYPE_NPC;		// 화면에 표시할 오브젝트(NPC-Village)가 포함된 컬메라 오브젝트
	public GameObject OrgCamera;			// Main Camera
	public GameObject CameraTYPE2;		// 화면에 표시할 오브젝트(NPC-Village)가 '포함되지 않은' 컬메라 오브젝트		
	public float TexPosX, TexPosY;		// 메시지 박스 배경 위치
	public GUIStyle OkBtn;				// NPC에게 대화건을 물어볼때 OK 버튼 GUIStyle
	
	public AudioClip BtnSound;
	
	public GameObject ItemMark;
	public GameObject ItemMarkPosition;
	/// <summary>
	/// Instance of ItemMark spawned by FixedUpdate; the null check there keeps one instance alive
	/// at a time.
	/// </summary>
	private GameObject CreateItem;
	
	/// <summary>
	/// False draws the talk box and true draws the shop. The talk OK button and OtherOpenShop set
	/// it; the back button, OnTriggerExit and OtherCloseShop clear it.
	/// </summary>
	private bool bShopOpn;
	
	
	public int[] SellItemList;
	
	/// <summary>
	/// Column and row of the highlighted grid cell; they move on any cell click, filled or empty.
	/// </summary>
	private int ItemSlotSelectX;
	private int ItemSlotSelectY;
	/// <summary>
	/// Flat grid position of the last filled cell that was clicked.
	/// </summary>
	private int ItemSlotSelectIndex;
	private Vector2 scrollPosition;
	
	/// <summary>
	/// PageNumber runs from 1 to 7 in step with WindowsScrollX (page p means a scroll of -350 ×
	/// (p-1)). MaxNumber is the page total drawn after the slash.
	/// </summary>
	private int PageNumber = 1; // 인벤토리 페이지
	private int MaxNumber = 7;
	
	private int ItemSelectIndex;
	private float WindowsScroll;
	public Texture ItemSlot;
	public Texture[] SellItemIcon;
	public Texture ItemSelectSlot;
	public Texture SellMessagePopup;
	
	private bool bPopup;
	private bool bSell;
	public GUIStyle BtnYes;
	public GUIStyle BtnNo;
	
	public playerInventoryList playerinven;
	public InventoryWin Invens;
	
	/// <summary>
	/// Master switch for OnGUI; nothing is drawn while it is false.
	/// </summary>
	public bool bTalk = false;	

	public GUIStyle BtnBuy;
	public GUIStyle BtnBuyNo;
	
	public Texture ShopMenuBar;
	
	public GUIStyle backBtn;										// 상점에서 뒤로 돌아가는 버튼
	public GUIStyle BtnUperItem;
	public GUIStyle BtnWeapon;
	public GUIStyle BtnUseItem;
	public GUIStyle BtnCashItem;
	public GUIStyle BtnCashMoney;
	
	public Texture BtnPressUperItem;
	public Texture BtnPressWeapon;
	public Texture BtnPressUseItem;
	public Texture BtnPressCashItem;
	public Texture BtnPressCashMoney;
	
	public Texture ShopSlotBgTex;
	
	/// <summary>
	/// 1-based item numbers picked from the grid. ItemSelect serves both the weapon and jacket
	/// tabs, UseItemSelect the consumables and CashMoneyItemSelect the cash packs; 0 means nothing
	/// picked.
	/// </summary>
	private int ItemSelect;
	private int UseItemSelect;
	private int CashItemSelect;
	private int CashMoneyItemSelect;
	
	/// <summary>
	/// Tab flags. Each tab button, OtherOpenShop and OnTriggerEnter set one of them and clear the
	/// others, and the grid loop reads the index array of each flag that is set.
	/// </summary>
	private bool   bSelectUperSlot;
	private bool   bSelectWeaponSlot;
	private bool   bSelectUseItemSlot;
	private bool   bSelectCashItemSlot;
	private bool   bSelectCashMoneyItemSlot;
	
	private int    TotalCount = 0;
	private int    ItemIndex = 0;
	
	/// <summary>
	/// Detail-popup flags. Clicking a filled cell sets one of them; the popup's Buy or close button
	/// clears it.
	/// </summary>
	private bool   bItemSlotSelect;
	private bool   bUseItemSlotSelect;
	private bool   bUpperItemSlotSelect;
	private bool   bCashItemSlotSelect;
	private bool   bCashMoneyItemSlotSelect;
	private bool   bItemSlotEQ;
	private int WindowsScrollX = 0;									// 상점에서 사용하는 좌.우 스크롤하기 위한 변수
	private int iSelectItemType;									// 선택한 아이템값을 유지하기 위한 변수
	
	private bool  bEQUIPFlag;
	private int   DisplayIndexWpn;
	
	/// <summary>
	/// Confirmation-dialog flags, one per category. Buy raises one when the balance covers the
	/// price, and the dialog's OK or No lowers it.
	/// </summary>
	private bool bBuyItem;
	private bool bBuyWpnItem;
	private bool bBuyUseItem;
	private bool bBuyUpperItem;
	private bool bBuyCashItem;
	private bool bBuyCashMoneyItem;
	
	/// <summary>
	/// bPopUpWin stays true while any popup is up, and the shop checks it before the back button
	/// and again before the tabs and grid. bNomoney shows the insufficient-funds dialog, and each
	/// confirm dialog is drawn only while it is false.
	/// </summary>
	private bool bPopUpWin;
	private bool bNomoney;
	
	public GameObject joysticLeft;
	public GameObject joysticRight;
	private Joystick joystickSpt;
	
	public Texture PopupSelectItemMoney;
	public Texture PopupSelectItemCashMoney;
	public Texture PopupItemMoneyBar;
	
	/// <summary>
	/// Per-tab grid contents. The grid reads entries 0 to 27, so each array needs at least 28
	/// entries. 0 draws an empty cell, and any other value is a 1-based item number into the
	/// matching playerinven catalog.
	/// </summary>
	public int[] BuyWpnItemSlotIndex;
	public int[] BuyUseItemSlotIndex;
	public int[] BuyUpperItemSlotIndex;
	public int[] BuyCashItemSlotIndex;
	public int[] BuyCashMoneyItemSlotIndex;
	
	/// <summary>
	/// bOtherShopOpn marks a shop opened through playerHealth.bShopOpn rather than the trigger. It
	/// keeps FixedUpdate from switching cameras and makes the back button call OtherCloseShop.
	/// binitOtherOpen is the one-shot latch that stops Update from reopening every frame.
	/// </summary>
	public bool bOtherShopOpn = false;
	public bool binitOtherOpen = false;
	
	public Health playerHealth;
	
	public XmlTalkReadWirte XmlTalk;									// npc 대화를 출력하기 위한 Xml 스크립트 연결 
	
	public Texture TexCP = null;										// 상점 상단에 현재 CP텍스쳐
	public Texture TexGold = null;										// 상점 상단에 고드 표시 텍스쳐
	
	public GUISkin FontSkin;											// 상점 폰트
	
	public DRATADEXMopubScript Mopub;
	public DRATADEXTapjoySrcipt TapJoy;
	
	public InAppScript InApp;
	
	public GUIStyle BtnTapJoyBtn;
	/// <summary>
	/// Latch so Mopub.ShowOrHideAD runs once per shop visit; every frame that draws the talk box
	/// resets it.
	/// </summary>
	public bool bIntShowAdMob = false;
	
	/// <summary>
	/// Cash-purchase hand-off. bCkCashBuy stays true while InApp is pending, and
	/// bBuyCashItemSuccess is set once Update sees success. bBuySuccessID holds the product id
	/// InApp reported, and bDisplayBuySuccess shows the success popup.
	/// </summary>
	private bool bBuyCashItemSuccess = false;
	public bool bDisplayBuySuccess = false;
	
	private bool bCkCashBuy;
	public InitinfoCharic other;
	private bool bBuySuccess;
	public CrystalOptionSaveLoad OptSaveLoad;
	public menuGUI HubConnect;
	private string bBuySuccessID;
	
	/// <summary>
	/// Finds the object tagged "info" and takes the ad, TapJoy, in-app, character-info and hub
	/// components from it by type name. If no such object exists, the references keep whatever the
	/// inspector assigned.
	/// </summary>
	void Awake()
	{
		GameObject tmp = GameObject.FindGameObjectWithTag("info");
		if(tmp != null)
		{
			Mopub = tmp.GetComponent("DRATADEXMopubScript") as DRATADEXMopubScript;
			TapJoy = tmp.GetComponent("DRATADEXTapjoySrcipt") as DRATADEXTapjoySrcipt;
			InApp = tmp.GetComponent("InAppScript") as InAppScript;
			other = tmp.GetComponent("InitinfoCharic") as InitinfoCharic;
			HubConnect = tmp.GetComponent("menuGUI") as menuGUI;
			
			bIntShowAdMob = false;
		}
	}
	
	/// <summary>
	/// Resets the talk, latch and cash-purchase flags to their idle values.
	/// </summary>
	void start()
	{
		Chktests = false;
		bTalk = false;	
		binitOtherOpen = false;
		
		bBuyCashItemSuccess = false;
		bCkCashBuy = false;
		bBuySuccess = false;
		bDisplayBuySuccess = false;
		bBuySuccessID = string.Empty;
	}
	
	/// <summary>
	/// Applies the same tab and page reset as OnTriggerEnter but sets bShopOpn at once, skipping
	/// the talk box. Setting bOtherShopOpn switches the back button to the OtherCloseShop path, and
	/// iSelectItemType 3 marks the weapon tab as pressed.
	/// </summary>
	private void OtherOpenShop()
	{
		Chktests = true;
		bTalk = true;
		bSelectWeaponSlot = true;
		
		bSelectUperSlot = false;
		bSelectUseItemSlot = false;
		bSelectCashItemSlot = false;
		bSelectCashMoneyItemSlot = false;
		
		WindowsScrollX = 0;
		PageNumber = 1;
		ItemSelectIndex = 0;

		iSelectItemType = 3;
		bShopOpn = true;
		
		bOtherShopOpn = true;
	}
	
	/// <summary>
	/// Undoes OtherOpenShop. Clearing binitOtherOpen lets Update open the shop again on the next
	/// playerHealth.bShopOpn request.
	/// </summary>
	private void OtherCloseShop()
	{
		bTalk = false;
		Chktests = false;
		bShopOpn = false;
		
		// 다른 스크립트에서 오픈했을 경우에만 대화 스크립트 종료 
		bOtherShopOpn = false;
		binitOtherOpen = false;
	}
	
	// NPC와 충돌체 발생시 NPC 대화 시작
	void OnTriggerEnter( Collider other )
	{
		// 충돌이 발생한 오브젝트가 Player이고
		// Chktests가 false일 경우 roking 스크립트가 연결된 NPC이면 대화 처리함
		if( other.gameObject.tag == "Player" && Chktests == false)
		{
			Chktests = true;		// 충돌 오브젝트가 NPC인지 판단하면 설정하는 변수(불리언)
			bTalk = true;			// 메시지 박스 처리하는 변수(불리언)
			// Starts on the weapon tab (iSelectItemType 3) with scroll 0 and page 1, the same
			// state the weapon tab button sets.
			bSelectWeaponSlot = true;
	
			bSelectUperSlot = false;
			bSelectUseItemSlot = false;
			bSelectCashItemSlot = false;
			bSelectCashMoneyItemSlot = false;
			
			WindowsScrollX = 0;
			PageNumber = 1;
			ItemSelectIndex = 0;
			iSelectItemType = 3;
		}
	}
	
	// NPC와 충돌체가 충돌한 상태 체크 부분
	void OnTriggerStay( Collider other )
	{
		if( other.gameObject.tag == "Player" )
		{
		}
	}

	// NPC와 충돌 후 벗어나면 
	void OnTriggerExit( Collider other )
	{
		// Leaving the trigger closes the talk and the shop and clears the Chktests latch, so the
		// next entry starts a new talk. If the NPC camera is on, the main camera is restored.
		if( other.gameObject.tag == "Player" )
		{
			Debug.Log("npc01");
			bTalk = false;
			Chktests = false;
			bShopOpn = false;
			
			if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
			{
				CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				OrgCamera.GetComponent<Camera>().enabled = true;
			}
		}
	}
	
	// 캐릭터 앞쪽에 네모 상자 만들기
	void FixedUpdate()
	{
		// Unity reports a destroyed object as null, so the marker is spawned again if it is
		// removed. It appears at ItemMarkPosition with this NPC's rotation.
		if(CreateItem == null)
		{
			// 프리팹 파일(big cube)을 게임화면에 복사하기 Instantiate(지정한 위치에 오브젝트 복사)
			CreateItem = Instantiate(ItemMark, ItemMarkPosition.transform.position, transform.rotation) as GameObject;
		}
		
		// Runs only for trigger-started talks. The check on OrgCamera being enabled makes the
		// swap, and the "NpcCAM03" animation, happen once per switch rather than every physics
		// step.
		if( bTalk == true && bOtherShopOpn == false)
		{
			if(OrgCamera.GetComponent<Camera>().enabled == true)
			{
				OrgCamera.GetComponent<Camera>().enabled = false;
				CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
				CameraTYPE_NPC.animation.Play("NpcCAM03");
			}
		}
	}
				
	void Update()
	{	
		// Opens the shop once per playerHealth request; binitOtherOpen blocks repeats until
		// OtherCloseShop clears it.
		if(playerHealth.bShopOpn && binitOtherOpen == false)
		{
			Debug.Log("ttttdds1111111111"+Time.time);
			OtherOpenShop();
			binitOtherOpen = true;
		}
		
		// Polls InApp every frame while a cash purchase is pending. On success it keeps the
		// product id and hands off to OnGUI for the credit, which runs only while the shop is
		// drawn.
		if(bCkCashBuy)
		{
			
			bBuySuccess = InApp.GetBuyItemSuccess();
			
			if(bBuySuccess)
			{
				bBuyCashItemSuccess = true;
				bBuySuccessID = InApp.GetBuyItemSuccessItemID();
				
				bCkCashBuy = false;
			}
		}
	}
	
	// 게임 창에 어떤 그림, 문자, 버튼을 출력하는 처리 함수 OnGUI
	void OnGUI()
	{
		// 현재 bTalk가 true 이면 메시지박스 처리
		if( bTalk == true )
		{
			// FontSkin stays in effect for every label and button drawn after this point.
			GUI.skin = FontSkin;
			
			// 상점이 열리지 않았으면
			if( bShopOpn == false)
			{
				GUI.DrawTexture(new Rect(0, Screen.height/2+62, 800,183), BackTextureTalk);
				GUI.Label(new Rect(140, 380, 600, 240), XmlTalk.GetInfo(13).Talk01 );
				
				// Resetting the ad latch on the talk screen lets the shop show the ad once on each
				// visit.
				bIntShowAdMob = false;
				
				// The click sound plays only when the object has an AudioSource and BtnSound is
				// assigned. Setting bShopOpn makes the shop section below draw in this same frame.
				if(GUI.Button(new Rect(Screen.width/2+300, Screen.height/2+318/2, 64, 64), string.Empty, OkBtn))
				{
					if(audio && BtnSound)
					{
						audio.clip = BtnSound;
						audio.volume = 0.6f;
						audio.Play();
					}
					bShopOpn = true;
				}
				
				// When ads are removed, cash-pack entries equal to 11 or 12 are set to 0, so those
				// cells draw as empty and can't be selected. Repeating this every frame has no
				// further effect.
				if(other != null && other.bRemovead)
				{
					int count = BuyCashMoneyItemSlotIndex.GetLength(0);
					for(int i = 0; i < count; i++)
					{
						if(BuyCashMoneyItemSlotIndex[i] == 11 || BuyCashMoneyItemSlotIndex[i] == 12)
						{
							BuyCashMoneyItemSlotIndex[i] = 0;
						}
					}
				}
			}
			
			// 상점이 열렸으면
			if( bShopOpn == true)
			{
				// On the first shop frame the view moves from the NPC camera to CameraTYPE2 at a
				// fixed world position. When CameraTYPE2 is also off, as after OtherOpenShop, this
				// frame turns on the NPC camera and the next frame moves on to CameraTYPE2.
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
				{
					CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
					CameraTYPE2.GetComponent<Camera>().enabled = true;
					CameraTYPE2.transform.position = new Vector3(-6.46f, -9.62f, 10.44f);
				}
				else if(CameraTYPE2.GetComponent<Camera>().enabled == false)
				{
					CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
					CameraTYPE2.GetComponent<Camera>().enabled = false;
				}
				
				// With a popup up, GUI.enabled false greys out the controls drawn next. Each popup
				// turns GUI on for its own controls and off again afterwards, so the state carries
				// across the rest of the frame.
				if( bPopUpWin == true)
				{
					GUI.enabled = false;
				}
				else 
				{
					GUI.enabled = true;
				}
				
			//상점의 메뉴 만들기 시작
				GUI.DrawTexture(new Rect(0, 0 , 800, 480), ShopMenuBar);
				
				// Backgrounds and currency icons for the two balance labels drawn further down.
				GUI.DrawTexture(new Rect(Screen.width/2+(273.46f/2)-48, Screen.height/2+(213.12f/2), 256, 32), PopupItemMoneyBar);
				GUI.DrawTexture(new Rect(Screen.width/2+(273.46f/2)-48, Screen.height/2+(280.52f/2), 256, 32), PopupItemMoneyBar);
			
				GUI.DrawTexture(new Rect(Screen.width/2+(401.62f/2)-48, Screen.height/2+(211.6f/2), 32, 32), PopupSelectItemMoney);
				GUI.DrawTexture(new Rect(Screen.width/2+(401.62f/2)-48, Screen.height/2+(280.8f/2), 32, 32), PopupSelectItemCashMoney);
			
			
				// The back button hides the ad unless ads are removed, then closes the talk and
				// the shop and restores the main camera if CameraTYPE2 is on. For an externally
				// opened shop it also runs OtherCloseShop and clears playerHealth.bShopOpn;
				// otherwise Update would reopen the shop on the next frame.
				if(GUI.Button(new Rect(Screen.width/2-(769.98f/2), Screen.height/2-(382.6f/2), 64, 64), string.Empty, backBtn)) // 뒤로 돌아가기 버튼
				{
					if(other.bRemovead == false)
					{
						Mopub.HideAD();
					}
					bTalk = false;	
					bShopOpn = false;
					
					if(bOtherShopOpn == false)
					{
						if(CameraTYPE2.GetComponent<Camera>().enabled == true)
						{
							CameraTYPE2.GetComponent<Camera>().enabled = false;
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
							OrgCamera.GetComponent<Camera>().enabled = true;
						}
					}
					else
					{
						if(CameraTYPE2.GetComponent<Camera>().enabled == true)
						{
							CameraTYPE2.GetComponent<Camera>().enabled = false;
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
							OrgCamera.GetComponent<Camera>().enabled = true;
						}
						OtherCloseShop();
						Debug.Log("OtherCloseShop"+Time.time);
						playerHealth.bShopOpn = false;
					}
				}
				
				// Same gate as above, so the tabs, the TapJoy button and the grid follow the popup
				// state.
				if( bPopUpWin == true)
				{
					GUI.enabled = false;
				}
				else 
				{
					GUI.enabled = true;
				}
				
				GUI.color = Color.yellow;
				// Shows GameMoney in yellow and CashMoney in green, then resets the color to white
				// so later labels keep their normal color.
				GUI.Label(new Rect(Screen.width/2+202, Screen.height/2+(228.42f/2), 150, 30), "" + playerinven.GameMoney);
				GUI.color = Color.green;
				GUI.Label(new Rect(Screen.width/2+202, Screen.height/2+(293.54f/2), 150, 30), "" + playerinven.CashMoney);
				GUI.color = Color.white;
				
				// Shows the ad once per visit while ads are not removed; bIntShowAdMob stops it
				// repeating every frame.
				if(other != null)
				{
					if(other.bRemovead == false && bIntShowAdMob == false)
					{
						Mopub.ShowOrHideAD();
						bIntShowAdMob = true;
					}
				}
				
				// Only raises bTapJoyShowChk on InventoryWin; this script does nothing further
				// with it.
				if(GUI.Button(new Rect (Screen.width/2+(234.6f/2), Screen.height/2+(354.76f/2), 197, 47.5f), string.Empty, BtnTapJoyBtn))
				{
					Invens.bTapJoyShowChk = true;
				}
				
				// 상점의 메뉴 선택에 따라 화면에 보여주는 부분이 달라지도록 작성하는 부분
				if(GUI.Button(new Rect(Screen.width/2-(767.5f/2), Screen.height/2-(253.2f/2)+31, 128, 64), string.Empty, BtnUperItem))
				{
					bSelectUperSlot= true;
					bSelectWeaponSlot = false;
					bSelectUseItemSlot = false;
					bSelectCashItemSlot = false;
					bSelectCashMoneyItemSlot = false;
					WindowsScrollX = 0;
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 1;
				}	
				
				if(GUI.Button(new Rect(Screen.width/2-(767.5f/2), Screen.height/2-(149.2f/2)+31, 128, 64), string.Empty, BtnWeapon))
				{
					bSelectWeaponSlot = true;
					bSelectUperSlot = false;
					bSelectUseItemSlot = false;
					bSelectCashItemSlot = false;
					bSelectCashMoneyItemSlot = false;
					WindowsScrollX = 0;
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 3;
				}
				if(GUI.Button( new Rect(Screen.width/2-(767.5f/2), Screen.height/2-(45.2f/2)+31, 128, 64), string.Empty, BtnCashItem))
				{
					bSelectUseItemSlot = true;
					bSelectWeaponSlot = false;
					bSelectUperSlot = false;
					bSelectCashItemSlot = false;
					bSelectCashMoneyItemSlot = false;
					WindowsScrollX = 0;
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 4;
				}
				if(GUI.Button(new Rect(Screen.width/2-(767.5f/2), Screen.height/2+(61.2f/2)+31, 128, 64), string.Empty, BtnCashMoney))
				{
					bSelectCashMoneyItemSlot = true;
					bSelectCashItemSlot = false;
					bSelectUseItemSlot = false;
					bSelectWeaponSlot = false;
					bSelectUperSlot = false;
					WindowsScrollX = 0;
					PageNumber = 1;
					ItemSelectIndex = 0;
					iSelectItemType = 6;
				}
				
			// 상점의 메뉴를 선택하면 처리할 내용 만들기 끝 				
				
				if(iSelectItemType == 1)
				{
					GUI.DrawTexture(new Rect(Screen.width/2-(767.5f/2), Screen.height/2-(253.2f/2)+31, 128, 64), BtnPressUperItem);	
				}
								
				if(iSelectItemType == 3)
				{
					GUI.DrawTexture(new Rect(Screen.width/2-(767.5f/2), Screen.height/2-(149.2f/2)+31, 128, 64), BtnPressWeapon);	
				}
				
				if(iSelectItemType == 4)
				{
					GUI.DrawTexture(new Rect(Screen.width/2-(767.5f/2), Screen.height/2-(45.2f/2)+31, 128, 64), BtnPressCashItem);	
				}
				
				if(iSelectItemType == 6)
				{
					GUI.DrawTexture(new Rect(Screen.width/2-(767.5f/2), Screen.height/2+(61.2f/2)+31, 128, 64), BtnPressCashMoney);	
				}
				
				//#구매하는 아이템 슬롯에 그림 
				GUI.DrawTexture(new Rect(Screen.width/2-432.24f/2, Screen.height/2+310.8f/2, 256, 128), ShopSlotBgTex);
				
				
				// Each page is 350 px wide. From one page in or further, the left button goes back
				// one page, so -700 on page 3 becomes -350 on page 2. Otherwise it snaps back to 0
				// and page 1.
				if(GUI.Button(new Rect(Screen.width/2-409.42f/2, Screen.height/2+323.62f/2, 64, 64), string.Empty, Invens.BtnLeft))
				{
					if(WindowsScrollX <= -350)
					{
						WindowsScrollX = WindowsScrollX + 350;
		                PageNumber--;
					}
					else
					{
		                WindowsScrollX = 0;
		                PageNumber = 1;
					}
				}
				
				
				// The right button moves 350 px at a time only while above -2100. That allows at
				// most six steps, from 0 to -2100 and from page 1 to 7, which matches MaxNumber.
				if( GUI.Button( new Rect(Screen.width/2-73.5f/2, Screen.height/2+323.62f/2, 64, 64), string.Empty, Invens.BtnRight))
				{
					if(WindowsScrollX > -2100)
					{
						WindowsScrollX = WindowsScrollX - 350;
		                PageNumber++;
					}	
				}
				
				// Page indicator reading "current / total" from digit icons; NumberIcon needs
				// entries up to index 7.
				GUI.DrawTexture(new Rect(Screen.width/2-240.46f/2, Screen.height/2+357.84f/2, 23, 30), Invens.NumberIcon[PageNumber]);				//#페이지 셋팅
				GUI.DrawTexture(new Rect(Screen.width/2-198.36f/2, Screen.height/2+357.84f/2, 23, 30), Invens.EtcNumberIcon[2]);				//#인벤토리 페이지 '/' 그리기
				
				GUI.DrawTexture(new Rect(Screen.width/2-155.16f/2, Screen.height/2+357.84f/2, 23, 30), Invens.NumberIcon[MaxNumber]);				//#인벤토리 페이지 숫자 셋팅..
				
				// The grid is rebuilt every OnGUI call, so both counters start again at 0 each
				// frame.
				TotalCount = 0;
				ItemIndex = 0;
				
				// The group is 347 px wide and clips to two 172 px columns at x 0 and 175. With
				// the scroll at -350 × (p-1), page p shows columns 2p-2 and 2p-1. Coordinates
				// inside the group are relative to its corner.
				GUI.BeginGroup(new Rect(140.5f, 105.5f, 347, 266.57f));
				
				// 14 columns × 2 rows gives 28 cells, counted column by column. TotalCount
				// advances after each cell, so in a frame without a click, column 3 row 1 reads
				// entry 7.
				for( int i=0; i<14; i++)
				{
					for( int j=0; j<2; j++)
					{
						if(bSelectWeaponSlot)
						{
							// A weapon's item number indexes WeaponInvenIconSlot styles directly.
							// Clicking a filled cell records the cell and item and opens the
							// weapon popup. Empty cells use style 0 and only move the highlight.
							ItemIndex = BuyWpnItemSlotIndex[TotalCount];
							
							if(ItemIndex != 0)
							{
								if(GUI.Button (new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.WeaponInvenIconSlot[ItemIndex]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
									ItemSlotSelectIndex = TotalCount;
									ItemSelect = ItemIndex;
									bItemSlotSelect = true;
		
									bUseItemSlotSelect = false;
									bUpperItemSlotSelect = false;
									bCashItemSlotSelect = false;
									bCashMoneyItemSlotSelect = false;
									break;
								}
							}
							else
							{
								if(GUI.Button (new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.WeaponInvenIconSlot[0]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
								}
							}
						}
						if(bSelectUseItemSlot)
						{
							ItemIndex = BuyUseItemSlotIndex[TotalCount];
							
							if(ItemIndex != 0)
							{
								// The consumable icon is looked up through
								// UseIteminfo[n-1].Iconid, because slot values are 1-based item
								// numbers.
								if(GUI.Button (new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.UseItemInvenIconSlot[playerinven.UseIteminfo[ItemIndex-1].Iconid]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
									ItemSlotSelectIndex = TotalCount;
									UseItemSelect = ItemIndex;
									bUseItemSlotSelect = true;
									
									bItemSlotSelect = false;
									bUpperItemSlotSelect = false;
									bCashItemSlotSelect = false;
									bCashMoneyItemSlotSelect = false;
									break;
								}
								
								// Draws a stack count over the icon when Flage2 is above 1: a
								// prefix icon and then up to three digits. The hundreds digit is
								// drawn only when non-zero, and the tens digit when non-zero or
								// after a hundreds digit. So 105 draws 1,0,5, while 25 draws 2,5.
								if(playerinven.UseIteminfo[ItemIndex-1].Flage2 > 1)
								{
									GUI.DrawTexture(new Rect(i*175+WindowsScrollX+103.45f, j*125+82.5f, 23, 30), Invens.EtcNumberIcon[1]);
										
									int Value = playerinven.UseIteminfo[ItemIndex-1].Flage2/100;
									int Value2 = playerinven.UseIteminfo[ItemIndex-1].Flage2%100;
									bool bStart = false;
									
									if(Value != 0)
									{
										GUI.DrawTexture(new Rect(i*175+WindowsScrollX+115.45f, j*125+82.5f, 23, 30), Invens.NumberIcon[Value]);
										bStart = true;
									}
									
									Value = Value2/10;
									
									if(Value != 0  || bStart == true)
									{
										GUI.DrawTexture(new Rect(i*175+WindowsScrollX+127.45f, j*125+82.5f, 23, 30), Invens.NumberIcon[Value]);
									}	
									
									Value = Value2%10;
									GUI.DrawTexture(new Rect(i*175+WindowsScrollX+139.45f, j*125+82.5f, 23, 30), Invens.NumberIcon[Value]);
								}
							}
							else
							{
								if(GUI.Button(new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.UseItemInvenIconSlot[0]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
								}
							}
						}
						if(bSelectUperSlot)
						{
							ItemIndex = BuyUpperItemSlotIndex[TotalCount];
							if(ItemIndex != 0)
							{
								// Jacket cells use the item number directly as the
								// JacketInvenIconSlot style index.
								if(GUI.Button (new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.JacketInvenIconSlot[ItemIndex]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
									ItemSlotSelectIndex = TotalCount;
									ItemSelect = ItemIndex;
									bUpperItemSlotSelect = true;
									bUseItemSlotSelect = false;
									bItemSlotSelect = false;
									bCashItemSlotSelect = false;
									bCashMoneyItemSlotSelect = false;
									break;
								}
							}
							else
							{
								if(GUI.Button(new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.JacketInvenIconSlot[0]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
								}
							}
						}
						if(bSelectCashItemSlot)
						{
							ItemIndex = BuyCashItemSlotIndex[TotalCount];
							
							if(ItemIndex != 0)
							{
								// Cash-item cells index CashItemInvenIconSlot directly and store
								// the pick in CashItemSelect.
								if(GUI.Button(new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.CashItemInvenIconSlot[ItemIndex]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
									ItemSlotSelectIndex = TotalCount;
									CashItemSelect = ItemIndex;
									bCashItemSlotSelect = true;
									
									bItemSlotSelect = false;
									bUseItemSlotSelect = false;
									bCashMoneyItemSlotSelect = false;
									break;
								}
							}
							else
							{
								if(GUI.Button(new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.CashItemInvenIconSlot[0]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
								}
							}
						}
						
						if(bSelectCashMoneyItemSlot)
						{
							ItemIndex = BuyCashMoneyItemSlotIndex[TotalCount];
							
							if(ItemIndex != 0)
							{
								// Cash-pack cells index CashMoneyItemInvenIconSlot directly; a
								// click stores CashMoneyItemSelect and opens the cash-pack popup.
								if(GUI.Button(new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.CashMoneyItemInvenIconSlot[ItemIndex]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
									ItemSlotSelectIndex = TotalCount;
									CashMoneyItemSelect = ItemIndex;
									bCashMoneyItemSlotSelect = true;
									
									bItemSlotSelect = false;
									bUseItemSlotSelect = false;
									bCashItemSlotSelect = false;
									break;
								}
							}
							else
							{
								if(GUI.Button(new Rect(i*175+WindowsScrollX, j*125+20, 172, 122), string.Empty, Invens.CashMoneyItemInvenIconSlot[0]))
								{
									ItemSlotSelectX = i;
									ItemSlotSelectY = j;
								}
							}
						}	
						TotalCount++;
					}
				}
				
				// The highlight follows the last clicked cell, filled or empty, and shifts with
				// the scroll like the cells.
				GUI.DrawTexture(new Rect(ItemSlotSelectX*175+WindowsScrollX, ItemSlotSelectY*125+20, 172, 122), Invens.ItemSelectBigSlot);
				
				GUI.EndGroup();
				
				// Weapon detail popup, redrawn every frame while bItemSlotSelect holds. Catalog
				// data comes from WeaponItemInfo[n-1]. A positive Money means the weapon is priced
				// in game money; otherwise its CashMoney price is shown with the cash icon.
				if(bItemSlotSelect == true && ItemSelect != 0)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-716.88f/2, Screen.height/2-477.24f/2, 512, 512), SellMessagePopup);
					
					GUI.DrawTexture(new Rect(Screen.width/2-436.26f/2, Screen.height/2-171.42f/2, 45, 45), Invens.ItemInvenIconSlot[ItemSelect]);
					GUI.DrawTexture(new Rect(Screen.width/2-514.22f/2, Screen.height/2-9.36f/2, 310, 118), Invens.ItemInvenIconShotSlot[ItemSelect]);
					
					GUI.DrawTexture(new Rect(Screen.width/2-656.26f/2, Screen.height/2+275.558f/2, 256, 32), PopupItemMoneyBar);
					
					if(playerinven.WeaponItemInfo[ItemSelect-1].Money > 0)
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemMoney);
						GUI.color = Color.yellow;
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+287.66f/2, 150, 30), "" + playerinven.WeaponItemInfo[ItemSelect-1].Money);
						GUI.color = Color.white;
					}
					else
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemCashMoney);
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+287.66f/2, 150, 30), "" + playerinven.WeaponItemInfo[ItemSelect-1].CashMoney);
					}
					
					GUI.Label(new Rect(Screen.width/2-143, Screen.height/2-192.68f/2, 150, 30), "" + playerinven.WeaponItemInfo[ItemSelect-1].Name);
					
					string allStringWeapon = playerinven.WeaponItemInfo[ItemSelect-1].ReLoad.ToString();
					
					// Reload, bullet speed and damage values, each after its localized caption
					// from TalkList entries 26 to 28.
					GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-77, 150, 90), "" + Invens.TalkList[26]+ allStringWeapon);
					allStringWeapon = playerinven.WeaponItemInfo[ItemSelect-1].BulletSpeed.ToString();
					GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-125.42f/2, 150, 30), "" + Invens.TalkList[27] + allStringWeapon);
					allStringWeapon = playerinven.WeaponItemInfo[ItemSelect-1].Damage.ToString();
					GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-97.34f/2, 150, 30), "" + Invens.TalkList[28] + allStringWeapon);
					
					if(bSelectWeaponSlot == true) 
					{	
						// Buy closes the detail popup and chooses the next dialog. If GameMoney is
						// 500 and the price is 800 game money, bNomoney is set. Otherwise
						// bBuyWpnItem opens the confirmation. The currency compared is the one the
						// weapon is priced in.
						if(GUI.Button(new Rect(Screen.width/2-(119.38f/2), Screen.height/2+(254.14f/2), 128, 64), string.Empty, BtnBuy))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;
							bItemSlotSelect = false;
							
							if(playerinven.WeaponItemInfo[ItemSelect-1].Money > 0)
							{
								if(playerinven.GameMoney < playerinven.WeaponItemInfo[ItemSelect-1].Money)
								{
									bNomoney = true;
									bBuyWpnItem = false;
								}
								else			//#클라아이템 돈 혹은 캐쉬 체크      돈이 있으면 여기부터..
								{
									bNomoney    = false;
									bBuyWpnItem = true;
								}
							}
							else
							{
								if(playerinven.CashMoney < playerinven.WeaponItemInfo[ItemSelect-1].CashMoney)
								{
									bNomoney = true;
									bBuyWpnItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyWpnItem = true;
								}
							}
							
							bBuyItem = false;
						}
						// The close button dismisses the popup without buying.
						if(GUI.Button(new Rect(Screen.width/2+(70.36f/2), Screen.height/2-(299.6f/2), 32, 32), string.Empty, BtnBuyNo))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;
							bItemSlotSelect = false;
							bBuyItem = false;
							bBuyWpnItem = false;
						}
					}
					
					GUI.enabled = false;
				}
				
				// 반창용 패치키트 ==============================================
				if(bUseItemSlotSelect == true && UseItemSelect != 0)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2 - (716.88f/2), Screen.height/2-(477.24f/2), 512, 512), SellMessagePopup);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(436.26f/2), Screen.height/2-(171.42f/2), 45, 45), Invens.ItemInvenUseItemIconSlot[playerinven.UseIteminfo[UseItemSelect-1].Iconid]);
					
					// 아이템을 구입하는 창에 선택한 아이템에 금액을 배경 그리기 btnbuy
					GUI.DrawTexture(new Rect(Screen.width/2-(656.26f/2), Screen.height/2+(275.558f/2), 256, 32), PopupItemMoneyBar);
					
					if(playerinven.UseIteminfo[UseItemSelect-1].money > 0)
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemMoney);
						GUI.color = Color.yellow;
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+(287.66f/2), 150, 30), "" + playerinven.UseIteminfo[UseItemSelect-1].money);
						GUI.color = Color.white;
					}
					else
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemCashMoney);
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+(287.66f/2), 150, 30), "" + playerinven.UseIteminfo[UseItemSelect-1].cashMoney);
					}
					
					GUI.Label(new Rect(Screen.width/2-(263.08f/2), Screen.height/2-(148.5f/2), 150, 30), "" + playerinven.UseIteminfo[UseItemSelect-1].Name);
					
					// 아이템 설명 문구 출력
					if(playerinven.UseIteminfo[UseItemSelect-1].Type == 1)
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 2)
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 3)
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 4) // 이벤트 아이템용
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 5)
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 6)
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 7)
					{
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					
					if(bSelectUseItemSlot == true)
					{
						
						// Same price routing as the weapon Buy, using the consumable's money and
						// cashMoney fields and raising bBuyUseItem.
						if(GUI.Button(new Rect(Screen.width/2-(119.38f/2), Screen.height/2+(254.14f/2), 128, 64), string.Empty, BtnBuy))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;	
							bUseItemSlotSelect = false;
							
							if(playerinven.UseIteminfo[UseItemSelect-1].money > 0)
							{
								if(playerinven.GameMoney < playerinven.UseIteminfo[UseItemSelect-1].money)
								{
									bNomoney = true;
									bBuyUseItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyUseItem = true;
								}
							}
							else
							{
								if(playerinven.CashMoney < playerinven.UseIteminfo[UseItemSelect-1].cashMoney)
								{
									bNomoney = true;
									bBuyUseItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyUseItem = true;
								}
							}
							bBuyItem = false;
						}
						if(GUI.Button(new Rect(Screen.width/2+(70.36f/2), Screen.height/2-(299.6f/2), 32, 32), string.Empty, BtnBuyNo))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;	
							bUseItemSlotSelect = false;
							bBuyItem = false;
							bBuyUseItem = false;
						}
					}
					
					GUI.enabled = false;
				}
				
				// Cash-item popup, drawn when bCashItemSlotSelect is set and CashMoneyItemSelect
				// is non-zero. Its contents read UseIteminfo[UseItemSelect-1]. Type 1 shows Flage1
				// as UpHP, type 2 shows it as UpMp, and type 3 shows Flage2 as the level and
				// Flage1 as the success rate.
				if(bCashItemSlotSelect == true && CashMoneyItemSelect != 0)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-(716.88f/2), Screen.height/2-(477.24f/2), 512, 512), SellMessagePopup);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(436.26f/2), Screen.height/2-(171.42f/2), 45, 45), Invens.ItemInvenUseItemIconSlot[UseItemSelect]);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(656.26f/2), Screen.height/2+(275.558f/2), 256, 32), PopupItemMoneyBar);
					
					if(playerinven.UseIteminfo[UseItemSelect-1].money > 0)
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemMoney);
						GUI.color = Color.yellow;
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+(287.66f/2), 150, 30), "" + playerinven.UseIteminfo[UseItemSelect-1].money);
						GUI.color = Color.white;
					}
					else
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemCashMoney);
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+(287.66f/2), 150, 30), "" + playerinven.UseIteminfo[UseItemSelect-1].cashMoney);
					}
					
					GUI.Label(new Rect(Screen.width/2-(447.06f/2), Screen.height/2-(228.462f/2), 150, 30), "" + playerinven.UseIteminfo[UseItemSelect-1].Name);
					
					// 아이템 설명 문구 출력
					if(playerinven.UseIteminfo[UseItemSelect-1].Type == 1)
					{
						string s = "" + playerinven.UseIteminfo[UseItemSelect-1].Flage1;
						GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(139.36f/2)-14.45f, 150, 30), "UpHP : " + s);
						
						s = "" + playerinven.UseIteminfo[UseItemSelect-1].CoolTime;
						GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(115.36f/2)-10.45f, 150, 30), "CoolTime : " + s);
						
						GUI.Label(new Rect(Screen.width/2-288.8f/2, Screen.height/2, 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 2)
					{
						string s = "" + playerinven.UseIteminfo[UseItemSelect-1].Flage1;
						GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(139.36f/2)-14.45f, 150, 30), "UpMp : " + s);
						
						s = "" + playerinven.UseIteminfo[UseItemSelect-1].CoolTime;
						GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(115.36f/2)-10.45f, 150, 30), "CoolTime : " + s);
						
						GUI.Label(new Rect(Screen.width/2-(288.8f/2), Screen.height/2,  150, 30),  " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 3)
					{
						string s = "" + playerinven.UseIteminfo[UseItemSelect-1].Flage2;
						GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(139.36f/2)-14.45f, 150, 30), "Level : " + s);
						
						s = "" + playerinven.UseIteminfo[UseItemSelect-1].Flage1;
						GUI.Label(new Rect( Screen.width/2-148, Screen.height/2-(115.36f/2)-10.45f, 150, 30), "Success Rate : " + s);
						
						GUI.Label(new Rect(Screen.width/2-(288.8f/2), Screen.height/2,  150, 30),  " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 4) // 이벤트 아이템용
					{
						GUI.Label(new Rect( Screen.width/2-(288.8f/2), Screen.height/2, 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 5)
					{
						GUI.Label(new Rect(Screen.width/2-288.8f/2, Screen.height/2, 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 6)
					{
						GUI.Label(new Rect(Screen.width/2-(288.8f/2), Screen.height/2, 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					else if(playerinven.UseIteminfo[UseItemSelect-1].Type == 7)
					{
						GUI.Label(new Rect(Screen.width/2-(288.8f/2), Screen.height/2, 150, 30), " <Infomation>");
						GUI.Label(new Rect(Screen.width/2-(465.7f/2), Screen.height/2+(42.86f/2), 220, 280), "" + playerinven.UseIteminfo[UseItemSelect-1].info);
					}
					
					// Buy and close appear only while the consumable tab is active, and Buy routes
					// into the consumable confirmation (bBuyUseItem).
					if(bSelectUseItemSlot == true)
					{
						
						if(GUI.Button(new Rect(Screen.width/2-(119.38f/2), Screen.height/2+(254.14f/2), 128, 64), string.Empty, BtnBuy))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;	
							bUseItemSlotSelect = false;
							
							if(playerinven.UseIteminfo[UseItemSelect-1].money > 0)
							{
								if(playerinven.GameMoney < playerinven.UseIteminfo[UseItemSelect-1].money)
								{
									bNomoney = true;
									bBuyUseItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyUseItem = true;
								}
							}
							else
							{
								if(playerinven.CashMoney < playerinven.UseIteminfo[UseItemSelect-1].cashMoney)
								{
									bNomoney = true;
									bBuyUseItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyUseItem = true;
								}
							}
							bBuyItem = false;
						}
						if(GUI.Button(new Rect(Screen.width/2+(70.36f/2), Screen.height/2-(299.6f/2), 32, 32), string.Empty, BtnBuyNo))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;	
							bUseItemSlotSelect = false;
							bBuyItem = false;
							bBuyUseItem = false;
						}
					}
					
					GUI.enabled = false;
				}
				
				// Cash-pack popup. Types 1 and 4 show the CP amount, type 2 shows the gold amount,
				// and the price is CashBuyMoney after a "$" sign.
				if(bCashMoneyItemSlotSelect == true && CashMoneyItemSelect != 0) // 캐쉬로 구입 
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-(716.88f/2), Screen.height/2-(477.24f/2), 512, 512), SellMessagePopup);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(436.26f/2), Screen.height/2-(171.42f/2), 45, 45), Invens.ItemInvenCashMoneyItemIconSlot[CashMoneyItemSelect]);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(656.26f/2), Screen.height/2+(275.558f/2), 256, 32), PopupItemMoneyBar);
					
					if(playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Type == 1)
					{
						GUI.color = Color.green;
						GUI.Label(new Rect(Screen.width/2-149, Screen.height/2-62, 300, 30), "" + "CP   + " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Cp);
						GUI.color = Color.white;
					}
					if(playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Type == 2)
					{
						GUI.color = Color.yellow;
						GUI.Label(new Rect(Screen.width/2-149, Screen.height/2-62, 300, 30), "" + "Gold    + " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Gold);
						GUI.color = Color.white;
					}
					if(playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Type == 4)
					{
						GUI.color = Color.green;
						GUI.Label(new Rect(Screen.width/2-149, Screen.height/2-62, 150, 30), "" + "CP   + " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Cp);
						GUI.color = Color.white;
					}
					
					GUI.Label(new Rect(Screen.width/2-(447.06f/2), Screen.height/2+(290.26f/2), 150, 30), "" + "$  " + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].CashBuyMoney);
					GUI.Label(new Rect(Screen.width/2-(295.6f/2), Screen.height/2-(176.68f/2), 300, 30), "" + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Name);
					GUI.Label(new Rect(Screen.width/2-(468.22f/2), Screen.height/2+(29.36f/2), 200, 430), "" + playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].info);
					
					if(bSelectCashMoneyItemSlot == true) 
					{
						
						// Buy skips any balance check and goes straight to the confirmation,
						// because payment is handled by InApp.
						if(GUI.Button(new Rect(Screen.width/2-(119.38f/2), Screen.height/2+(254.14f/2), 128, 64), string.Empty, BtnBuy))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;
							bCashMoneyItemSlotSelect = false;
							
							bNomoney = false;
							bBuyCashMoneyItem = true;
							
							bBuyItem = false;
						}
						if(GUI.Button(new Rect(Screen.width/2+(70.36f/2), Screen.height/2-(299.6f/2), 32, 32), string.Empty, BtnBuyNo))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;
							bCashMoneyItemSlotSelect = false;	
							bBuyItem = false;
							bBuyCashMoneyItem = false;
						}
					}
					
					GUI.enabled = false;
				}
				
				// Jacket detail popup reading SteamTongItem1[n-1]; HP, MP and attack values follow
				// TalkList captions 29 to 31.
				if(bUpperItemSlotSelect == true && ItemSelect != 0)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-716.88f/2, Screen.height/2-477.24f/2, 512, 512), SellMessagePopup);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(436.26f/2), Screen.height/2-(171.42f/2), 45, 45), Invens.ItemInvenJacketIconSlot[ItemSelect]);
					
					// 설명 정보 보여주는 곳
					GUI.Label(new Rect(Screen.width/2-(468.22f/2), Screen.height/2+(29.36f/2), 200, 430), "" + playerinven.SteamTongItem1[ItemSelect -1].info);
					
					GUI.DrawTexture(new Rect(Screen.width/2-(656.26f/2), Screen.height/2+(275.558f/2), 256, 32), PopupItemMoneyBar);
					
					if(playerinven.SteamTongItem1[ItemSelect-1].money > 0)
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemMoney);
						GUI.color = Color.yellow;
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+(287.66f/2), 150, 30), "" + playerinven.SteamTongItem1[ItemSelect-1].money);
						GUI.color = Color.white;
					}
					else
					{
						GUI.DrawTexture(new Rect(Screen.width/2-(540/2), Screen.height/2+(276.86f/2), 32, 32), PopupSelectItemCashMoney);
						GUI.Label(new Rect(Screen.width/2-393.12f/2, Screen.height/2+(287.66f/2), 150, 30), "" + playerinven.SteamTongItem1[ItemSelect-1].cashMoney);
					}
					GUI.Label(new Rect(Screen.width/2-(300.62f/2), Screen.height/2-189.2f/2, 150, 30), "" + playerinven.SteamTongItem1[ItemSelect - 1].Name);
					
					string allStringWeapon = (playerinven.SteamTongItem1[ItemSelect -1].AddHp.ToString());  // 갑옷아이템 체력값
					
					GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(117.36f/2)-14.45f, 150, 30), "" + Invens.TalkList[29] + allStringWeapon);
					allStringWeapon = playerinven.SteamTongItem1[ItemSelect -1].AddMp.ToString(); // 갑옷아이템 마나값
					GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(89.36f/2)-14.45f, 150, 30), "" + Invens.TalkList[30] + allStringWeapon);
					allStringWeapon = playerinven.SteamTongItem1[ItemSelect -1].AttackRate.ToString(); // 갑옷아이템 값 표시
					GUI.Label(new Rect(Screen.width/2-148, Screen.height/2-(64.76f/2)-14.45f, 150, 30), "" + Invens.TalkList[31] + allStringWeapon);
					
					if(bSelectUperSlot == true) 
					{	
						// This Buy leaves bUpperItemSlotSelect set, so the detail popup stays
						// drawn under the confirmation. The confirmation's OK clears the flag,
						// while No leaves the popup open.
						if(GUI.Button(new Rect(Screen.width/2-(119.38f/2), Screen.height/2+(254.14f/2), 128, 64), string.Empty, BtnBuy))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;
							
							if(playerinven.SteamTongItem1[ItemSelect-1].money > 0)
							{
								if(playerinven.GameMoney < playerinven.SteamTongItem1[ItemSelect-1].money)
								{
									bNomoney = true;
									bBuyUpperItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyUpperItem = true;
								}
							}
							else
							{
								if(playerinven.CashMoney < playerinven.SteamTongItem1[ItemSelect-1].cashMoney)
								{
									bNomoney = true;
									bBuyUpperItem = false;
								}
								else
								{
									bNomoney = false;
									bBuyUpperItem = true;
								}
							}
							bBuyItem = false;
						}
						if(GUI.Button(new Rect(Screen.width/2+(70.36f/2), Screen.height/2-(299.6f/2), 32, 32), string.Empty, BtnBuyNo))
						{
							bPopUpWin = false;
							bEQUIPFlag = false;	
							bUpperItemSlotSelect = false;
							bBuyItem = false;
							bBuyUpperItem = false;
						}
					}
					
					GUI.enabled = false;
				}
				
				
				
				// Drawn after every detail popup, so it appears on top of them. The red message is
				// entry 12 from XmlTalk, and OK clears bNomoney.
				if(bNomoney)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-160, 512, 256), Invens.EquipBg);
					GUI.color = Color.red;
					GUI.Label(new Rect(Screen.width/2-34, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(12).Talk01);
					GUI.color = Color.white;
					if(GUI.Button(new Rect(Screen.width/2-(69.16f/2), Screen.height/2-(8.54f/2), 128, 64), string.Empty, Invens.BtnInvenOK))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
					}
				}
				
				// #구입부분 (무기)================================================================
				if(!bNomoney && bBuyWpnItem)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-160, 512, 256), Invens.EquipBg);
					
					// Languages 0 uses a different x offset for the message, which is XmlTalk
					// entry 14.
					if(Invens.Languages == 0)
					{
						GUI.Label(new Rect(Screen.width/2-34, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					else
					{
						GUI.Label(new Rect(Screen.width/2-126, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					
					// OK places the weapon in the first ItemSlotIndex entry equal to 0 and copies
					// its stats from WeaponItemInfo[n-1]. With slots {4,0,0} and n=9, slot 1
					// receives 9 and the stats of WeaponItemInfo[8]. The price is then taken from
					// the currency it is priced in. With no free slot nothing is bought or
					// charged.
					if(GUI.Button(new Rect(Screen.width/2-90, Screen.height/2, 128, 64), string.Empty, Invens.BtnInvenOK))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyWpnItem = false;
						
						int index = ItemSelect;
						DisplayIndexWpn = index;
						
						// 구입 무기 정보를 플레이어 정보에 옴기기
						long Num = playerinven.ItemSlotIndex.GetLongLength(0);
						bool bBoughtWpn = false;
							
						for(int i=0; i<Num; i++)
						{
							if(playerinven.ItemSlotIndex[i]==0)
							{
								playerinven.ItemSlotIndex[i] = index;
								bBoughtWpn = true;
								
								playerinven.PlayerWeaponItemInfo[i].BulletCount =  playerinven.WeaponItemInfo[index-1].BulletCount;
								playerinven.PlayerWeaponItemInfo[i].BulletDist = playerinven.WeaponItemInfo[index-1].BulletDist;
								playerinven.PlayerWeaponItemInfo[i].BulletLifeTime = playerinven.WeaponItemInfo[index-1].BulletLifeTime;
								playerinven.PlayerWeaponItemInfo[i].BulletSpeed = playerinven.WeaponItemInfo[index-1].BulletSpeed;
								playerinven.PlayerWeaponItemInfo[i].CombinLev = playerinven.WeaponItemInfo[index-1].CombinLev;
								playerinven.PlayerWeaponItemInfo[i].Damage = playerinven.WeaponItemInfo[index-1].Damage;
								playerinven.PlayerWeaponItemInfo[i].IconIndex = playerinven.WeaponItemInfo[index-1].IconIndex;
								playerinven.PlayerWeaponItemInfo[i].Level = playerinven.WeaponItemInfo[index-1].Level;
								playerinven.PlayerWeaponItemInfo[i].Money = playerinven.WeaponItemInfo[index-1].Money;
								playerinven.PlayerWeaponItemInfo[i].ReLoad = playerinven.WeaponItemInfo[index-1].ReLoad;
								playerinven.PlayerWeaponItemInfo[i].Name = playerinven.WeaponItemInfo[index-1].Name;
								playerinven.PlayerWeaponItemInfo[i].CashMoney = playerinven.WeaponItemInfo[index-1].CashMoney;
								playerinven.PlayerWeaponItemInfo[i].SellMoney = playerinven.WeaponItemInfo[index-1].SellMoney;
								
								if(playerinven.WeaponItemInfo[index-1].Money > 0)
								{
									playerinven.GameMoney = playerinven.GameMoney - playerinven.WeaponItemInfo[index-1].Money ;	
								}
								else
								{
									playerinven.CashMoney = playerinven.CashMoney - playerinven.WeaponItemInfo[index-1].CashMoney ;	
								}
								
								break;
							}
						}
						
						// An active quest of type 1 is completed by any weapon when QuestSellId is
						// 0, or only by weapon n otherwise; it is counted only if a slot was
						// filled.
						if(bBoughtWpn && playerinven.Questinfo.bQuestSell == true)
						{
							if(playerinven.Questinfo.QuestSellType == 1) // #클라아이템 무기사기 (퀘스트)
							{
								if(playerinven.Questinfo.QuestSellId == 0)
								{
									playerinven.Questinfo.bQuestResultSell = true;	
								}
								else if(playerinven.Questinfo.QuestSellId == index)
								{
									playerinven.Questinfo.bQuestResultSell = true;	
								}
							}	
						}
						// bGameSave is set whether or not a slot was free.
						Invens.bGameSave = true;
					}
					if(GUI.Button(new Rect(Screen.width/2+(88/2), Screen.height/2, 128, 64), string.Empty, Invens.BtnSellNo))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyWpnItem = false;
					}
				}
				
				// #구입부분 (반창용)==============================================================
				if(!bNomoney && bBuyUseItem)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-160, 512, 256), Invens.EquipBg);
					
					if(Invens.Languages == 0)
					{
						GUI.Label(new Rect(Screen.width/2-34, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					else
					{
						GUI.Label(new Rect(Screen.width/2-126, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					
					if(GUI.Button(new Rect(Screen.width/2-90, Screen.height/2, 128, 64), string.Empty, Invens.BtnInvenOK))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyUseItem = false;
						
						int index = UseItemSelect;
						DisplayIndexWpn = index;
						
						// One pass records the first empty slot and looks for a stack whose slot
						// value equals n or the item's Flage3. A found stack grows by Flage2.
						// Otherwise the empty slot gets Flage3 if that is non-zero, else n, with
						// size Flage2. With slots {3,0,5}, n=5 and Flage2=10, slot 2 grows by 10;
						// with n=7, slot 1 becomes 7 with size 10.
						int num = playerinven.UseItemSlotIndex.GetLength(0);
						bool buyOk = false;
						int foundIndex = 0;
						int emptyIndex = -1;
		//#클라아이템 반창용같은 아이템을 가지고 있는지, 빈 슬롯이 어디인지 확인
						for(int i = 0; i < num; i++)
						{
							if(playerinven.UseItemSlotIndex[i] == 0 && emptyIndex < 0)
							{
								emptyIndex = i;
							}
							if(playerinven.UseItemSlotIndex[i] == index || playerinven.UseIteminfo[UseItemSelect-1].Flage3 == playerinven.UseItemSlotIndex[i])
							{
								// Requiring a non-zero slot keeps a zero Flage3 from matching an
								// empty slot as an existing stack.
								if(playerinven.UseItemSlotIndex[i] != 0)
								{
									buyOk = true;
									foundIndex = i;
									break;	
								}
							}
						}	
						
		//#클라아이템 가지고 있을 경우( 기존꺼에 추가 )
						if(buyOk)
						{
							playerinven.UseItemSlotSize[foundIndex] = playerinven.UseItemSlotSize[foundIndex] + playerinven.UseIteminfo[index-1].Flage2;
							
							if(playerinven.UseIteminfo[index-1].money > 0)
							{
								playerinven.GameMoney = playerinven.GameMoney - playerinven.UseIteminfo[index-1].money;
							}
							else
							{
								playerinven.CashMoney = playerinven.CashMoney - playerinven.UseIteminfo[index-1].cashMoney;
							}
						}
		//#클라아이템 없을 경우(처음 구입하는 경우)
						else
						{
							Debug.Log("tttsdd"+emptyIndex);
							// If there is neither a stack nor an empty slot, nothing changes and
							// nothing is charged.
							if(emptyIndex >= 0 && playerinven.UseItemSlotIndex[emptyIndex] == 0)
							{
								buyOk = true;
								if(playerinven.UseIteminfo[index-1].Flage3 != 0)
								{
									playerinven.UseItemSlotIndex[emptyIndex] = playerinven.UseIteminfo[UseItemSelect-1].Flage3;
									playerinven.UseItemSlotSize[emptyIndex] = playerinven.UseIteminfo[index-1].Flage2;
								}
								else
								{
									playerinven.UseItemSlotIndex[emptyIndex] = index;
									playerinven.UseItemSlotSize[emptyIndex] = playerinven.UseIteminfo[index-1].Flage2;
								}
								
								if(playerinven.UseIteminfo[index-1].money > 0)
								{
									playerinven.GameMoney = playerinven.GameMoney - playerinven.UseIteminfo[index-1].money;
								}
								else
								{
									playerinven.CashMoney = playerinven.CashMoney - playerinven.UseIteminfo[index-1].cashMoney;
								}
							}
						}
						
						// Unlike the weapon check, this one ignores QuestSellType and needs
						// QuestSellId to equal n.
						if(buyOk && playerinven.Questinfo.bQuestSell == true)
						{
							if(playerinven.Questinfo.QuestSellId == index)
							{
								playerinven.Questinfo.bQuestResultSell = true;	
							}
						}

						Invens.bGameSave = true;
					}
					if(GUI.Button(new Rect(Screen.width/2+(88/2), Screen.height/2, 128, 64), string.Empty, Invens.BtnSellNo))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyUseItem = false;
					}
				}
				
				// #윗옷 갑옷 구입부분===============================================================
				if(!bNomoney && bBuyUpperItem)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-160, 512, 256), Invens.EquipBg);
				
					if(Invens.Languages == 0)
					{
						GUI.Label(new Rect(Screen.width/2-34, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					else
					{
						GUI.Label(new Rect(Screen.width/2-126, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					
					// OK stores n in the first JacketSlotIndex entry equal to 0 and charges the
					// price; no stats are copied. Clearing bUpperItemSlotSelect closes the detail
					// popup still drawn underneath.
					if(GUI.Button(new Rect(Screen.width/2-90, Screen.height/2, 128, 64), string.Empty, Invens.BtnInvenOK))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyUpperItem = false;
						
						int index = ItemSelect;
						DisplayIndexWpn = index;
						
						// 구입 윗옷 정보를 플레이어 정보에 옴기기
						long num = playerinven.JacketSlotIndex.GetLongLength(0);
						
						bUpperItemSlotSelect = false;
		
						for(int i = 0; i < num; i++)
						{
							if(playerinven.JacketSlotIndex[i] == 0)
							{
								playerinven.JacketSlotIndex[i] = index;
								
								if(playerinven.SteamTongItem1[index-1].money > 0)
								{
									playerinven.GameMoney = playerinven.GameMoney - playerinven.SteamTongItem1[index-1].money;
								}
								else
								{
									playerinven.CashMoney = playerinven.CashMoney - playerinven.SteamTongItem1[index-1].cashMoney;
								}
								
								break;
							}
						}
						Invens.bGameSave = true;
					}
					if(GUI.Button(new Rect(Screen.width/2+(88/2), Screen.height/2, 128, 64), string.Empty, Invens.BtnSellNo))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyUpperItem = false;
					}
				}
				// #캐쉬로만 구입부분===============================================================
				if(!bNomoney && bBuyCashMoneyItem)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-160, 512, 256), Invens.EquipBg);
				
					if(Invens.Languages == 0)
					{
						GUI.Label(new Rect(Screen.width/2-34, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					else
					{
						GUI.Label(new Rect(Screen.width/2-126, Screen.height/2-(139.36f/2), 400, 30), "" + XmlTalk.GetInfo(14).Talk01);
					}
					// The product id is the catalog entry's Nums string. Any login result other
					// than the literal "not logined." buys through the hub with User_UID;
					// otherwise InApp.BuyItem is used. No balance changes here, since bCkCashBuy
					// only starts the polling in Update.
					if(GUI.Button(new Rect(Screen.width/2-90, Screen.height/2, 128, 64), string.Empty, Invens.BtnInvenOK))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyCashMoneyItem = false;
						
						int index = CashMoneyItemSelect;
						
						DisplayIndexWpn = index;
						
						string ItemIdx = playerinven.CashMoneyIteminfoData[CashMoneyItemSelect-1].Nums;
						
						HubConnect.GetCurrentUser();
						
						if(!HubConnect.User_Hub_LoginResult.Equals("not logined."))
						{
							InApp.BuyItemHub(ItemIdx, HubConnect.User_UID);
						}
						else
						{
							InApp.BuyItem(ItemIdx);
						}
						bCkCashBuy = true;
					}
					if(GUI.Button(new Rect(Screen.width/2+(88/2), Screen.height/2, 128, 64), string.Empty, Invens.BtnSellNo))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bNomoney = false;
						bBuyCashMoneyItem = false;
					}
				}
				
				// Finds the catalog entry whose Nums equals the reported id. Type 1 adds Cp to
				// CashMoney, and type 2 adds Gold to GameMoney, so 5000 gold on 1200 gives 6200.
				// Other types, or no match, credit nothing. In every case InApp.BuyItemFinish
				// runs, the hand-off state is cleared and the success popup opens.
				if(bBuyCashItemSuccess)
				{
					for(int i = 0; i < playerinven.CashMoneyIteminfoData.GetLength(0); i++)
					{
						if(bBuySuccessID.Equals(playerinven.CashMoneyIteminfoData[i].Nums))
						{
							if(playerinven.CashMoneyIteminfoData[i].Type == 1)	//#CP 충전
							{
								playerinven.CashMoney += playerinven.CashMoneyIteminfoData[i].Cp;
								Invens.bGameSave = true;
								
								break;
							}
							else if(playerinven.CashMoneyIteminfoData[i].Type == 2) //#Game Money 충전
							{
								playerinven.GameMoney += playerinven.CashMoneyIteminfoData[i].Gold;
								Invens.bGameSave = true;
								
								break;
							}
							
						}
					}
					
					InApp.BuyItemFinish();
					
					bBuyCashItemSuccess = false;
					bDisplayBuySuccess = true;
					bBuySuccessID = string.Empty;
					bCkCashBuy = false;
				}
				
				// The success popup shows TalkList entry 35, and its OK button dismisses it.
				if(bDisplayBuySuccess)
				{
					bPopUpWin = true;
					GUI.enabled = true;
					GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-160, 512, 256), Invens.EquipBg);
					
					if(Invens.Languages == 0)
					{
						GUI.Label(new Rect(Screen.width/2-34, Screen.height/2-(139.36f/2), 420, 30), "" + Invens.TalkList[35]);
					}
					else
					{
						GUI.Label(new Rect(Screen.width/2-110, Screen.height/2-(139.36f/2), 420, 30), "" + Invens.TalkList[35]);
					}
					
					if(GUI.Button(new Rect(Screen.width/2-34, Screen.height/2, 128, 64), string.Empty, Invens.BtnInvenOK))
					{
						bPopUpWin = false;
						GUI.enabled = false;
						bDisplayBuySuccess = false;
					}
				}
				
			} // bShopOpn != 0  상점의 버튼들을 만들어 놓은 부분
		} // bTalk != false
		
		
	}
	
}
