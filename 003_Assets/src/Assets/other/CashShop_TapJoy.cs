/*
 * Cash shop screen, drawn only while Invens.bCashShop is set. It shows both currencies and a
 * horizontally dragged row of ten item slots. Tapping the same item twice starts a store purchase
 * through InApp, using the hub variant when a hub user is logged in, and then sets bCkCashBuy.
 * Update polls InApp for success while that flag is set. The next OnGUI credits CashMoney or
 * GameMoney by item type, asks Invens to save, closes the purchase and shows a success popup.
 * Banner ads are shown or hidden through Mopub unless the ad-removal flag is set.
 */
using UnityEngine;

public class CashShop : MonoBehaviour
{
		/// <summary>
		/// Flat slot index into BuyCashMoneyItemSlotIndex, reset to 0 on every OnGUI pass before
		/// the grid is drawn.
		/// </summary>
		private int TotalCount = 0;
		private int ItemIndex = 0;
		/// <summary>
		/// Item id of the previous tap; a tap on a slot whose id matches it triggers a purchase,
		/// and any other id only selects.
		/// </summary>
		private int OldItemIndex = 0;
	
		public InventoryWin Invens;
		public playerInventoryList playerinven;
	
		private int ItemSlotSelectX = 0;
		private int ItemSlotSelectY = 0;
		private int ItemSlotSelectIndex = 0;
		private int CashMoneyItemSelect = 0;
		private float WindowsScrollX = 0;



		private bool bCashMoneyItemSlotSelect = false;
		private bool bSelectCashMoneyItemSlot = false;

		/// <summary>
		/// Each entry is an item id: 0 draws an empty slot with style 0, and id n uses style n-1
		/// and CashMoneyIteminfoData[n-1]. The grid reads ten entries.
		/// </summary>
		public int[] BuyCashItemSlotIndex;
		public int[] BuyCashMoneyItemSlotIndex;
	
		public Texture BgCashShop;
		public GUIStyle BtnCashBack;
		public float TexPosX;
		public float TexPosY;
	
		public DRATADEXMopubScript Mopub;
		public DRATADEXTapjoySrcipt TapJoy;
		public InAppScript InApp;
		public GUIStyle BtnTapJoyBtn;
	
		public bool bIntShowAdMob;
		private bool bBuyCashItemSuccess = false;
		public bool bDisplayBuySuccess = false;
		private string bBuySuccessID = string.Empty;

	/// <summary>
	/// Set after a purchase request so that Update polls InApp; it is cleared once success is seen.
	/// </summary>
	private bool bCkCashBuy = false;
	public  InitinfoCharic other;


		void Start ()
		{
				// Services are looked up on the object tagged "info"; if none is found, the fields
				// keep their assigned values.
				GameObject gObject = GameObject.FindGameObjectWithTag ("info");
				if (gObject != null) {
						Mopub = gObject.GetComponent ("DRATADEXMopubScript") as DRATADEXMopubScript;
						TapJoy = gObject.GetComponent ("DRATADEXTapjoySrcipt") as DRATADEXTapjoySrcipt;
						InApp = gObject.GetComponent ("InAppScript") as InAppScript;	
						other = gObject.GetComponent ("InitinfoCharic") as InitinfoCharic;	
						HubConnect = gObject.GetComponent("menuGUI") as menuGUI;
						bIntShowAdMob = false;
				}
				bBuyCashItemSuccess = false;
				bDisplayBuySuccess = false;
				bBuySuccessID = string.Empty;
				bBuySuccess = false;
				bCkCashBuy = false;
	bPopUpWin = false;
	// Left scroll limit; the row can be dragged from +10 down to this value.
	fScrollBasic = -1395f;
		}
	
		void Update ()
		{
				if (Invens.bCashShop && bCkCashBuy) {
						bBuySuccess = InApp.GetBuyItemSuccess ();
						if (bBuySuccess) {
								bBuySuccessID = InApp.GetBuyItemSuccessItemID ();
								bBuyCashItemSuccess = true;

								bCkCashBuy = false;
						}
				}
		}
	public GUIStyle[] CashMoneyItemInvenIconSlot;
	public menuGUI HubConnect;
	private bool bBuySuccess = false;
	public CrystalOptionSaveLoad OptSaveLoad;
	public bool bPopUpWin;
	public GUISkin FontSkin;
		void OnGUI ()
		{
				if (Invens.bCashShop) {
						GUI.DrawTexture (new Rect (0, 0, 800, 480), BgCashShop);
			// While the success popup is up, the controls drawn before it are disabled, so only
			// its OK button responds.
			if(bPopUpWin)
			{
			GUI.enabled = false;
			}
			else
			{
			GUI.enabled = true;
			}
			if(other != null)
			{
			// With ads removed, slots holding item ids 11 or 12 are emptied and the scroll limit
			// shrinks to -1043.3; repeating this each frame changes nothing further.
			if(other.bRemovead)
			{
				int count = BuyCashMoneyItemSlotIndex.GetLength(0);
				for(int i = 0 ; i < count;++i)
				{
					if(BuyCashMoneyItemSlotIndex[i] == 11 || BuyCashMoneyItemSlotIndex[i] == 12)
					{
						BuyCashMoneyItemSlotIndex[i] = 0;
						fScrollBasic = -1043.3f;
						
					}
				}
			}
			}
						GUI.color = Color.green;
						GUI.Label (new Rect (Screen.width / 2 + 318.16f, Screen.height / 2 - 213.67f, 270, 100), "" + playerinven.CashMoney);
						GUI.color = Color.white;

						GUI.color = Color.yellow;
						GUI.Label (new Rect (Screen.width / 2 + 187.13f, Screen.height / 2 - 213.67f, 270, 100), "" + playerinven.GameMoney);
						GUI.color = Color.white;

						// The back button closes the shop only when the "info" component exists,
						// and it hides the banner unless ads were removed.
						if (GUI.Button (new Rect (Screen.width / 2 - 400, Screen.height / 2 - 190, 64, 64), "", BtnCashBack) && other != null) {
				if(!other.bRemovead)
				{
								Mopub.HideAD ();
				}
								bIntShowAdMob = false;
								Invens.bCashShop = false;
								return;
						}

			if (GUI.Button (new Rect (Screen.width / 2 + 165.3f, Screen.height / 2 + 177.38f, 197f, 47.5f), "", BtnTapJoyBtn)) {
				
				Invens.bTapJoyShowChk = true;
			}
						
						TotalCount = 0;
						ItemIndex = 0;
						if (Input.touchCount > 0) {
								Touch touch = Input.GetTouch (0);
								if (touch.phase == TouchPhase.Moved) {
					
										Debug.Log ("Scroll X:" + WindowsScrollX);
										// Half the finger's horizontal delta is applied, then the
										// result is clamped; a -40 pixel drag moves the row by
										// -20.
										WindowsScrollX += Input.GetTouch (0).deltaPosition.x * 0.5f;

							if(WindowsScrollX > 10f)
							{
											WindowsScrollX = 10f;
							
							}
							if(WindowsScrollX <fScrollBasic )
							{
											WindowsScrollX = fScrollBasic;
							}

				}
						}
						
						GUI.BeginGroup (new Rect (Screen.width / 2 - 351, Screen.height / 2 - 138, 700.1f, 266.57f));
						// Ten columns with one row, spaced 175 pixels apart and shifted by the
						// scroll offset inside a clipping group.
						for (int i=0; i<10; i++) {
								for (int j=0; j<1; j++) {
					
										ItemIndex = BuyCashMoneyItemSlotIndex [TotalCount];
					
					
										if (ItemIndex != 0) {
												if (GUI.Button (new Rect (i * 175 + WindowsScrollX, j * 125 + 20, 172f, 244f), "", CashMoneyItemInvenIconSlot [ItemIndex - 1])) {
							
							ItemSlotSelectX = i;
							ItemSlotSelectY = j;
							ItemSlotSelectIndex = TotalCount;
							CashMoneyItemSelect = ItemIndex;
							
							// A first tap only records the item as selected and highlights it; a
							// second tap on the same item id raises the purchase flag handled
							// below.
							if (OldItemIndex == ItemIndex) {
								
																bCashMoneyItemSlotSelect = true;
																break;
								
							}
							 else { 
																OldItemIndex = ItemIndex;
																bCashMoneyItemSlotSelect = false;
							}
							
												}
										} else {
												if (GUI.Button (new Rect (i * 175 + WindowsScrollX, j * 125 + 20, 172f, 244f), "", CashMoneyItemInvenIconSlot [0])) {
						
						ItemSlotSelectX = i;
						ItemSlotSelectY = j;
												}
										}
					
					
										TotalCount++;
								}
						}
			
						// The highlight frame follows the last tapped column, including empty
						// slots.
						GUI.DrawTexture (new Rect (ItemSlotSelectX * 175 + WindowsScrollX, ItemSlotSelectY * 125 + 20, 172f, 244f), Invens.ItemSelectBigSlot);
						GUI.EndGroup ();
			if (bCashMoneyItemSlotSelect) {
				// The selected item's Nums string serves as the store product id.
				string strBuyItems = playerinven.CashMoneyIteminfoData[CashMoneyItemSelect - 1].Nums;

	HubConnect.GetCurrentUser();
	// The login check compares the hub result against one exact string; any other value counts as
	// logged in and sends the user's UID with the purchase.
	if(!HubConnect.User_Hub_LoginResult.Equals("not logined."))
	{
						InApp.BuyItemHub(strBuyItems,HubConnect.User_UID);
	}			else
	{
					InApp.BuyItem(strBuyItems);
	}
	
				bCkCashBuy = true;
				bCashMoneyItemSlotSelect = false;
			
			}

			if (bBuyCashItemSuccess) {
				// Credits the first item whose Nums matches the purchased id: Type 1 adds Cp to
				// CashMoney, and Type 2 adds Gold to GameMoney. Other types credit nothing but are
				// still finished below.
				for (int i = 0; i < playerinven.CashMoneyIteminfoData.GetLength (0); ++i) {
										if (bBuySuccessID.Equals (playerinven.CashMoneyIteminfoData [i].Nums)) {
						if(playerinven.CashMoneyIteminfoData[i].Type == 1)
						{
										playerinven.CashMoney += playerinven.CashMoneyIteminfoData[i].Cp;
										Invens.bGameSave = true;
											break;
						}
						else if(playerinven.CashMoneyIteminfoData[i].Type == 2)
						{
							playerinven.GameMoney += playerinven.CashMoneyIteminfoData[i].Gold;
												Invens.bGameSave = true;
											break;
											
						}
					}
				}
				// The store purchase is closed and the flags are reset whether or not a matching
				// item was credited.
				InApp.BuyItemFinish ();
				bBuyCashItemSuccess = false;
				bDisplayBuySuccess = true;
				bBuySuccessID = string.Empty;
				bCkCashBuy = false;
			}
			
			if (bDisplayBuySuccess) {
				GUI.skin = FontSkin;
				bPopUpWin = true;
				GUI.enabled = true;
				GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), Invens.EquipBg);
				// Language 0 places the message further right than the others; the text itself is
				// entry 35 of Invens.TalkList.
				if(Invens.Languages == 0)
				{
					GUI.Label (new Rect (Screen.width / 2 - 34, Screen.height / 2 - 69.68f, 420, 30),string.Empty+ Invens.TalkList [35]);
				}
				else
				{
					GUI.Label (new Rect (Screen.width / 2 - 110, Screen.height / 2 - 69.68f, 420, 30),string.Empty+ Invens.TalkList [35]);
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 34, Screen.height / 2, 128, 64), "", Invens.BtnInvenOK)) {
					bPopUpWin = false;
					GUI.enabled = false;
					bDisplayBuySuccess = false;
				}
				
			}
			
			if(other != null)
			{
			if(!other.bRemovead)
			{
				// The banner is requested only once per visit, because bIntShowAdMob stays set
				// until the back button clears it.
				if (!bIntShowAdMob) {
						Mopub.LeftDownShow ();
						bIntShowAdMob = true;
				}
			}
			}
				}
		}
		public float fScrollBasic = -1395f;

}
