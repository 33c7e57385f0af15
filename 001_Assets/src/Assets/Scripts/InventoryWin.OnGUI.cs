/*
 * Draws the in-game character menu with Unity's immediate-mode GUI and applies each click to
 * fields of InventoryWin and of the player objects it holds. OnGUI runs once per GUI event, so
 * each pass redraws everything from the current flags. A click usually only raises a flag, and a
 * later pass sees that flag and draws the matching confirm popup, whose buttons then change
 * inventory, equipment, stats or skills. A top strip opens or closes the menu, pausing game time
 * and swapping cameras, and a level-up check runs on every pass. SelectMenu picks one of five
 * pages (character, items, skills, quests, collection/combine), and GUI.enabled is switched off
 * around popups so only the popup's own buttons respond.
 */
using UnityEngine;

public partial class InventoryWin : MonoBehaviour
{
	/// <summary>
	/// Virtual, so a subclass can replace the whole menu. Unity calls it for every GUI event
	/// (layout, repaint, input), so each step here may run several times per frame and must give
	/// the same result when repeated.
	/// </summary>
	public virtual void OnGUI()
	{
		// While the cash shop is open, nothing of this menu is drawn and the level-up check below
		// is skipped as well. The shop flag is raised by the button at the foot of the character
		// page.
		if(bCashShop == true)
		{
		return;
		}
		// The open/close strip appears only when no NPC talk, mini map, start guide, moving UI or
		// talk state is active and the player is alive. The level-up check after this block runs
		// whether or not this condition holds.
		if (bTalkNpc == false && bMiniMapView == false && bStartGuideChk == false && bDengoenMovingUI == false && ChkTalk == false && !(HealthObj.dead))
		{
			// Menu closed and no item update running: only the back button is offered, and it
			// opens the menu.
			if (!ChkInvenBtn && bItemUpdateProcess == false)
			{
				Debug.Log("QuestCompensationNoDisplay:"+QuestCompensationNoDisplay);
					// While a quest reward display is pending, the button is hidden, so the menu
					// can't be opened over it.
					if(QuestCompensationNoDisplay ==false)
					{
				if (GUI.Button (new Rect (30, Screen.height / 2 - 221.56f, 64, 64), "", BackBtn)) {
					BtnSoundCall ();
					binitProgressQuest=false;
					CrySlotSelectLevel = 0;
					ItemSlotSelectIndex = 0;
					// bChkQuit is raised by this opening path and cleared by the close button
					// further down.
					bChkQuit = true;
					// Opening lands on the character page (SelectMenu 0). The value 5 used when
					// closing matches none of the page blocks below, so no page is drawn.
					if (ChkInvenBtn == false) {
						ChkInvenBtn = true;
						SelectMenu = 0;	
						// Game time is scaled down to almost nothing while the menu is open, and
						// 1.0 restores normal speed when it closes.
						Time.timeScale=0.00001f;
					} else {
						ChkInvenBtn = false;
						SelectMenu = 5;	
						Time.timeScale=1.0f;
					}

					// The two cameras are kept mutually exclusive: whichever is enabled is
					// switched off and the other switched on. Whenever CameraTYPE2 becomes the
					// active one, it is moved to the same fixed position.
					if(((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled == true)
					{
					((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled = false;
					((Camera)CameraTYPE2.GetComponent(typeof(Camera))).enabled = true;
					CameraTYPE2.transform.position=new Vector3(-6.46f, -9.62f, 10.44f);
					}
					else
					{
					((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled = true;
					((Camera)CameraTYPE2.GetComponent(typeof(Camera))).enabled = false;
					}
			}}
			} else {	
				// Reached while the menu is open, or while an item update blocks the closed-state
				// button. A header strip is drawn behind the tabs.
				GUI.DrawTexture (new Rect (0, 0, 800, 64), BackReLifeTex);
				// The close button is hidden while any equip, delete, sell, skill or generic popup
				// is pending, so the menu can't be closed in the middle of a dialog.
				if (bEQUIPFlag == false && bDelItemPopup == false && bSellFlag == false && bSkillLearn == false && bUnEquip == false && bSkillEq == false && bPopupWnd == false && bItemUpdateProcess == false) {
						Debug.Log("QuestCompensationNoDisplay:"+QuestCompensationNoDisplay);
						if(QuestCompensationNoDisplay ==false)
						{
		
						// Toggles the menu. When it closes, the combine selections are wiped so
						// the collection page starts empty the next time it opens.
						if (GUI.Button (new Rect (6.26f, Screen.height / 2 - 237, 64, 64), "", BackInvenBtn)) {
								BtnSoundCall ();
								bChkQuit = false;
								CrySlotSelectLevel = 0;
								ItemSlotSelectIndex = 0;
								if (ChkInvenBtn == false) {
										ChkInvenBtn = true;
										SelectMenu = 0;	
										Time.timeScale = 0;
								} else {
										ChkInvenBtn = false;
										SelectMenu = 5;	
										Time.timeScale = 1.0f;
										// CombinItemSlotIndx uses 0 for an empty combine slot,
										// while CombinSelectInvenIndx uses -1 for no inventory
										// slot chosen. Only the first two CombinSelectInvenIndx
										// entries are reset here.
										CombinItemSlotIndx [0] = 0;
										CombinItemSlotIndx [1] = 0;
										CombinItemSlotIndx [2] = 0;
										CombinSelectInvenIndx [0] = -1;
										CombinSelectInvenIndx [1] = -1;
										CombinItemSlotCombinLv [0] = 0;
										CombinItemSlotCombinLv [1] = 0;
										CombinItemCount = 0;
										LvUpItemIdx = 0;
										bItemCombinSlotSelect = false;
										bSelectUseItemSlot = false;
								bCombinCrystal = false;
					}
												// Flips the camera pair again, which reverses the
												// swap made when the menu opened.
												if(((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled == true)
												{
												((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled = false;
												((Camera)CameraTYPE2.GetComponent(typeof(Camera))).enabled = true;
												CameraTYPE2.transform.position=new Vector3(-6.46f, -9.62f, 10.44f);
												}
												else
												{
												((Camera)OrgCamera.GetComponent(typeof(Camera))).enabled = true;
												((Camera)CameraTYPE2.GetComponent(typeof(Camera))).enabled = false;
												}
								}
					}
			}
		}
		}

		

		// Experience progress as a fraction of the current level's MaxExp, read from table row
		// MyLevel - 1 because levels are 1-based. The value feeds both the level-up test and the
		// width of the experience bar on the character page.
		float TempExpFloat = 0;

		TempExpFloat = HealthObj.MyExp / infomation.PcLvinfoList [HealthObj.MyLevel - 1].MaxExp;
		
		
		// Level-up fires once the fraction reaches 1 and the level is below 20. Example: MyExp 150
		// against MaxExp 100 gives 1.5, so the level rises and MyExp is set to 0, which drops the
		// 50 surplus. Because MyExp is zeroed, the repeated OnGUI calls in the same frame don't
		// level up again.
		if (TempExpFloat >= 1.0f && HealthObj.MyLevel<20) {
			HealthObj.MyLevel++;
			HealthObj.MyExp=0;
			// Max HP and mana grow by the difference between the table rows for the new and the
			// old level, so bonuses already added by equipment are kept. Example: going from level
			// 2 to 3 adds PcLvinfoList[2].HP - PcLvinfoList[1].HP.
			HealthObj.maxHealth = HealthObj.maxHealth + (infomation.PcLvinfoList [HealthObj.MyLevel - 1].HP - infomation.PcLvinfoList [HealthObj.MyLevel - 2].HP);
			HealthObj.maxMana = HealthObj.maxMana + (infomation.PcLvinfoList [HealthObj.MyLevel - 1].Mana - infomation.PcLvinfoList [HealthObj.MyLevel - 2].Mana);
			// A level-up refills health and mana to the new maxima.
			HealthObj.health=HealthObj.maxHealth;
			HealthObj.Mana=HealthObj.maxMana;
			// A skill point is granted only on the listed levels, not on every level.
			if(HealthObj.MyLevel ==3 || HealthObj.MyLevel ==5 || HealthObj.MyLevel ==7 || HealthObj.MyLevel ==9 || HealthObj.MyLevel ==11 || HealthObj.MyLevel ==13 || HealthObj.MyLevel ==15 || HealthObj.MyLevel ==19)
			PlayerInven.SkillPoint= PlayerInven.SkillPoint+1;
			GameObject goTemp;
			// The effect is spawned at the player, then parented to the player with local position
			// and rotation zeroed so it follows the player. It is removed after 1.8 seconds.
			goTemp = Instantiate (LvUpEffect, Player.transform.position, Player.transform.rotation) as GameObject;
			goTemp.transform.parent = Player.transform;
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.transform.localRotation = Quaternion.identity;
			DestroyObject (goTemp, 1.8f);
			// Marks the new level for saving through bGameSave, the same flag the sell actions
			// raise.
			bGameSave = true;
		}
		// Everything from here to the end of the method is drawn only while the menu is open, and
		// SelectMenu decides which page.
		if (ChkInvenBtn == true) {
			GUI.skin = FontSkin;	

// Tabs are disabled while any popup or item update is pending, so the page can't change under an
// open dialog. This is also the GUI.enabled value every page starts from on each pass, which keeps
// a page's own controls inert while a popup opened on an earlier pass is still up.
if (bCashShop == true || bEQUIPFlag == true || bSellFlag == true || bSkillLearn == true || bUnEquip == true || bSkillEq == true || bPopupWnd == true || bItemUpdateProcess == true)
GUI.enabled = false;
							else
GUI.enabled = true;		
							// Each tab button sets SelectMenu and clears the slot selection and
							// grid cursor. The first four tabs also empty the combine slots, while
							// the collection tab (4) keeps them.
							if (GUI.Button (new Rect (Screen.width / 2 - 195.93f, Screen.height / 2 - 228.01f, 128, 64), "", MenuCharic)) {
							BtnSoundCall ();
							SelectMenu = 0;	
							ItemSlotSelectIndex = 0;
							CrySlotSelectLevel = 0;
							ItemSlotSelectX = 0;
							ItemSlotSelectY = 0;
							CombinItemSlotIndx [0] = 0;						
							CombinItemSlotIndx [1] = 0;
							CombinItemSlotIndx [2] = 0;
							CombinSelectInvenIndx [0] = -1;
							CombinSelectInvenIndx [1] = -1;
							CombinItemSlotCombinLv [0] = 0;
							CombinItemSlotCombinLv [1] = 0;
							CombinItemCount = 0;
							LvUpItemIdx = 0;
					}

			if (GUI.Button (new Rect (Screen.width / 2 - 49.39f, Screen.height / 2 - 228.01f, 64, 64), "", MenuItems)) {
							BtnSoundCall ();
							SelectMenu = 1;	
							ItemSlotSelectIndex = 0;
							CrySlotSelectLevel = 0;
							ItemSlotSelectX = 0;
							ItemSlotSelectY = 0;
							CombinItemSlotIndx [0] = 0;						
							CombinItemSlotIndx [1] = 0;
							CombinItemSlotIndx [2] = 0;
							CombinSelectInvenIndx [0] = -1;
							CombinSelectInvenIndx [1] = -1;
							CombinItemSlotCombinLv [0] = 0;
							CombinItemSlotCombinLv [1] = 0;
							CombinItemCount = 0;
							LvUpItemIdx = 0;
					}
			if (GUI.Button (new Rect (Screen.width / 2 + 43.11f, Screen.height / 2 - 228.01f, 64, 64), "", MenuSkill)) {
							BtnSoundCall ();
							SelectMenu = 2;
							ItemSlotSelectIndex = 0;
							CrySlotSelectLevel = 0;
							ItemSlotSelectX = 0;
							ItemSlotSelectY = 0;											
							CombinItemSlotIndx [0] = 0;						
							CombinItemSlotIndx [1] = 0;
							CombinItemSlotIndx [2] = 0;
							CombinSelectInvenIndx [0] = -1;
							CombinSelectInvenIndx [1] = -1;
							CombinItemSlotCombinLv [0] = 0;
							CombinItemSlotCombinLv [1] = 0;
							CombinItemCount = 0;
							LvUpItemIdx = 0;
					}
			if (GUI.Button (new Rect (Screen.width / 2 + 135.17f, Screen.height / 2 - 228.01f, 90, 64), "", MenuQuest)) {
							BtnSoundCall ();
							SelectMenu = 3;		
							ItemSlotSelectIndex = 0;
							CrySlotSelectLevel = 0;
							ItemSlotSelectX = 0;
							ItemSlotSelectY = 0;
							CombinItemSlotIndx [0] = 0;						
							CombinItemSlotIndx [1] = 0;
							CombinItemSlotIndx [2] = 0;
							CombinSelectInvenIndx [0] = -1;
							CombinSelectInvenIndx [1] = -1;
							CombinItemSlotCombinLv [0] = 0;
							CombinItemSlotCombinLv [1] = 0;
							CombinItemCount = 0;
							LvUpItemIdx = 0;
			bInitBtnChk = true; //퀘스트에서 ture
			// Opening the quest tab raises bQuestInitBtnChk as well as bInitBtnChk. The quest
			// page's own buttons raise bInitBtnChk again.
			bQuestInitBtnChk = true;
					}
			if (GUI.Button (new Rect (Screen.width / 2 + 240.16f, Screen.height / 2 - 228.01f, 128, 64), "", MenuCollection)) {
							BtnSoundCall ();
							SelectMenu = 4;	
							ItemSlotSelectIndex = 0;
							CrySlotSelectLevel = 0;
							ItemSlotSelectX = 0;
							ItemSlotSelectY = 0;
					}

			// Overlays the highlighted icon on the active tab using the same rectangle as its
			// button. ClickMainMenuIcon is indexed by SelectMenu.
			if (SelectMenu == 0)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 195.93f, Screen.height / 2 - 228.01f, 128, 64), ClickMainMenuIcon [0]);
			else if (SelectMenu == 1)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 49.39f, Screen.height / 2 - 228.01f, 64, 64), ClickMainMenuIcon [1]);
			else if (SelectMenu == 2)
				GUI.DrawTexture (new Rect (Screen.width / 2 + 43.11f, Screen.height / 2 - 228.01f, 64, 64), ClickMainMenuIcon [2]);
			else if (SelectMenu == 3)
				GUI.DrawTexture (new Rect (Screen.width / 2 + 135.17f, Screen.height / 2 - 228.01f, 90, 64), ClickMainMenuIcon [3]);
			else if (SelectMenu == 4)
				GUI.DrawTexture (new Rect (Screen.width / 2 + 240.16f, Screen.height / 2 - 228.01f, 128, 64), ClickMainMenuIcon [4]);
				
			//Equ 캐릭터 정보
			int Len, Len2;
			// Character page: money, experience, level, four-digit stat readouts and the cash shop
			// entry.
			if (SelectMenu == 0) {
				bSkillNoOpen = true;
				GUI.DrawTexture (new Rect (-17.48f, Screen.height / 2 - 234.23f, 512, 512), BackInfo);
				GUI.DrawTexture (new Rect (Screen.width / 2 + 92.21f, Screen.height / 2 - 238.25f, 256, 512), BackCharic);
				if (GUI.Button (new Rect (Screen.width / 2 + 334.7f, Screen.height / 2 - 121, 64, 256), "", BackCharicterSelect))
								bBackCharicSelectApp = true;

			// Cash and game money readouts. GUI.color is set back to white after the yellow label
			// so later labels aren't tinted.
			GUI.DrawTexture(new Rect( Screen.width/2+150.45f,Screen.height/2+137.5f, 134, 28), BackCashBox);			
			GUI.Label(new Rect(Screen.width/2+223.58f,Screen.height/2+140.53f, 270, 100), ""+PlayerInven.CashMoney);
			GUI.DrawTexture(new Rect( Screen.width/2+150.45f,Screen.height/2+163.5f, 134, 28), BackMoney);			
			GUI.color = Color.yellow;
			GUI.Label(new Rect(Screen.width/2+223.58f, Screen.height/2+166.53f, 270, 100), ""+PlayerInven.GameMoney);
							GUI.color = Color.white;
			Len = 0;
			Len2 = 0;
			// Data1 is taken from infomation by level only for levels 1 to 5. At higher levels it
			// keeps whatever value it last held.
			if (HealthObj.MyLevel == 1)
				Data1 = infomation.Data1;
			if (HealthObj.MyLevel == 2)
				Data1 = infomation.Data2;
			if (HealthObj.MyLevel == 3)
				Data1 = infomation.Data3;
			if (HealthObj.MyLevel == 4)
				Data1 = infomation.Data4;
			if (HealthObj.MyLevel == 5)
				Data1 = infomation.Data5;
			// The bar's width scales with TempExpFloat: at 0.5 it fills 116.5 of its 233 pixels.
			GUI.DrawTexture (new Rect (Screen.width / 2 - 243.94f, Screen.height / 2 + 155.75f, 233 * TempExpFloat, 16), ExpBar);
			bool ChkNoZero = false;

			// Level is drawn as two digit images, tens then ones, and both are always drawn: level
			// 7 shows 0 and 7, level 12 shows 1 and 2.
			Len = HealthObj.MyLevel/10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 147.11f, Screen.height / 2 - 88.87f, 30, 35), NumberLevIcon[Len]);
			Len = HealthObj.MyLevel % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 128.11f, Screen.height / 2 - 88.87f, 30, 35), NumberLevIcon[Len]);
			
			

			// The next four blocks each draw a value of up to four digits with leading zeros
			// hidden. A digit is drawn once it, or any digit before it, is non-zero, and the ones
			// digit is always drawn. Example: 1250 draws 1, 2, 5, 0; 85 draws only 8 and 5; 0
			// draws a single 0. Each digit has a fixed slot, so shorter numbers keep their right
			// edge aligned.
			ChkNoZero = false;
			
			// The (int) casts truncate, so a maximum of 99.9 is shown as 99.
			Len = (int)(HealthObj.maxHealth / 1000);
			Len2 = (int)(HealthObj.maxHealth % 1000);
									
			if (Len != 0) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 93.64f, Screen.height / 2 - 1.84f, 23, 30), NumberIcon [Len]);
				ChkNoZero = true;				
			}
			Len = Len2 / 100;
			Len2 %= 100;
			if (Len != 0 || ChkNoZero == true) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 78.65f, Screen.height / 2 - 1.84f, 23, 30), NumberIcon [Len]);
			ChkNoZero = true;
			}	
			Len = Len2 / 10;
			if (Len != 0 || ChkNoZero == true)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 63.65f, Screen.height / 2 - 1.84f, 23, 30), NumberIcon [Len]);
			Len = Len2 % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 48.65f, Screen.height / 2 - 1.84f, 23, 30), NumberIcon [Len]);

			ChkNoZero = false;

			Len = (int)(HealthObj.maxMana / 1000); 
			Len2 = (int)(HealthObj.maxMana % 1000);
			
			if (Len != 0) 
				{
				GUI.DrawTexture (new Rect (Screen.width / 2 - 93.64f, Screen.height / 2 + 24.56f, 23, 30), NumberIcon [Len]);
				ChkNoZero = true;				
			}

			Len = Len2 / 100;
			Len2 %= 100;
			if (Len != 0 || ChkNoZero == true) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 78.65f, Screen.height / 2 + 24.56f, 23, 30), NumberIcon [Len]);
				ChkNoZero = true;
			}	
			Len = Len2 / 10;
			if (Len != 0 || ChkNoZero == true)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 63.65f, Screen.height / 2 + 24.56f, 23, 30), NumberIcon [Len]);
			Len = Len2 % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 48.65f, Screen.height / 2 + 24.56f, 23, 30), NumberIcon [Len]);

			ChkNoZero = false;
			
			// Critical, resistance and speed come straight from the level table row, so equipment
			// does not change them on this page.
			Len = (int)(infomation.PcLvinfoList [HealthObj.MyLevel - 1].Critical / 1000);
			Len2 = (int)(infomation.PcLvinfoList [HealthObj.MyLevel - 1].Critical % 1000);
										
			if (Len != 0) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 93.64f, Screen.height / 2 + 55.79f, 23, 30), NumberIcon [Len]);
				ChkNoZero = true;				
			}
			Len = Len2 / 100;
			Len2 %= 100;
			if (Len != 0 || ChkNoZero == true) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 78.65f, Screen.height / 2 + 55.79f, 23, 30), NumberIcon [Len]);
			ChkNoZero = true;
			}	
			Len = Len2 / 10;
			if (Len != 0 || ChkNoZero == true)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 63.65f, Screen.height / 2 + 55.79f, 23, 30), NumberIcon [Len]);
			Len = Len2 % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 48.65f, Screen.height / 2 + 55.79f, 23, 30), NumberIcon [Len]);
						
			//Avoid
			ChkNoZero = false;
			
			Len = (int)(infomation.PcLvinfoList [HealthObj.MyLevel - 1].Resistance / 1000);
			Len2 = (int)(infomation.PcLvinfoList [HealthObj.MyLevel - 1].Resistance % 1000);
										
			if (Len != 0) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 93.64f, Screen.height / 2 + 87.67f, 23, 30), NumberIcon [Len]);
				ChkNoZero = true;				
			}
			Len = Len2 / 100;
			Len2 %= 100;
			if (Len != 0 || ChkNoZero == true) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 78.65f, Screen.height / 2 + 87.67f, 23, 30), NumberIcon [Len]);
			ChkNoZero = true;
			}	
			Len = Len2 / 10;
			if (Len != 0 || ChkNoZero == true)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 63.65f, Screen.height / 2 + 87.67f, 23, 30), NumberIcon [Len]);
			Len = Len2 % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 48.65f, Screen.height / 2 + 87.67f, 23, 30), NumberIcon [Len]);
			
			//Move Speed			
			ChkNoZero = false;
			
			Len = (int)(infomation.PcLvinfoList [HealthObj.MyLevel - 1].Speed / 1000);
			Len2 = (int)(infomation.PcLvinfoList [HealthObj.MyLevel - 1].Speed % 1000);
										
			if (Len != 0) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 93.64f, Screen.height / 2 + 118.17f, 23, 30), NumberIcon [Len]);
				ChkNoZero = true;				
			}
			Len = Len2 / 100;
			Len2 %= 100;
			if (Len != 0 || ChkNoZero == true) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - 78.65f, Screen.height / 2 + 118.17f, 23, 30), NumberIcon [Len]);
			ChkNoZero = true;
			}	
			Len = Len2 / 10;
			if (Len != 0 || ChkNoZero == true)
				GUI.DrawTexture (new Rect (Screen.width / 2 - 63.65f, Screen.height / 2 + 118.17f, 23, 30), NumberIcon [Len]);
			Len = Len2 % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 - 48.65f, Screen.height / 2 + 118.17f, 23, 30), NumberIcon [Len]);
			
			//Cur Exp
			
			int CurExp = (int)(HealthObj.MyExp);
						
			// Current experience is truncated to a whole number before it is printed next to the
			// level's MaxExp.
			GUI.Label (new Rect (Screen.width / 2 - 145, Screen.height / 2 + 154, 300, 30), "" + CurExp.ToString() + " / " +infomation.PcLvinfoList[ HealthObj.MyLevel - 1].MaxExp);
			
			//name
			GUI.Label (new Rect (Screen.width / 2 - 150, Screen.height / 2 - 47, 200, 30), "Steamer");
			// Opening the cash shop sets bCashShop and returns at once, so nothing else is drawn
			// this pass. The guard at the top of OnGUI then keeps the menu hidden until the flag
			// is cleared.
			if (GUI.Button(new Rect(Screen.width/2+91.7f, Screen.height/2+186.9f, 256, 64),"", BtnCashItemShop))
			{
				bCashShop = true;	
				return;
			}
			}
			//캐릭터 정보
			

			// Equ 아이템 창
			if (SelectMenu == 1) {
					// Item page. If no category is chosen yet, the upper-wear list is selected by
					// default.
					if(!bSelectUperSlot && !bSelectWeaponSlot && !bSelectUseItemSlot && !bSelectCashItemSlot)
						bSelectUperSlot=true;
				bSkillNoOpen = true;
				GUI.DrawTexture (new Rect (Screen.width / 2 - 433.24f, Screen.height / 2 - 224.52f, 512, 512), CollectionBg);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 37.24f, Screen.height / 2 - 238.71f, 512, 512), CharacterItemSlotBg);
			GUI.DrawTexture(new Rect( Screen.width/2+150.45f,Screen.height/2+137.5f, 134, 28), BackCashBox);			
			GUI.Label(new Rect(Screen.width/2+223.58f,Screen.height/2+140.53f, 270, 100), ""+PlayerInven.CashMoney);
			GUI.DrawTexture(new Rect( Screen.width/2+150.45f,Screen.height/2+163.5f, 134, 28), BackMoney);			
			GUI.color = Color.yellow;
			GUI.Label(new Rect(Screen.width/2+223.58f, Screen.height/2+166.53f, 270, 100), ""+PlayerInven.GameMoney);
							GUI.color = Color.white;

				// The four category buttons are mutually exclusive: each sets its own flag, clears
				// the other three, returns to page 1 and records iSelectItemType. iSelectItemType
				// only chooses the highlight drawn below.
				if (GUI.Button (new Rect (Screen.width / 2 - 329.29f, Screen.height / 2 - 163.71f, 64, 64), "", BtnUperItem)) {
						bSelectUperSlot = true;
						bSelectWeaponSlot = false;
						bSelectUseItemSlot = false;
						bSelectCashItemSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;
						BtnSoundCall();
						ItemSelectIndex = 0;
						iSelectItemType = 1;
				}

				if (GUI.Button (new Rect (Screen.width / 2 - 248.24f, Screen.height / 2 - 163.71f, 64, 64), "", BtnWeapon)) {			
						bSelectWeaponSlot = true;
						bSelectUperSlot = false;
						bSelectUseItemSlot = false;
						bSelectCashItemSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;
						BtnSoundCall();
						ItemSelectIndex = 0;
						iSelectItemType = 3;
				}

				// Going by the flags, the button drawn with BtnCashItem opens the use-item list
				// (type 4), and the one drawn with BtnUseItem opens the list tied to
				// bSelectCashItemSlot (type 5).
				if (GUI.Button (new Rect (Screen.width / 2 - 168.31f, Screen.height / 2 - 163.71f, 64, 64), "", BtnCashItem)) {
						bSelectUseItemSlot = true;
						bSelectWeaponSlot = false;
						bSelectUperSlot = false;
						bSelectCashItemSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;
						BtnSoundCall();
						ItemSelectIndex = 0;
						iSelectItemType = 4;
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 89.12f, Screen.height / 2 - 163.71f, 64, 64), "", BtnUseItem)) {
						bSelectCashItemSlot = true;
						bSelectUseItemSlot = false;
						bSelectWeaponSlot = false;
						bSelectUperSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;
						BtnSoundCall();
						ItemSelectIndex = 0;
						iSelectItemType = 5;
				}

						// iSelectItemType 4 and 5 map to ClickItemMenuIcon 3 and 2, matching the
						// crossed buttons above.
						if (iSelectItemType == 1)
								GUI.DrawTexture (new Rect (Screen.width / 2 - 329.29f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [0]);
						if (iSelectItemType == 3)
								GUI.DrawTexture (new Rect (Screen.width / 2 - 248.24f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [1]);
						if (iSelectItemType == 4)
								GUI.DrawTexture (new Rect (Screen.width / 2 - 168.31f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [3]);
						if (iSelectItemType == 5)
								GUI.DrawTexture (new Rect (Screen.width / 2 - 89.12f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [2]);
				// Paging shifts the grid by 350 pixels, which is two 175-pixel columns. Left steps
				// back one page, or snaps to page 1 when the grid is already within one page of
				// the start.
				if (GUI.Button (new Rect (Screen.width / 2 - 294.71f, Screen.height / 2 + 161.81f, 64, 64), "", BtnLeft)) {
						if (WindowsScrollX <= -350) {
								WindowsScrollX += 350;
								PageNumber -= 1;
						} else {
								WindowsScrollX = 0;
								PageNumber = 1;
						}
				}
				// Right stops once WindowsScrollX reaches -1050, so scroll positions run 0, -350,
				// -700, -1050 and pages run 1 to 4. That exactly covers the eight columns, two per
				// page.
				if (GUI.Button (new Rect (Screen.width / 2 - 126.75f, Screen.height / 2 + 161.81f, 64, 64), "", BtnRight)) {
						if (WindowsScrollX > -1050) {
								WindowsScrollX -= 350;
								PageNumber += 1;
						}
				}
				// Page readout: the current page, an EtcNumberIcon image, then MaxNumber.
				GUI.DrawTexture (new Rect (Screen.width / 2 - 210.23f, Screen.height / 2 + 178.92f, 23, 30), NumberIcon [PageNumber]);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 189.18f, Screen.height / 2 + 178.92f, 23, 30), EtcNumberIcon [2]);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 167.58f, Screen.height / 2 + 178.92f, 23, 30), NumberIcon [MaxNumber]);

				if (GUI.Button (new Rect (Screen.width / 2 + 73.25f, Screen.height / 2 + 117.64f, 64.85f, 64.5f), "", BtnTapJoyBtn))
						bTapJoyShowChk = true;

				// TotalCount is the inventory slot index of the cell being drawn and restarts at 0
				// on every pass.
				TotalCount = 0;
				ItemIndex = 0;

				Len = 0;
				bool ChkBool = false;
				// The group clips the grid to a two-column window, and WindowsScrollX slides the
				// cells under it. Cell (i, j) sits at x = i*175 + scroll and holds slot i*2 + j,
				// so column 3, row 1 is slot 7.
				GUI.BeginGroup (new Rect (49.6f, 122.18f, 347, 266.57f));
				// Column-major walk over 8 columns by 2 rows, 16 slots in all. A click handler's
				// break ends only the inner row loop, and the outer loop goes on with the next
				// column.
				for (int i = 0; i < 8; i++) {
						for (int j = 0; j < 2; j++) {	
							
								if (bSelectWeaponSlot == true) {
										// Slot values are item ids starting at 1, and 0 marks an
										// empty slot.
										ItemIndex = PlayerInven.ItemSlotIndex [TotalCount];
										if (ItemIndex != 0) {
												// The equipped weapon's cell is drawn disabled with
												// the TexEquipSelect overlay, so it can't be picked
												// for equip or sale. GUI.enabled is saved in ChkBool
												// and restored afterwards so the disabled state
												// doesn't spread to later cells.
												if (TotalCount == PlayerInven.EqItemIdList [2]) {
														ChkBool = GUI.enabled;
														GUI.enabled = false;
												
														GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", WeaponInvenIconSlot [ItemIndex]);
														GUI.DrawTexture (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), TexEquipSelect);
														GUI.enabled = ChkBool;	
												} else if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", WeaponInvenIconSlot [ItemIndex])) {
															// Selecting a cell records its grid position, slot
															// index and item id. bItemSlotSelect opens the
															// detail popup further down, which treats
															// CrySlotSelectLevel 0 as nothing chosen.
															ItemSlotSelectX = i;
															ItemSlotSelectY = j;
															ItemSlotSelectIndex = TotalCount;
															CrySlotSelectLevel = ItemIndex;
															bItemSlotSelect = true;
															break;
												}
												// The weapon's combine level picks the
												// TexItemCombinLev badge drawn over the lower part
												// of the cell.
												Len = PlayerInven.PlayerWeaponItemInfo [TotalCount].CombinLev;
												GUI.DrawTexture (new Rect ((i * 175) + WindowsScrollX + 50, j * 125 + 20 + 74.23f, 128, 32), TexItemCombinLev [Len]);
										} else {
												// Clicking an empty cell only moves the cursor
												// frame. No popup opens because bItemSlotSelect
												// isn't set.
												if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", WeaponInvenIconSlot [0])) {
													
															ItemSlotSelectX = i;
															ItemSlotSelectY = j;
												}
										}
								}
			
								if (bSelectUseItemSlot == true) {
										// Use items look up UseIteminfo at the id minus one and
										// draw that entry's Iconid rather than the id itself.
										ItemIndex = PlayerInven.UseItemSlotIndex [TotalCount];
										if (ItemIndex != 0) {
												Len = PlayerInven.UseIteminfo [ItemIndex - 1].Iconid;
												Debug.Log("EqUseItemID[0]"+EqUseItemID[0]+"EqUseItemID[1]"+EqUseItemID[1]);
												// The two equipped use items are found by slot index
												// in EqUseItemID, and their cells are drawn
												// disabled. Only in this disabled case does
												// infomation.Languages 0 switch to the
												// UseItemInvenIconSlotEn set.
												if (TotalCount == EqUseItemID [0] || TotalCount == EqUseItemID [1]) {
														ChkBool = GUI.enabled;
														GUI.enabled = false;
														if(infomation.Languages ==0)
															GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlotEn [Len]);
														else
															GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [Len]);
														GUI.DrawTexture (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), TexEquipSelect);
														GUI.enabled = ChkBool;	
												} else {
														if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [Len])) {
																
																ItemSlotSelectX = i;
																ItemSlotSelectY = j;
																ItemSlotSelectIndex = TotalCount;
																CrySlotSelectLevel = ItemIndex;
																bItemSlotSelect = true;
																break;
														}
												}
					
												// Stack count of up to three digits, drawn beside an
												// EtcNumberIcon image with leading zeros hidden as
												// in the stat readouts: 7 shows 7, and 105 shows 1,
												// 0, 5.
												GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 103.45f, j * 125 + 82.5f, 23, 30), EtcNumberIcon [1]);
												Len = PlayerInven.UseItemSlotSize [TotalCount] / 100;
												Len2 = PlayerInven.UseItemSlotSize [TotalCount] % 100;
												ChkBool = false;
												if (Len != 0) {
														GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 115.45f, j * 125 + 82.5f, 23, 30), NumberIcon [Len]);
														ChkBool = true;
												}
												Len = Len2 / 10;
												if (Len != 0 || ChkBool == true)
														GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 127.45f, j * 125 + 82.5f, 23, 30), NumberIcon [Len]);
												Len = Len2 % 10;
												GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 139.45f, j * 125 + 82.5f, 23, 30), NumberIcon [Len]);
										} else {
												if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [0])) {
													
															ItemSlotSelectX = i;
															ItemSlotSelectY = j;
												}
										}
								}
								if (bSelectUperSlot == true) {
										// Upper-wear ids also index SteamTongItem1 at the id minus
										// one. Slots held in EqItemIdList 0, 1 or 5 are equipped
										// and drawn disabled, and the branch for 0/5 and the
										// branch for 1 draw the same thing.
										ItemIndex = PlayerInven.JacketSlotIndex [TotalCount];
										if (ItemIndex != 0) {
												Len = PlayerInven.SteamTongItem1 [ItemIndex - 1].Iconid;
												if (TotalCount == PlayerInven.EqItemIdList [0] || TotalCount == PlayerInven.EqItemIdList [5]) {
														
														ChkBool = GUI.enabled;
														GUI.enabled = false;
														GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [Len]);
														GUI.DrawTexture (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), TexEquipSelect);
														GUI.enabled = ChkBool;	
												} else if (TotalCount == PlayerInven.EqItemIdList [1]) {
														
														ChkBool = GUI.enabled;
														GUI.enabled = false;
														GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [Len]);
														GUI.DrawTexture (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), TexEquipSelect);
														GUI.enabled = ChkBool;	
												} else {
														if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [Len])) {
																
																ItemSlotSelectX = i;
																ItemSlotSelectY = j;
																ItemSlotSelectIndex = TotalCount;
																CrySlotSelectLevel = ItemIndex;
																bItemSlotSelect = true;
																break;
														}
												}
					
										} else {
												if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [0])) {
													
															ItemSlotSelectX = i;
															ItemSlotSelectY = j;
												}
										}
								}
								// This list has no items: all 16 cells draw the empty icon and
								// only move the cursor.
								if (bSelectCashItemSlot == true) {
										if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [0])) {
							
														ItemSlotSelectX = i;
														ItemSlotSelectY = j;
										}
								}
					    TotalCount++;
				    	}
				
				} 
							
				// The cursor frame is drawn last inside the group, so it sits above the cells and
				// moves with the scroll.
				GUI.DrawTexture (new Rect ((ItemSlotSelectX * 175) + WindowsScrollX, (ItemSlotSelectY * 125) + 20, 172, 122), ItemSelectBigSlot);
				
				GUI.EndGroup ();
				int LenData = 0;
				int Num = 0;
				// EqItemIdList holds one entry per equip position, and 100 means empty. Entries 0,
				// 1, 2 and 5 store inventory slot indices, while 3, 4 and 6 store an Iconid, which
				// is why the use-item icons below index with Num directly.
				LenData = PlayerInven.EqItemIdList.GetLength (0);
							for (int i = 0; i < LenData; i ++){
									Num = PlayerInven.EqItemIdList [i];
									if (Num != 100) {
											if(i== 2)
											{
											Debug.Log("EQUE-"+PlayerInven.PlayerWeaponItemInfo [Num].IconIndex);
											 // Clicking an equipped icon raises the matching
											 // unequip flag. Its popup is drawn below on this pass
											 // and on later passes until it is answered.
											 if (GUI.Button (new Rect ((Screen.width / 2 + 311.19f), (Screen.height / 2 - 51.91f), 45, 45), ItemInvenIconSlot [PlayerInven.PlayerWeaponItemInfo [Num].IconIndex]))
													bWpnItemUnEquip = true;
											}
											// Entries 0, 5 and 1 look up their icon through
											// JacketSlotIndex, which turns the stored slot index
											// into an item id.
											if(i== 0)
											if (GUI.Button (new Rect ((Screen.width / 2 + 80.81f), (Screen.height / 2 - 125.69f), 45, 45), ItemInvenJacketIconSlot [PlayerInven.JacketSlotIndex [Num]]))
													bUpperItemUnEquip = true;
											if(i== 5)
											if (GUI.Button (new Rect ((Screen.width / 2 + 311), (Screen.height / 2 - 125.69f), 45, 45), ItemInvenJacketIconSlot [PlayerInven.JacketSlotIndex [Num]]))
													bUpperSteamItemUnEquip = true;
											if(i== 1)
											if (GUI.Button (new Rect ((Screen.width / 2 + 80.81f), (Screen.height/2 - 50.73f), 45, 45), ItemInvenJacketIconSlot [PlayerInven.JacketSlotIndex [Num]]))
													bLowerItemUnEquip = true;
											if(i== 3)
											if (GUI.Button (new Rect ((Screen.width / 2 + 80.81f), (Screen.height/2 +22.72f), 45, 45), ItemInvenUseItemIconSlot [Num]))
													bUseItemUnEquip1 = true;
											if(i== 4)
											if (GUI.Button (new Rect ((Screen.width / 2 + 311.19f), (Screen.height/2 +23.11f), 45, 45), ItemInvenUseItemIconSlot [Num]))
													bUseItemUnEquip2 = true;
											// Entry 6 is shown only when it holds something other
											// than 0 or 100, and its button has no action.
											if (Num != 0 && i == 6 )
													if (GUI.Button (new Rect ((Screen.width / 2 + 311.19f), (Screen.height/2 +126.21f), 45, 45), ItemInvenUseItemIconSlot [Num]))
													{}
									}
							}	
				
				// All unequip popups below follow one pattern. While its flag is up, each popup
				// sets bPopupWnd and bEQUIPFlag, which disable the tabs, the close strip and,
				// through the GUI.enabled reset at the top, the rest of the page on the next pass.
				// GUI.enabled is forced on only for the popup and off again after it, so controls
				// drawn later in this pass are inert too. Yes applies the change and clears the
				// flags, and No only clears them.
				if (bWpnItemUnEquip == true) {
						bPopupWnd = true;
										bEQUIPFlag = true;
										GUI.enabled = true;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList [20]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;
												bWpnItemUnEquip = false;
												// Weapon removal sets the equip entry back to 100
												// and both weapon display indices to 0.
												PlayerInven.EqItemIdList [2] = 100;
												DisplayIndexWpn = 0;
												indexwep = 0;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;
												bWpnItemUnEquip = false;
										}
										GUI.enabled = false;
				}
				// TempData holds a 1-based item id turned into an index into SteamTongItem1. The
				// unequip popups and the equip code further down all use it.
				float TempData = 0;	
										 
				if (bUpperSteamItemUnEquip == true) {
						bPopupWnd = true;
										bEQUIPFlag = true;
								    	GUI.enabled = true;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList [20]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUpperSteamItemUnEquip = false;
												// The item being removed is found through the slot
												// index stored in EqItemIdList[5]. An id of 0 stays
												// at index 0 instead of becoming -1.
												TempData = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[5]];
												if (TempData != 0)
													TempData = TempData - 1;
												// Removing the item takes its AddHp and AddMp off
												// the maxima. Example: maxHealth 300 with AddHp 50
												// drops to 250.
												HealthObj.maxHealth = HealthObj.maxHealth - PlayerInven.SteamTongItem1 [(int)TempData].AddHp;
												HealthObj.maxMana = HealthObj.maxMana - PlayerInven.SteamTongItem1 [(int)TempData].AddMp;
												// Current values are clamped to the new maxima. When
												// health is clamped, mana is also set to the new
												// mana maximum, and a separate check below clamps
												// mana on its own.
												if (HealthObj.maxHealth < HealthObj.health)
												{
												HealthObj.health = HealthObj.maxHealth;
												HealthObj.Mana = HealthObj.maxMana;
												}
												if (HealthObj.maxMana < HealthObj.Mana)
												HealthObj.Mana = HealthObj.maxMana;												
												PlayerInven.EqItemIdList [5] = 100;

												// indexSteamBox uses 100 for nothing equipped, the
												// same as EqItemIdList.
												indexSteamBox = 100;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUpperSteamItemUnEquip = false;
										}
										GUI.enabled = false;
				}
						if (bUpperItemUnEquip == true) {
							bPopupWnd = true;
										bEQUIPFlag = true;
										GUI.enabled = true;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList [20]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUpperItemUnEquip = false;
												TempData = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[0]];
												if (TempData != 0)
													TempData = TempData - 1;
										HealthObj.maxHealth = HealthObj.maxHealth - PlayerInven.SteamTongItem1 [(int)TempData].AddHp;
										HealthObj.maxMana = HealthObj.maxMana - PlayerInven.SteamTongItem1 [(int)TempData].AddMp;
												if (HealthObj.maxHealth < HealthObj.health)
												{
												HealthObj.health = HealthObj.maxHealth;
												HealthObj.Mana = HealthObj.maxMana;
												}
												if (HealthObj.maxMana < HealthObj.Mana)
												HealthObj.Mana = HealthObj.maxMana;		
												// Upper-wear removal resets the upper texture to 0
												// before the equip entry is cleared.
												UpperTexChg (0);
										PlayerInven.EqItemIdList [0] = 100;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUpperItemUnEquip = false;
										}
										GUI.enabled = false;
				}
				// Lower wear: the same stat reversal, but health and mana are clamped separately,
				// then LowerTexChg(0) resets the lower texture.
				if (bLowerItemUnEquip == true) {
						bPopupWnd = true;
										bEQUIPFlag = true;
										GUI.enabled = true;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList [20]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bLowerItemUnEquip = false;
												TempData = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[1]];
												if (TempData != 0)
													TempData = TempData - 1;
										HealthObj.maxHealth = HealthObj.maxHealth - PlayerInven.SteamTongItem1 [(int)TempData].AddHp;
										HealthObj.maxMana = HealthObj.maxMana - PlayerInven.SteamTongItem1 [(int)TempData].AddMp;
												if (HealthObj.maxHealth < HealthObj.health)
						HealthObj.health = HealthObj.maxHealth;
												if (HealthObj.maxMana < HealthObj.Mana)
						HealthObj.Mana = HealthObj.maxMana;
												LowerTexChg (0);
												PlayerInven.EqItemIdList [1] = 100;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bLowerItemUnEquip = false;
										}
										GUI.enabled = false;
				}
				// Use-item removal frees the first use position: the equip entry and EqUseItemID
				// go to 100 and the remembered stack size goes to 0. The second popup below does
				// the same for position two.
				if (bUseItemUnEquip1 == true) {
						bPopupWnd = true;
										bEQUIPFlag = true;
										GUI.enabled = true;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList [20]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUseItemUnEquip1 = false;
												PlayerInven.EqItemIdList [3] = 100;
											EqUseItemID [0] = 100;
											EqUseItemSize [0] = 0;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUseItemUnEquip1 = false;
										}
										GUI.enabled = false;
				}

				if (bUseItemUnEquip2 == true) {
						bPopupWnd = true;
										bEQUIPFlag = true;
										GUI.enabled = true;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList [20]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUseItemUnEquip2 = false;
												PlayerInven.EqItemIdList [4] = 100;
											EqUseItemID [1] = 100;
											EqUseItemSize [1] = 0;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bPopupWnd = false;
												bEQUIPFlag = false;
												GUI.enabled = false;												
												bUseItemUnEquip2 = false;
										}
										GUI.enabled = false;
				}
				// Detail popup for the selected slot, drawn only when that slot held an item
				// (CrySlotSelectLevel is its id). bEQUIPFlag and bSellFlag are raised on every
				// pass it stays open, which keeps the tabs and the close strip disabled.
				if (bItemSlotSelect == true) {
						if (CrySlotSelectLevel != 0) {
								GUI.enabled = true;
								bEQUIPFlag = true;
								bSellFlag = true;
								GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
								int Index = 0;
								// Weapon details: name and three stats with TalkList captions,
								// followed by Equip, Sell and close buttons. bDelItemPopup
								// switches between this view and the sell view below.
								if (bSelectWeaponSlot == true && bDelItemPopup == false) {
									Index = PlayerInven.ItemSlotIndex[ItemSlotSelectIndex];
								if(Index >0)
									Index -=1;
									
										// Weapon data are indexed by slot
										// (PlayerWeaponItemInfo[ItemSlotSelectIndex]), unlike the
										// other lists, which go through the item id.
										GUI.DrawTexture (new Rect (Screen.width / 2 - 124.7f, Screen.height / 2 - 94.78f, 64, 64), ItemInvenIconSlot [PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].IconIndex]);
										GUI.Label (new Rect (Screen.width / 2 + 6.05f, Screen.height / 2 - 100.22f, 150, 30), PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].Name);
										string Value;
										Value = PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].ReLoad.ToString();
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 69.68f, 150, 30), "" + TalkList [26] + " " + Value);
										Value = PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].BulletSpeed.ToString();
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 57.68f, 150, 30), "" + TalkList [27] + " " + Value);
										Value = PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].Damage.ToString();
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 45.68f, 150, 30), "" + TalkList [28] + " " + Value);
										// Equipping stores the slot index in EqItemIdList[2] and
										// the item id in indexwep and DisplayIndexWpn, then raises
										// bItemSlotEQ. Weapon stats are not added to health or
										// mana here.
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnEQUIP)) {
												BtnSoundCall ();
												bEQUIPFlag = false;
												bSellFlag = false;
							indexwep =PlayerInven.ItemSlotIndex [ItemSlotSelectIndex];
																					DisplayIndexWpn=indexwep;
												bItemSlotSelect = false;
												PlayerInven.EqItemIdList [2] = ItemSlotSelectIndex;
												bItemSlotEQ = true;
												bDelItemPopup = false;
										}
										// Opens the sell view, which is drawn once bDelItemPopup
										// is true. Because that block is checked right after this
										// one, this can already happen in the same pass.
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnDel)) {
												BtnSoundCall ();
												bDelItemPopup = true;
										}
								if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
										
										bItemSlotSelect = false;
										bDelItemPopup = false;
										bEQUIPFlag = false;
										bSellFlag = false;
								}
								
						}
										// Weapon sell view: the price comes from SellMoney. Sell
										// empties the slot, adds the price to GameMoney and asks
										// for a save. An equipped weapon never reaches this view
										// because its cell is disabled.
										if (bSelectWeaponSlot == true && bDelItemPopup == true) {
												GUI.DrawTexture (new Rect (Screen.width / 2 - 34.55f, Screen.height / 2 - 64.16f, 32, 32), PopupSelectItemMoney);
												GUI.DrawTexture (new Rect (Screen.width / 2 - 53.78f, Screen.height / 2 - 65.12f, 256, 32), PopupItemMoneyBar);
												Index = PlayerInven.ItemSlotIndex[ItemSlotSelectIndex];
												GUI.DrawTexture (new Rect (Screen.width / 2 - 124.7f, Screen.height / 2 - 94.78f, 64, 64), ItemInvenIconSlot [PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].IconIndex]);
												GUI.Label (new Rect (Screen.width / 2 + 6.05f, Screen.height / 2 - 100.22f, 150, 30), PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].Name);
												GUI.Label (new Rect (Screen.width / 2 + 58.89f, Screen.height / 2 - 58.88f, 150, 30), "" + PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].SellMoney);
							if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnSell)) {
												BtnSoundCall ();
												bEQUIPFlag = false;
												bSellFlag = false;
							PlayerInven.ItemSlotIndex [ItemSlotSelectIndex] = 0;
												bItemSlotSelect = false;
												bDelItemPopup = false;
												PlayerInven.GameMoney = PlayerInven.GameMoney + PlayerInven.PlayerWeaponItemInfo [ItemSlotSelectIndex].SellMoney;
												bGameSave = true;
										}
										// Cancel returns to the detail view of the same item
										// instead of closing the popup.
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnSellNo)) {
												BtnSoundCall ();
												bDelItemPopup = false;
												bItemSlotSelect = true;
					
										}
					
					
										if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
												
												bItemSlotSelect = false;
												bDelItemPopup = false;
								bItemSlotSelect = false;
							bDelItemPopup = false;
												bEQUIPFlag = false;
												bSellFlag = false;
										}

								}
								int Data = 0;
								// Use-item details. The item's Type decides the buttons: types 3
								// to 7 get only a Yes that closes the popup, and every other type
								// gets Equip.
								if (bSelectUseItemSlot == true && bDelItemPopup == false) {
										int Temp = PlayerInven.UseItemSlotIndex[ItemSlotSelectIndex];
										if (Temp !=0)
										Temp = Temp -1;
										Data = PlayerInven.UseIteminfo[Temp].Type;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 124.7f, Screen.height / 2 - 94.78f, 64, 64), ItemInvenUseItemIconSlot [PlayerInven.UseIteminfo [Temp].Iconid]);
										GUI.Label (new Rect (Screen.width / 2 + 6.05f, Screen.height / 2 - 100.22f, 150, 40), PlayerInven.UseIteminfo [Temp].Name);
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 57.68f, 210, 60), "Information : " + PlayerInven.UseIteminfo [Temp].info);
					
										switch (Data) {
									case 4:
									case 5:
									case 7:
									case 3:
									case 6:
												if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
														
														bItemSlotSelect=false;
														bDelItemPopup = false;
														bEQUIPFlag = false;
														bSellFlag = false;
												}
										break;
										default:
												// Equipping a use item depends on Type: 1 goes to
												// the first use position and 2 to the second. Each
												// stores the Iconid in EqItemIdList, the slot index
												// in EqUseItemID and the current stack size in
												// EqUseItemSize. Other types change nothing but
												// still raise bItemSlotEQ.
												if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnEQUIP)) {
														BtnSoundCall ();
														bEQUIPFlag = false;
														bSellFlag = false;
														bItemSlotSelect = false;
					int Temp2 = PlayerInven.UseItemSlotIndex[ItemSlotSelectIndex];
										if (Temp2 !=0)
					Temp2 = Temp2 -1;
														Data = PlayerInven.UseIteminfo[Temp2].Type;
														if (Data == 1) {
																PlayerInven.EqItemIdList [3] = PlayerInven.UseIteminfo [Temp2].Iconid;
																EqUseItemID [0] = ItemSlotSelectIndex;
																EqUseItemSize [0] = PlayerInven.UseItemSlotSize [ItemSlotSelectIndex];
														}
														if (Data == 2) {
																PlayerInven.EqItemIdList [4] = PlayerInven.UseIteminfo [Temp2].Iconid;
																EqUseItemID [1] = ItemSlotSelectIndex;
																EqUseItemSize [1] = PlayerInven.UseItemSlotSize [ItemSlotSelectIndex];
														}
														if (Data == 3 || Data == 6) {
																Debug.Log ("CurCrystalSlotIdx" + CurCrystalSlotIdx);
																Debug.Log ("MyitemIdx" + Temp2);
																if (CurCrystalSlotIdx != Temp2) {
																		if (PlayerInven.EqItemIdList [6] != 0 && PlayerInven.EqItemIdList [6] != 100) {
																				int tt = PlayerInven.UseIteminfo [CurCrystalSlotIdx].Flage1;
																				AbilitySubdate (tt - 1);
																				int tt2 = PlayerInven.UseIteminfo [Temp2].Flage1;
																				AbilityUpdate (tt2 - 1);
																		} else {
																				int tt2 = PlayerInven.UseIteminfo [Temp2].Flage1;
																				AbilityUpdate (tt2 - 1);
																		}
																		CurCrystalSlotIdx = Temp2;
																		Debug.Log ("CurCrystalSlotIdx" + CurCrystalSlotIdx);
																		PlayerInven.EqItemIdList [6] = PlayerInven.UseIteminfo [Temp2].Iconid;
							
																}							
														}
														bItemSlotEQ = true;
														bDelItemPopup = false;
												}
										break;
										}
										// Starts the sell view with a quantity of 1.
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnDel)) {
												BtnSoundCall ();
												bDelItemPopup = true;
												iSellItemCount = 1;
										}
						
	if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
											
											bItemSlotSelect = false;
											bDelItemPopup = false;
											bEQUIPFlag = false;
											bSellFlag = false;
									}

								}
								// Use-item sell view with a quantity picker. The shown price is
								// SellMoney times the quantity.
								if (bSelectUseItemSlot == true && bDelItemPopup == true) {
										GUI.DrawTexture (new Rect (Screen.width / 2 - 34.55f, Screen.height / 2 - 40.16f, 32, 32), PopupSelectItemMoney);
										GUI.DrawTexture (new Rect (Screen.width / 2 - 53.78f, Screen.height / 2 - 41.12f, 256, 32), PopupItemMoneyBar);
										int Temp = PlayerInven.UseItemSlotIndex[ItemSlotSelectIndex];
										if (Temp !=0)
										Temp = Temp -1;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 124.7f, Screen.height / 2 - 94.78f, 64, 64), ItemInvenUseItemIconSlot [PlayerInven.UseIteminfo [Temp].Iconid]);
										GUI.Label (new Rect (Screen.width / 2 + 6.05f, Screen.height / 2 - 100.22f, 150, 30), PlayerInven.UseIteminfo [Temp].Name);
				GUI.Label (new Rect (Screen.width / 2 + 58.89f, Screen.height / 2 - 34.88f, 150, 30), "" + PlayerInven.UseIteminfo [Temp].SellMoney*iSellItemCount);
										// The quantity stays between 1 and the stack size: right
										// clamps to the stack size and left clamps to 1.
										if (GUI.Button (new Rect (Screen.width / 2 - 8, Screen.height / 2 - 82.5f, 50, 50), "", CountLeft)) {
												if (iSellItemCount > 1)
														iSellItemCount -= 1;
												else
														iSellItemCount = 1;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 114, Screen.height / 2 - 82.5f, 50, 50), "", CountRight)) {
												if (iSellItemCount < PlayerInven.UseItemSlotSize [ItemSlotSelectIndex])
														iSellItemCount += 1;
												else
														iSellItemCount = PlayerInven.UseItemSlotSize [ItemSlotSelectIndex];
										}
					GUI.DrawTexture (new Rect (Screen.width / 2 - 34, Screen.height / 2 - 70.5f, 23, 30), EtcNumberIcon [1]);
										// Quantity shown as up to three digits with leading zeros
										// hidden.
										Len2 = iSellItemCount / 100;
										int Len3 = iSellItemCount % 100;
										bool CheckBool;
										CheckBool = false;
										if (Len2 != 0) {
												GUI.DrawTexture (new Rect (Screen.width / 2 + 57.65f, Screen.height / 2 - 70.5f, 23, 30), NumberIcon [Len2]);
												CheckBool = true;												
										}
										Len2 = Len3 / 10;
										if (Len2 != 0 || CheckBool == true)
												GUI.DrawTexture (new Rect (Screen.width / 2 + 71.48f, Screen.height / 2 - 70.5f, 23, 30), NumberIcon [Len2]);
										Len2 = Len3 % 10;
										GUI.DrawTexture (new Rect (Screen.width / 2 + 82.82f, Screen.height / 2 - 70.5f, 23, 30), NumberIcon [Len2]);
										// Selling part of a stack reduces it. Selling the whole
										// stack or more empties the slot and, for types 1 and 2,
										// also frees the matching use position. Example: stack 5,
										// sell 2 leaves 3 and pays 2 × SellMoney; sell 5 empties
										// the slot and pays 5 × SellMoney.
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnSell)) {
												BtnSoundCall ();
												bEQUIPFlag = false;
												bSellFlag = false;
										int Temp2 = PlayerInven.UseItemSlotIndex[ItemSlotSelectIndex];
										if (Temp2 !=0)
										Temp2 = Temp2 -1;
										Data = PlayerInven.UseIteminfo[Temp2].Type;
												if (PlayerInven.UseItemSlotSize [ItemSlotSelectIndex] > iSellItemCount)
							PlayerInven.UseItemSlotSize [ItemSlotSelectIndex] = PlayerInven.UseItemSlotSize [ItemSlotSelectIndex] - iSellItemCount;
														else {
							PlayerInven.UseItemSlotSize [ItemSlotSelectIndex] = 0;
							PlayerInven.UseItemSlotIndex [ItemSlotSelectIndex] = 0;
																if (Data == 1) {
								PlayerInven.EqItemIdList [3] = 100;
																		EqUseItemID [0] = 100;
																		EqUseItemSize [0] = 0;
																}
																if (Data == 2) {
								PlayerInven.EqItemIdList [4] = 100;
																		EqUseItemID [1] = 100;
																		EqUseItemSize [1] = 0;
																}
														}
						PlayerInven.GameMoney = PlayerInven.GameMoney + PlayerInven.UseIteminfo [Temp2].SellMoney * iSellItemCount;
														bItemSlotSelect = false;
														bDelItemPopup = false;
												bGameSave = true;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnSellNo)) {
												BtnSoundCall ();
												bDelItemPopup = false;
												bItemSlotSelect = true;
					
										}
														if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
												
												bItemSlotSelect = false;
												bDelItemPopup = false;
								bItemSlotSelect = false;
							bDelItemPopup = false;
												bEQUIPFlag = false;
												bSellFlag = false;
										}

								}
								// Upper-wear details show AddHp, AddMp and AttackRate with
								// TalkList captions.
								if (bSelectUperSlot == true && bDelItemPopup == false) {
								int Temp = PlayerInven.JacketSlotIndex[ItemSlotSelectIndex];
								if (Temp!=0)
									Temp= Temp -1;
			Data = PlayerInven.SteamTongItem1 [Temp].Type;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 124.7f, Screen.height / 2 - 94.78f, 64, 64), ItemInvenJacketIconSlot [PlayerInven.SteamTongItem1 [Temp].Iconid]);
										GUI.Label (new Rect (Screen.width / 2 + 6.05f, Screen.height / 2 - 100.22f, 150, 30), PlayerInven.SteamTongItem1 [Temp].Name);
										string Value;
										Value = PlayerInven.SteamTongItem1 [Temp].AddHp.ToString();
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 45.68f, 150, 30), "" + TalkList [29] + "" + Value);
										Value = PlayerInven.SteamTongItem1 [Temp].AddMp.ToString();
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 33.68f, 150, 30), "" + TalkList [30] + "" + Value);
				Value = PlayerInven.SteamTongItem1 [Temp].AttackRate.ToString();
										GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 69.68f, 150, 30), "" + TalkList [31] + "" + Value);
										// Equipping wear swaps stats against whatever already sits
										// in the same position. Type 0 uses position 5, type 1
										// uses position 0 with UpperTexChg, and type 2 uses
										// position 1 with LowerTexChg.
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnEQUIP)) {
												BtnSoundCall ();
												bEQUIPFlag = false;
												bSellFlag = false;
												bItemSlotSelect = false;
							int Temp2 = PlayerInven.JacketSlotIndex[ItemSlotSelectIndex];
								if (Temp2!=0)
									Temp2= Temp2 -1;
												// These locals hold the replaced item's AddHp and
												// AddMp and stay 0 when the position was empty
												// (100). This Data1 is a local, not the field set on
												// the character page.
												float Data1 = 0;
												float Data2 = 0;
												Data = PlayerInven.SteamTongItem1 [Temp2].Type;
												if (Data == 0) {
						Debug.Log("streamtoomn"+ItemSlotSelectIndex);
								if (PlayerInven.EqItemIdList [5] != 100){
																TempData = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[5]];
																if (TempData != 0)
																	TempData = TempData - 1;
																Data1 = PlayerInven.SteamTongItem1 [(int)TempData].AddHp;
																Data2 = PlayerInven.SteamTongItem1 [(int)TempData].AddMp;
																}

						// The old item's bonuses are read before EqItemIdList[5] is overwritten.
						// In the other order, the new item's own bonus would be subtracted
						// instead.
						PlayerInven.EqItemIdList [5] = ItemSlotSelectIndex;

													// Maxima change by the new bonus minus the old one.
													// Example: replacing AddHp 20 with AddHp 35 raises
													// maxHealth by 15, while current health is not
													// raised.
													HealthObj.maxHealth = HealthObj.maxHealth + (PlayerInven.SteamTongItem1 [Temp2].AddHp - Data1);
													HealthObj.maxMana = HealthObj.maxMana + (PlayerInven.SteamTongItem1 [Temp2].AddMp - Data2);
													// indexSteamBox receives the id of the item now
													// equipped in position 5.
													indexSteamBox = PlayerInven.JacketSlotIndex [PlayerInven.EqItemIdList [5]];
												}
												if (Data == 1) {
						if (PlayerInven.EqItemIdList [0] != 100) {
																TempData = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[0]];
																if (TempData != 0)
																	TempData = TempData - 1;
																Data1 = PlayerInven.SteamTongItem1 [(int)TempData].AddHp;
																Data2 = PlayerInven.SteamTongItem1 [(int)TempData].AddMp;
																}
						PlayerInven.EqItemIdList [0] = ItemSlotSelectIndex;
							// The new item's ChgTexID picks the upper texture.
							int Temp3 = PlayerInven.SteamTongItem1 [Temp2].ChgTexID;
																						HealthObj.maxHealth = HealthObj.maxHealth + (PlayerInven.SteamTongItem1 [Temp2].AddHp - Data1);
													HealthObj.maxMana = HealthObj.maxMana + (PlayerInven.SteamTongItem1 [Temp2].AddMp - Data2);
													UpperTexChg (Temp3);
												}
												if (Data == 2) {
						if (PlayerInven.EqItemIdList [1] != 100) {
																TempData = PlayerInven.JacketSlotIndex[PlayerInven.EqItemIdList[1]];
																if (TempData != 0)
																	TempData = TempData - 1;
																Data1 = PlayerInven.SteamTongItem1 [(int)TempData].AddHp;
																Data2 = PlayerInven.SteamTongItem1 [(int)TempData].AddMp;
																}
						PlayerInven.EqItemIdList [1] = ItemSlotSelectIndex;
						int Temp3 = PlayerInven.SteamTongItem1 [Temp2].ChgTexID;
													LowerTexChg (Temp3);
													HealthObj.maxHealth = HealthObj.maxHealth + (PlayerInven.SteamTongItem1 [Temp2].AddHp - Data1);
													HealthObj.maxMana = HealthObj.maxMana + (PlayerInven.SteamTongItem1 [Temp2].AddMp - Data2);
													
												}
												bItemSlotEQ = true;
												bDelItemPopup = false;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnDel)) {
												BtnSoundCall ();
												bDelItemPopup = true;
										}
						
										if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
												
												bItemSlotSelect = false;
												bDelItemPopup = false;
												bEQUIPFlag = false;
												bSellFlag = false;
										}
								}
								// Wear sell view: Sell empties the slot and pays SellMoney for the
								// single item.
								if (bSelectUperSlot == true && bDelItemPopup == true) {
										GUI.DrawTexture (new Rect (Screen.width / 2 - 34.55f, Screen.height / 2 - 64.16f, 32, 32), PopupSelectItemMoney);
										GUI.DrawTexture (new Rect (Screen.width / 2 - 53.78f, Screen.height / 2 - 65.12f, 256, 32), PopupItemMoneyBar);
										int Temp = PlayerInven.JacketSlotIndex[ItemSlotSelectIndex];
										if (Temp !=0)
											Temp = Temp -1;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 124.7f, Screen.height / 2 - 94.78f, 64, 64), ItemInvenJacketIconSlot [PlayerInven.SteamTongItem1 [Temp].Iconid]);
										GUI.Label (new Rect (Screen.width / 2 + 6.05f, Screen.height / 2 - 100.22f, 150, 30), PlayerInven.SteamTongItem1 [Temp].Name);
				GUI.Label (new Rect (Screen.width / 2 + 58.89f, Screen.height / 2 - 58.88f, 150, 30), "" + PlayerInven.SteamTongItem1 [Temp].SellMoney);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnSell)) {
												BtnSoundCall ();
												bEQUIPFlag = false;
												bSellFlag = false;
						PlayerInven.JacketSlotIndex [ItemSlotSelectIndex] = 0;
												PlayerInven.GameMoney = PlayerInven.GameMoney + PlayerInven.SteamTongItem1 [Temp].SellMoney;
												bItemSlotSelect = false;
												bDelItemPopup = false;
												Data = PlayerInven.SteamTongItem1 [Temp].Type;
												bGameSave = true;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnSellNo)) {
												BtnSoundCall ();
												bDelItemPopup = false;
												bItemSlotSelect = true;
					
										}
					
					
										if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
												
												bItemSlotSelect = false;
												bDelItemPopup = false;
								bItemSlotSelect = false;
							bDelItemPopup = false;
												bEQUIPFlag = false;
												bSellFlag = false;
										}


								}
								// Leaves GUI disabled for anything drawn after the popup in this
								// pass.
								GUI.enabled = false;
						}
				}



			}

		// Skill page: the tree, details of the selected skill, and popups to learn, equip or
		// unequip it.
		if (SelectMenu == 2) {
				
			GUI.DrawTexture (new Rect (Screen.width / 2 - 501.21f, Screen.height / 2 - 242.21f, 512, 512), BgSkillinfo);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 - 107.74f, Screen.height/2 -230.7f , 512, 512), BgTreeRight);
	
			GUI.DrawTexture (new Rect (Screen.width / 2 -111.84f, Screen.height/2 -55.31f , 512, 128), BgTreeSlotArrow);

			// Skill points shown as up to two digits, with the tens hidden when zero.
			Len = PlayerInven.SkillPoint /10;
			if (Len != 0)
				GUI.DrawTexture (new Rect (Screen.width / 2 + 161, Screen.height / 2 + 161.5f, 23, 30), NumberIcon [Len]);
			Len = PlayerInven.SkillPoint % 10;
			GUI.DrawTexture (new Rect (Screen.width / 2 + 175, Screen.height / 2 + 161.5f, 23, 30), NumberIcon [Len]);
			// Tree buttons are disabled while a skill popup is open.
			if(bSkillLearn == true || bUnEquip == true || bSkillEq == true)
			GUI.enabled = false;
			else
			GUI.enabled = true;
			// bSkillSlotClick marks a click on a tree button during this pass only. The equip scan
			// below uses it to decide between Equip and Cancel.
			bSkillSlotClick = false;
			// skill tree 1
			if (GUI.Button (new Rect (Screen.width / 2 - 49.38f , Screen.height / 2 - 114.52f, 64, 64), "", SkillSlotBtn)) {
				
				// Only skills 1, 6 and 8 are clickable. SkillSlotSelectIndex is 1-based into
				// SkillTreeList, and SkillSelectVector stores the button's offset from the screen
				// centre, which later places the equipped marker.
				SkillSlotSelectIndex = 1;
				SkillSelectVector.x = -49.38f;
				SkillSelectVector.y = -114.52f;
				bSkillSlotClick = true;				
				bSkillNoOpen=true;
			}
			// skill tree 2
			if (GUI.Button (new Rect (Screen.width / 2 + 112.94f  , Screen.height / 2 - 114.52f, 64, 64), "", SkillSlotBtn)) {
				
				SkillSlotSelectIndex = 6;
				SkillSelectVector.x = 112.94f;
				SkillSelectVector.y = -114.52f;
				bSkillSlotClick = true;									
				bSkillNoOpen=true;
			}
			// skilltree 3
			if (GUI.Button (new Rect (Screen.width / 2 + 194.42f, Screen.height / 2 - 114.52f, 64, 64), "", SkillSlotBtn)) {
				
				SkillSlotSelectIndex = 8;
				SkillSelectVector.x = 194.42f;
				SkillSelectVector.y = -114.52f;
				bSkillSlotClick = true;				
				bSkillNoOpen=true;
			}

			// Clickable skills are drawn with SkilIconTx. The others come from SkilNoIconTx and
			// have no button.
			GUI.DrawTexture (new Rect (Screen.width / 2 - 40.88f, Screen.height/2 -112.55f , 48, 48), SkilIconTx [1]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 120.81f, Screen.height/2 -112.55f , 48, 48), SkilIconTx [6]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 202.44f, Screen.height/2 -112.55f , 48, 48), SkilIconTx [8]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 284.76f, Screen.height/2 -112.55f , 48, 48), SkilNoIconTx [11]);
				
			int TempLv ;
			int TempMaxLv;
			TempLv = 0;
			TempMaxLv = 0;

			// Level / max for tree entries 0, 5, 7 and 10, which are skills 1, 6, 8 and 11 in
			// 1-based numbering.
			TempLv = PlayerInven.SkillTreeList [0].Lv;
			TempMaxLv = PlayerInven.SkillTreeList [0].MaxLv;
			GUI.Label (new Rect (Screen.width / 2 - 31.07f, Screen.height/2 -68.95f, 120, 50),"" + TempLv + " / " +TempMaxLv );
			
			TempLv = PlayerInven.SkillTreeList [5].Lv;
			TempMaxLv = PlayerInven.SkillTreeList [5].MaxLv;
			GUI.Label (new Rect (Screen.width / 2 + 130.7f, Screen.height/2 -68.95f, 120, 50),"" + TempLv + " / " +TempMaxLv );
			
			TempLv = PlayerInven.SkillTreeList [7].Lv;
			TempMaxLv = PlayerInven.SkillTreeList [7].MaxLv;
			GUI.Label (new Rect (Screen.width / 2 + 212.04f, Screen.height/2 -68.95f, 120, 50),"" + TempLv + " / " +TempMaxLv );
			
			TempLv = PlayerInven.SkillTreeList [10].Lv;
			TempMaxLv = PlayerInven.SkillTreeList [10].MaxLv;
			GUI.Label (new Rect (Screen.width / 2 + 295.37f, Screen.height/2 -68.95f, 120, 50),"" + TempLv + " / " +TempMaxLv );			
			
						 
			GUI.DrawTexture (new Rect (Screen.width / 2 - 40.57f, Screen.height/2 - 17.04f , 48, 48), SkilNoIconTx [2]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 - 40.57f, Screen.height/2 + 75.77f , 48, 48), SkilNoIconTx [3]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 39.73f, Screen.height/2 - 17.04f , 48, 48), SkilNoIconTx [4]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 39.73f, Screen.height/2 + 75.77f , 48, 48), SkilNoIconTx [5]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 121.05f, Screen.height/2 + 75.77f , 48, 48), SkilNoIconTx [7]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 202.49f, Screen.height/2 - 16.52f , 48, 48), SkilNoIconTx [12]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 202.49f, Screen.height/2 + 75.77f , 48, 48), SkilNoIconTx [13]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 284.04f, Screen.height/2 - 16.52f , 48, 48), SkilNoIconTx [14]);
			
			GUI.DrawTexture (new Rect (Screen.width / 2 + 284.04f, Screen.height/2 + 75.77f , 48, 48), SkilNoIconTx [0]);
			
				
				// FindSkillIndex becomes the first SkillInfo entry whose IconId equals the
				// selected skill number. Without a match it keeps its old value.
				if (SkillSlotSelectIndex != 0) {
					int length = 0;
					length = SkillInfo.SkillInfo.GetLength(0);
					for (int i = 0; i < length ; i++)
					{
					   if(SkillInfo.SkillInfo[i].IconId == SkillSlotSelectIndex )
					   {
					     	FindSkillIndex = i;   
					     	break;
					   }
					}
				}
					int Length = 0;
					
				if (SkillSlotSelectIndex != 0) {
					Length = 0;
					// The detail panel reads SkillTreeList at SkillSlotSelectIndex - 1.
					GUI.DrawTexture (new Rect (Screen.width / 2 - 269.31f, Screen.height/2 - 106.15f, 48, 48), SkilIconTx[PlayerInven.SkillTreeList [SkillSlotSelectIndex -1].Icon]);
					GUI.Label (new Rect (Screen.width / 2 - 238.88f, Screen.height/2 - 19.69f, 120, 50), PlayerInven.SkillTreeList [SkillSlotSelectIndex -1].Name);
					
					// Level shown as two digits with the tens hidden when zero.
					Length = PlayerInven.SkillTreeList [SkillSlotSelectIndex -1].Lv;
					Len = Length / 10;
					if (Len != 0)
						GUI.DrawTexture (new Rect (Screen.width / 2 - 220.21f, Screen.height / 2 - 2.08f, 23, 30), NumberIcon [Len]);
					Len = Length % 10;
					GUI.DrawTexture (new Rect (Screen.width / 2 - 208.21f, Screen.height / 2 - 2.08f, 23, 30), NumberIcon [Len]);
					

						// Damage, mana cost and cool time always show four digits, leading zeros
						// included: a damage of 45 shows 0, 0, 4, 5. The (int) cast drops any
						// fraction.
						Length = (int)PlayerInven.SkillTreeList[SkillSlotSelectIndex -1].Damage;
						Len = Length / 1000;
						Len2 = Length % 1000;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 244.21f, Screen.height / 2 + 23, 23, 30), NumberIcon [Len]);
						Len = Len2 / 100;
						Len2 %= 100;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 232.21f, Screen.height / 2 + 23, 23, 30), NumberIcon [Len]);
						Len = Len2 / 10;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 220.21f, Screen.height / 2 + 23, 23, 30), NumberIcon [Len]);
						Len = Len2 % 10;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 208.21f, Screen.height / 2 + 23, 23, 30), NumberIcon [Len]);
						

						Length = (int)PlayerInven.SkillTreeList[SkillSlotSelectIndex -1].UseMana;
						Len = Length / 1000;
						Len2 = Length % 1000;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 244.21f, Screen.height / 2 + 48, 23, 30), NumberIcon [Len]);
						Len = Len2 / 100;
						Len2 %= 100;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 232.21f, Screen.height / 2 + 48, 23, 30), NumberIcon [Len]);
						Len = Len2 / 10;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 220.21f, Screen.height / 2 + 48, 23, 30), NumberIcon [Len]);
						Len = Len2 % 10;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 208.21f, Screen.height / 2 + 48, 23, 30), NumberIcon [Len]);

						Length = (int)PlayerInven.SkillTreeList[SkillSlotSelectIndex -1].CoolTime;
						Len = Length / 1000;
						Len2 = Length % 1000;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 244.21f, Screen.height / 2 + 73, 23, 30), NumberIcon [Len]);
						Len = Len2 / 100;
						Len2 %= 100;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 232.21f, Screen.height / 2 + 73, 23, 30), NumberIcon [Len]);
						Len = Len2 / 10;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 220.21f, Screen.height / 2 + 73, 23, 30), NumberIcon [Len]);
						Len = Len2 % 10;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 208.21f, Screen.height / 2 + 73, 23, 30), NumberIcon [Len]);
					
				}
				
				// Learn and Equip/Cancel are offered only when bSkillNoOpen is true. It is raised
				// by the other pages and by clicking a tree skill.
				if (bSkillNoOpen == true) {
				
				
				// Learn needs a selected skill and opens the learn popup below.
				if (GUI.Button (new Rect (Screen.width / 2 - 372.71f, Screen.height / 2 + 97.63f, 128, 64), "", BtnLearn)){
				if (SkillSlotSelectIndex !=0)
					bSkillLearn = true;
				}
				// bUnFindEquip true means the selected skill already sits in an equip slot, so
				// Cancel (unequip) is shown instead of Equip.
				if (bUnFindEquip == false) {
					if (GUI.Button (new Rect (Screen.width / 2 - 247.39f, Screen.height / 2 + 97.63f, 128, 64), "", SkillEquipBtn)){
					if (SkillSlotSelectIndex !=0){
							bSkillEq = true;
								bUnEquip = false;

						}
					}
				} else {
					if (GUI.Button (new Rect (Screen.width / 2 - 247.39f, Screen.height / 2 + 97.63f, 128, 64), "", BtnCancle)){
					if (SkillSlotSelectIndex !=0){
								bSkillEq = false;
								bUnEquip = true;	

						}
					}
				}
				}
					
			// Draws the equipped marker at each saved position. On a pass where a tree skill was
			// clicked, it also recomputes bUnFindEquip, which ends true only if some saved slot
			// holds that skill, because a match clears bSkillSlotClick and stops later slots from
			// resetting it. This runs after the buttons, so the Equip/Cancel swap shows from the
			// next pass, and with no skills equipped bUnFindEquip keeps its value.
			if (SkillEqCount > 0) {
				
 							for (int i = 0; i < SkillEqCountMax; i++) {
										if (SaveSkillEqIndexArray [i] != 0) {
											 			GUI.DrawTexture (new Rect (Screen.width / 2 + SaveSkillEqPosArray [i].x, Screen.height / 2 + SaveSkillEqPosArray [i].y, 64, 64), SkillSlotEq);		 										 											 
										 		} 
											if(bSkillSlotClick == true){
											if(SaveSkillEqIndexArray[i] == SkillSlotSelectIndex)
											{
											bUnFindEquip=true;
											bSkillSlotClick = false;
											}
											else
											bUnFindEquip=false;
						 	  		 }
						 
				
			}
 }
					// Unequip popup: Yes clears the first saved slot holding the selected skill
					// and lowers SkillEqCount by one.
					if (bUnEquip == true) {
					GUI.enabled = true;
					GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList[5]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
											for (int i = 0; i < SkillEqCountMax; i++) {
											if (SaveSkillEqIndexArray [i] == SkillSlotSelectIndex) {
														SaveSkillEqIndexArray [i] = 0;
															break;
												}
				}
												SkillEqCount=SkillEqCount-1;
								bUnEquip = false;
								bUnFindEquip=false;
												GUI.enabled = false;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bUnEquip = false;
												GUI.enabled = false;
										}
						GUI.enabled = false;
				}
				// Equip popup. A skill at level 0 gets only a notice (TalkList[6]); any other
				// level gets a confirm prompt (TalkList[3]).
				if (bSkillEq == true) {
						GUI.enabled = true;
			if (PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Lv == 0) {
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f - 40, Screen.height / 2 - 72.11f, 300, 40), TalkList[6]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bSkillEq = false;
												GUI.enabled = false;
										}
								} else {
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList[3]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {

												// Yes looks for the first empty equip slot, then
												// sends skills 1, 6 and 8 to their own fixed slot 0,
												// 1 or 2. Example: with slots [0, 6, 0], skill 8
												// finds slot 0 empty but is written to slot 2. With
												// no empty slot nothing is written, and the loop
												// breaks after one write.
												for (int i = 0; i < SkillEqCountMax; i++) {
												if (SaveSkillEqIndexArray [i] == 0) {

													if (SkillSlotSelectIndex == 1)
														i = 0;
													if (SkillSlotSelectIndex == 6)
														i = 1;
													if (SkillSlotSelectIndex == 8)
														i = 2;
													SaveSkillEqIndexArray [i] = SkillSlotSelectIndex;																											
													SaveSkillEqPosArray [i] = SkillSelectVector;

													// The equip slot's SkillInfo entry receives a copy
													// of the tree entry's fields. The learn code below
													// keeps this copy in sync by matching ID.
													SkillInfo.SkillInfo[i].ID = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ID ;
													SkillInfo.SkillInfo[i].Level = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Lv ;													
													SkillInfo.SkillInfo[i].UseMana = (int)PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseMana;
													SkillInfo.SkillInfo[i].IconId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Icon;
													SkillInfo.SkillInfo[i].BtnId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].BtnIcon;
													SkillInfo.SkillInfo[i].DamageValue = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Damage;
													SkillInfo.SkillInfo[i].CoolTime = PlayerInven.SkillTreeList[SkillSlotSelectIndex - 1].CoolTime;
													SkillInfo.SkillInfo[i].ObjPrpId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpId;
													SkillInfo.SkillInfo[i].ObjPrpCount = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpCount;
													SkillInfo.SkillInfo[i].SkillPoint = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseSkillPoint;
													SkillInfo.SkillInfo[i].ObjScale = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjScale;


												// SkillEqCount never rises above 3.
												if (SkillEqCount < 3)
														SkillEqCount = SkillEqCount + 1;
													bUnFindEquip = false;
													break;
												}
												GUI.enabled = false;
										}

												// The popup closes whether or not a slot was found.
												bSkillEq = false;
										}

								}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo)) {
												bSkillEq = false;
												GUI.enabled = false;
										}
				}
				if (bSkillLearn == true && SkillSlotSelectIndex != 0) {
						GUI.enabled = true;
						// Learning is refused with TalkList[7] when the level has reached MaxLv or
						// no skill point is left.
						if (	PlayerInven.SkillTreeList[SkillSlotSelectIndex -1].Lv >
								PlayerInven.SkillTreeList[SkillSlotSelectIndex -1].MaxLv -1
								|| PlayerInven.SkillPoint<1
								) {
									GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
									GUI.Label (new Rect (Screen.width / 2 - 45.65f, Screen.height / 2 - 72.11f, 230, 40), TalkList[7]);
										if (GUI.Button (new Rect (Screen.width / 2 - 38.6f, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												bSkillLearn = false;
												GUI.enabled = false;
										}
								} else {
						// The red preview shows what the next level adds: +1 level and the
						// SkillUpData entries at index CurSkillLv. The confirm box is shifted 120
						// pixels right to make room for it.
						int CurSkillLv =0;
						float DescData = 0;
						CurSkillLv = PlayerInven.SkillTreeList[SkillSlotSelectIndex -1].Lv;	
						GUI.color = Color.red;
						GUI.Label (new Rect (Screen.width / 2 - 184.88f, Screen.height / 2 + 2.74f, 230, 40), "+  "+1);
						DescData = PlayerInven.SkillUpData[SkillSlotSelectIndex -1].Damage[CurSkillLv];
						GUI.Label (new Rect (Screen.width / 2 - 184.88f, Screen.height / 2 + 28.05f, 230, 40), "+  "+DescData);
						DescData = PlayerInven.SkillUpData[SkillSlotSelectIndex -1].UseMana[CurSkillLv];
						GUI.Label (new Rect (Screen.width / 2 - 184.88f, Screen.height / 2 + 53.14f, 230, 40), "+  "+DescData);
						DescData = PlayerInven.SkillUpData[SkillSlotSelectIndex -1].CoolTime[CurSkillLv];
						GUI.Label (new Rect (Screen.width / 2 - 184.88f, Screen.height / 2 + 76.8f, 230, 40), "+  "+DescData);
						GUI.color = Color.white;
										GUI.DrawTexture (new Rect (Screen.width / 2 - 225 + 120, Screen.height / 2 - 160, 512, 256), EquipBg);
										GUI.Label (new Rect (Screen.width / 2 - 45.65f + 120, Screen.height / 2 - 72.11f, 230, 40), TalkList[1]);
										if (GUI.Button (new Rect (Screen.width / 2 - 109 + 120, Screen.height / 2 - 4.5f, 128, 64), "", BtnYes)) {
												
												
												// Yes spends UseSkillPoint[CurSkillLv] points,
												// raises the level by one and adds the per-level
												// deltas to mana cost, damage, cool time, ObjPrpId
												// and ObjPrpCount. UseSkillPoint and ObjScale are
												// replaced rather than added to. Example: level 2
												// with damage 40 and Damage[2] = 10 becomes level 3
												// with damage 50.
												PlayerInven.SkillPoint = PlayerInven.SkillPoint - PlayerInven.SkillUpData[SkillSlotSelectIndex - 1].UseSkillPoint[CurSkillLv];
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Lv = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Lv + 1;
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseMana = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseMana + PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].UseMana [CurSkillLv];
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Damage = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Damage + PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].Damage [CurSkillLv];												
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].CoolTime = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].CoolTime + PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].CoolTime [CurSkillLv];
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpId + PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].ObjPrpId [CurSkillLv];
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpCount = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpCount + PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].ObjPrpCount [CurSkillLv];
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseSkillPoint = PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].UseSkillPoint [CurSkillLv];
												PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjScale = PlayerInven.SkillUpData [SkillSlotSelectIndex - 1].ObjScale [CurSkillLv];									
												// If the skill sits in an equip slot, the SkillInfo
												// entry with the same ID is refreshed so the
												// equipped copy carries the new values.
												for (int i = 0; i < SkillEqCountMax; i++) {
										if (SaveSkillEqIndexArray [i] != 0) {                    
										Debug.Log("test"+SkillInfo.SkillInfo[i].ID+"IDs="+PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ID);											
										    if(SkillInfo.SkillInfo[i].ID == PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ID)
											{
												
													SkillInfo.SkillInfo[i].Level = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Lv ;																										
													SkillInfo.SkillInfo[i].UseMana = (int)PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseMana;
													SkillInfo.SkillInfo[i].IconId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Icon;
													SkillInfo.SkillInfo[i].BtnId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].BtnIcon;
													SkillInfo.SkillInfo[i].DamageValue = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].Damage;
													SkillInfo.SkillInfo[i].CoolTime = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].CoolTime;
													SkillInfo.SkillInfo[i].ObjPrpId = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpId;
													SkillInfo.SkillInfo[i].ObjPrpCount = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjPrpCount;
													SkillInfo.SkillInfo[i].SkillPoint = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].UseSkillPoint;
													SkillInfo.SkillInfo[i].ObjScale = PlayerInven.SkillTreeList [SkillSlotSelectIndex - 1].ObjScale;
													break;
												}	
										}
								}
           						// Reports the learn to the quest state when a skill-learn quest is
           						// active.
           						if(PlayerInven.Questinfo.bQuestSkillLearn == true)
           						PlayerInven.Questinfo.bQuestResultSkillLearn = true;
                      		    bSkillLearn = false;
										}
										if (GUI.Button (new Rect (Screen.width / 2 + 21.3f + 120, Screen.height / 2 - 4.5f, 128, 64), "", BtnNo))
												bSkillLearn = false;
										GUI.enabled = false;
								}
				}
		}
/******************************************

	퀘스트 정보

*/
		if (SelectMenu == 3) {
				// Quest page: only the backgrounds and the Progress/Complete toggle are drawn
				// here. Both buttons raise bInitBtnChk, and Complete also raises
				// bInitCompleteBtnChk.
				bSkillNoOpen = true;
				GUI.DrawTexture (new Rect (Screen.width / 2 - 128.73f, Screen.height / 2 - 231.27f, 512, 512), BgQuestRight);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 501.75f, Screen.height / 2 - 225.22f, 512, 512), BgQuestLeft);
				if (GUI.Button (new Rect (Screen.width / 2 - 360.81f, Screen.height / 2 - 159.7f, 107, 64), "", BtnProgress)) {
								bBtnProgress = true;						
								bBtnComplete = false;
				bInitBtnChk = true;
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 236.17f, Screen.height / 2 - 159.7f, 107, 64), "", BtnComplete)) {
								bBtnComplete = true;
								bBtnProgress = false;
				bInitBtnChk = true;
				bInitCompleteBtnChk = true;
				}		
		}
/****************************************

             콜렉션 정보
*/
		if (SelectMenu == 4) {
				// Collection page: the same category tabs and paging as the item page, plus three
				// combine slots, the combine popups, and the calls to the equip and result methods
				// that act on them.
				bSkillNoOpen = true;
				GUI.DrawTexture (new Rect (Screen.width / 2 - 433.24f, Screen.height / 2 - 224.52f, 512, 512), CollectionBg);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 43.31f, Screen.height / 2 - 229.07f, 512, 512), RightUpinfoBg);
				// Only a generic popup or an item update disables this page. The tab-level check
				// above also counts equip, sell and skill flags.
				if (bPopupWnd == true || bItemUpdateProcess == true)
				GUI.enabled = false;
				else
				GUI.enabled = true;
				// Money boxes reuse the character-page offsets, shifted to the top of this page.
				GUI.DrawTexture(new Rect( Screen.width/2+150.45f-74.17f,Screen.height/2+137.5f-321.51f, 134, 28), BackCashBox);			
		GUI.Label(new Rect(Screen.width/2+223.58f-74.17f,Screen.height/2+140.53f-321.51f, 270, 100), ""+PlayerInven.CashMoney);
				GUI.DrawTexture(new Rect( Screen.width/2+150.45f+61.47f,Screen.height/2+137.5f-321.51f, 134, 28), BackMoney);			
				GUI.color = Color.yellow;
				GUI.Label(new Rect(Screen.width/2+223.58f+61.47f, Screen.height/2+140.53f-321.51f, 270, 100), ""+PlayerInven.GameMoney);
				GUI.color = Color.white;
				
				
				// Unlike the item page, the upper-wear and weapon tabs here also clear
				// bItemSlotSelect, and the weapon tab resets WpnCombinSlotSelectID. None of these
				// tabs plays a click sound.
				if (GUI.Button (new Rect (Screen.width / 2 - 329.29f, Screen.height / 2 - 163.71f, 64, 64), "", BtnUperItem)) {
						bSelectUperSlot = true;
						bSelectWeaponSlot = false;
						bSelectUseItemSlot = false;
						bSelectCashItemSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;						
						ItemSlotSelectIndex = 0;
						CrySlotSelectLevel = 0;
						bItemSlotSelect = false;
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 248.24f, Screen.height / 2 - 163.71f, 64, 64), "", BtnWeapon)) {			
						bSelectWeaponSlot = true;
						bSelectUperSlot = false;
						bSelectUseItemSlot = false;
						bSelectCashItemSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;						
						ItemSlotSelectIndex = 0;
						WpnCombinSlotSelectID=0;
						bItemSlotSelect = false;
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 168.31f, Screen.height / 2 - 163.71f, 64, 64), "", BtnCashItem)) {			
						bSelectUseItemSlot = true;
						bSelectWeaponSlot = false;
						bSelectUperSlot = false;
						bSelectCashItemSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;	
									ItemSlotSelectIndex = 0;
									CrySlotSelectLevel = 0;				
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 89.12f, Screen.height / 2 - 163.71f, 64, 64), "", BtnUseItem)) {
						bSelectCashItemSlot = true;
						bSelectUseItemSlot = false;
						bSelectWeaponSlot = false;
						bSelectUperSlot = false;
						WindowsScrollX = 0;
						PageNumber = 1;
				}
				if (bSelectUperSlot == true)
						GUI.DrawTexture (new Rect (Screen.width / 2 - 329.29f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [0]);
				if (bSelectWeaponSlot == true)
						GUI.DrawTexture (new Rect (Screen.width / 2 - 248.24f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [1]);
				if (bSelectUseItemSlot == true)
						GUI.DrawTexture (new Rect (Screen.width / 2 - 168.31f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [3]);
				if (bSelectCashItemSlot == true)
						GUI.DrawTexture (new Rect (Screen.width / 2 - 89.12f, Screen.height / 2 - 163.71f, 64, 64), ClickItemMenuIcon [2]);

				if (GUI.Button (new Rect (Screen.width / 2 - 294.71f, Screen.height / 2 + 161.81f, 64, 64), "", BtnLeft)) {
						if (WindowsScrollX <= -350) {
								WindowsScrollX += 350;
								PageNumber -= 1;
						} else {
								WindowsScrollX = 0;
								PageNumber = 1;
						}
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 126.75f, Screen.height / 2 + 161.81f, 64, 64), "", BtnRight)) {
						if (WindowsScrollX > -1050) {
								WindowsScrollX -= 350;
								PageNumber += 1;
						}
				}
				GUI.DrawTexture (new Rect (Screen.width / 2 - 210.23f, Screen.height / 2 + 178.92f, 23, 30), NumberIcon [PageNumber]);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 189.18f, Screen.height / 2 + 178.92f, 23, 30), EtcNumberIcon [2]);
				GUI.DrawTexture (new Rect (Screen.width / 2 - 167.58f, Screen.height / 2 + 178.92f, 23, 30), NumberIcon [MaxNumber]);

 
		// Each filled combine slot gets an OK button that asks to take its item out. Slots 0 and 1
		// share the bUnEquipCombin popup and are told apart by UnEquipCombinInx, while slot 2 has
		// its own popup.
		if(CombinItemSlotIndx[0]!=0)
		 if (GUI.Button (new Rect (Screen.width / 2 + 79 , Screen.height / 2 - 59.17f, 80, 44), "", BtnOK)) 
 		{
				bUnEquipCombin=true;
				UnEquipCombinInx=0;
		}
 
		if(CombinItemSlotIndx[1]!=0)
		 if (GUI.Button (new Rect (Screen.width / 2 + 177.34f, Screen.height / 2 - 59.17f, 80, 44), "", BtnOK)) 
 		{
				bUnEquipCombin=true;
				UnEquipCombinInx=1;
		}
		if(CombinItemSlotIndx[2]!=0)
		 if (GUI.Button (new Rect (Screen.width / 2 + 272, Screen.height / 2 - 59.17f, 80, 44), "", BtnOK)) 
 		{
				bUnEquipCrystalCombin=true;
		}
					
		// Same 8×2 grid walk as the item page, but the cells drawn disabled are those already
		// placed in a combine slot (CombinSelectInvenIndx) instead of equipped ones.
		GUI.BeginGroup (new Rect (49.6f, 122.18f, 347, 266.57f));
		TotalCount = 0;
		ItemIndex=0;
		int MyClassCountTemp;
		MyClassCountTemp=0;
		for (int i = 0; i < 8; i++) {
				for (int j = 0; j < 2; j++) {					
						if (bSelectWeaponSlot == true) {
								ItemIndex = PlayerInven.ItemSlotIndex [TotalCount];
								if (ItemIndex != 0) {									
										MyClassCountTemp = PlayerInven.PlayerWeaponItemInfo [TotalCount].IconIndex;
										if (CombinSelectInvenIndx [0] == TotalCount || CombinSelectInvenIndx [1] == TotalCount) {
												CurUiEnableFlag = GUI.enabled;
												GUI.enabled = false;
										
												GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", WeaponInvenIconSlot [MyClassCountTemp]);
												GUI.enabled = CurUiEnableFlag;
										} else if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", WeaponInvenIconSlot [MyClassCountTemp])) {
												ItemSlotSelectX = i;
												ItemSlotSelectY = j;
												ItemSlotSelectIndex = TotalCount;
												// WpnCombinSlotSelectID is the chosen weapon slot
												// plus one, so 0 means no weapon chosen, and empty
												// cells set it back to 0.
												WpnCombinSlotSelectID=TotalCount+1;
												bItemSlotSelect = true;
												break;
										}
										int	 MyTargetLvTemp = PlayerInven.PlayerWeaponItemInfo [TotalCount].CombinLev;
										GUI.DrawTexture (new Rect ((i * 175) + WindowsScrollX + 50, j * 125 + 20 + 74.23f, 128, 32), TexItemCombinLev [MyTargetLvTemp]);
								} else {
										if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", WeaponInvenIconSlot [0])) {
												
												ItemSlotSelectX = i;
												ItemSlotSelectY = j;
												WpnCombinSlotSelectID=0;
										}
								}
						}
			
						if (bSelectUseItemSlot == true) {
								ItemIndex = PlayerInven.UseItemSlotIndex[TotalCount];
								if (ItemIndex != 0) {
										MyClassCountTemp = PlayerInven.UseIteminfo [ItemIndex - 1].Iconid;
										// Type 3 use items go to the third combine slot. Clicking
										// one stores its UseIteminfo index (id minus one) in
										// CombinItemSlotIndx[2] and its inventory slot in
										// CombinSelectInvenIndx[2], then opens the placement popup
										// through bItemCombinSlotSelect.
										if (PlayerInven.UseIteminfo [ItemIndex - 1].Type == 3) {
												if (CombinSelectInvenIndx [2] == TotalCount) {
														CurUiEnableFlag = GUI.enabled;
														GUI.enabled = false;
														GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [MyClassCountTemp]);
														GUI.enabled = CurUiEnableFlag;
												} else if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [MyClassCountTemp])) {
														ItemSlotSelectX = i;
														ItemSlotSelectY = j;
														ItemSlotSelectIndex = TotalCount;
														CrySlotSelectLevel = ItemIndex;
														if (PlayerInven.UseIteminfo [ItemIndex - 1].Type == 3) {
																bItemCombinSlotSelect = true;
																CombinItemSlotIndx [2] = ItemIndex - 1;
																CombinSelectInvenIndx [2] = TotalCount;
														}
														WpnCombinSlotSelectID=0;
														break;
												}
										} else if (CombinSelectInvenIndx [0] == TotalCount || CombinSelectInvenIndx [1] == TotalCount) {
												CurUiEnableFlag = GUI.enabled;
												GUI.enabled = false;
												GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [MyClassCountTemp]);
												GUI.enabled = CurUiEnableFlag;
										} else if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [MyClassCountTemp])) {
												// Other use items are selected normally. Types 6 and
												// 7 raise bUseItemCombinFind and close any placement
												// popup, and other types clear bUseItemCombinFind.
												ItemSlotSelectX = i;
												ItemSlotSelectY = j;
												ItemSlotSelectIndex = TotalCount;
												CrySlotSelectLevel = ItemIndex;
												Debug.Log ("dddks =" + ItemIndex + 
										"tttttt =" + PlayerInven.UseIteminfo [ItemIndex - 1].Type);
												if (PlayerInven.UseIteminfo [ItemIndex - 1].Type == 6 || PlayerInven.UseIteminfo [ItemIndex - 1].Type == 7) {
														bItemCombinSlotSelect = false;
														bUseItemCombinFind = true;
												} else
														bUseItemCombinFind = false;
												WpnCombinSlotSelectID=0;
												bItemSlotSelect = true;
												break;
										}
                         
										// Stack count drawn the same way as on the item page.
										GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 103.45f, j * 125 + 82.5f, 23, 30), EtcNumberIcon [1]);
										int MyClassValue1 = PlayerInven.UseItemSlotSize [TotalCount] / 100;
										int MyClassValue2 = PlayerInven.UseItemSlotSize [TotalCount] % 100;
										bool MyClassCheckBool;
										MyClassCheckBool = false;
										if (MyClassValue1 != 0) {
												GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 115.45f, j * 125 + 82.5f, 23, 30), NumberIcon [MyClassValue1]);
												MyClassCheckBool = true;
										}
										MyClassValue1 = MyClassValue2 / 10;
										if (MyClassValue1 != 0 || MyClassCheckBool == true)
												GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 127.45f, j * 125 + 82.5f, 23, 30), NumberIcon [MyClassValue1]);
										MyClassValue1 = MyClassValue2 % 10;
										GUI.DrawTexture (new Rect (i * 175 + WindowsScrollX + 139.45f, j * 125 + 82.5f, 23, 30), NumberIcon [MyClassValue1]);
								} else {
										if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", UseItemInvenIconSlot [0])) {
												
												ItemSlotSelectX = i;
												ItemSlotSelectY = j;
										}
								}
						}
						if (bSelectUperSlot == true) {
								ItemIndex = PlayerInven.JacketSlotIndex[TotalCount];
								if (ItemIndex != 0) {
										// Upper-wear cells here use the item id itself as the icon
										// index.
										if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [ItemIndex])) {
												ItemSlotSelectX = i;
												ItemSlotSelectY = j;
												ItemSlotSelectIndex = TotalCount;
												CrySlotSelectLevel = ItemIndex;
												bItemSlotSelect = true;
												break;
										}
		
								} else {
										if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [0])) {
												
												ItemSlotSelectX = i;
												ItemSlotSelectY = j;
										}
								}
						}
						if (bSelectCashItemSlot == true) {
								if (GUI.Button (new Rect ((i * 175) + WindowsScrollX, (j * 125) + 20, 172, 122), "", JacketInvenIconSlot [0])) {
					
										ItemSlotSelectX = i;
										ItemSlotSelectY = j;
								}
						}
				TotalCount++;
				}
				
		}
		GUI.DrawTexture (new Rect ((ItemSlotSelectX * 175) + WindowsScrollX, (ItemSlotSelectY * 125) + 20, 172, 122), ItemSelectBigSlot);
				
		GUI.EndGroup ();
		// Once the crystal is confirmed (bCombinCrystal) and the third slot is filled, its icon is
		// drawn in that slot.
		if(bCombinCrystal == true)
		if(CombinItemSlotIndx[2]!=0)
		{
				GUI.DrawTexture(new Rect(  Screen.width/2+280.73f, Screen.height/2-131.32f, 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[CombinItemSlotIndx[2]].Iconid]);
		}
		// EquipUseItem or EquipWeapon runs after the grid, so it sees a click made in this pass.
		// On the use-item list, CombinType 3 or 0 picks EquipUseItem; on every other list
		// EquipWeapon is called whatever CombinType is.
		if(bSelectUseItemSlot == true)
		{
		if(CombinType ==3 || CombinType ==0)			
		EquipUseItem();
		else
		EquipWeapon();
		}
		else
		{
		if(CombinType ==2  || CombinType ==0)			
		EquipWeapon();
		else
		EquipWeapon();
		}
		// Crystal placement popup. If the item at CombinItemSlotIndx[2] is type 3, Equip confirms
		// it by raising bCombinCrystal and close dismisses the popup. Otherwise TalkList[9] is
		// shown, and OK empties the third slot and its inventory mark. Languages 0 only shifts the
		// label.
		if (bItemCombinSlotSelect == true) {
		bPopupWnd=true;
				GUI.enabled=true;
				
				if (PlayerInven.UseIteminfo [CombinItemSlotIndx [2]].Type == 3) {
						GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
						if(Languages==0)
							GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 69.68f, 350, 150), TalkList[8]);
						else
							GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 69.68f, 350, 150), TalkList[8]);
						if (GUI.Button (new Rect (Screen.width / 2 - 34.58f, Screen.height / 2 - 4.27f, 128, 64), "", BtnEQUIP)) {
								bItemCombinSlotSelect = false;
								bCombinCrystal = true;
								bPopupWnd=false;
								
								
						}
						if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
												
												bItemCombinSlotSelect = false;
												bPopupWnd=false;
						}
				} else {
						GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
						if(Languages==0)
							GUI.Label (new Rect (Screen.width / 2 - 88, Screen.height / 2 - 69.68f, 400, 150), TalkList[9]);
						else
							GUI.Label (new Rect (Screen.width / 2 - 110, Screen.height / 2 - 69.68f, 400, 150), TalkList[9]);
						if (GUI.Button (new Rect (Screen.width / 2 - 34.58f, Screen.height / 2 - 4.27f, 128, 64), "", BtnInvenOK)) {
												CombinItemSlotIndx [2] = 0;
												CombinSelectInvenIndx [2] = -1;
								bItemCombinSlotSelect = false;
								bCombinCrystal = false;
								bPopupWnd=false;
				}
				}
		}
		// Removing an item from combine slot 0 or 1. OK empties the slot, its level and its
		// inventory mark and lowers CombinItemCount; when the count reaches 0, LvUpItemIdx and
		// CombinType go back to 0. Example: with two items placed, removing one leaves a count of
		// 1 and keeps CombinType.
		if (bUnEquipCombin == true) {
		bPopupWnd=true;
				GUI.enabled=true;
				GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
			if(Languages==0)
				GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 69.68f, 350, 150), TalkList[10]);
			else
				GUI.Label (new Rect (Screen.width / 2 - 114, Screen.height / 2 - 69.68f, 350, 150), TalkList[10]);
						// GUI.Button is evaluated before the slot check, so the button is always
						// drawn but does nothing once the slot is already empty.
						if (GUI.Button (new Rect (Screen.width / 2 - 34.58f, Screen.height / 2 - 4.27f, 128, 64), "", BtnInvenOK) && CombinItemSlotIndx [UnEquipCombinInx] != 0) {
								bUnEquipCombin = false;
								CombinItemSlotIndx [UnEquipCombinInx] = 0;
								CombinItemSlotCombinLv [UnEquipCombinInx] = 0;
								CombinSelectInvenIndx [UnEquipCombinInx] = -1;
									CombinItemCount= CombinItemCount -1;
											if(CombinItemCount ==0 )
											{
											LvUpItemIdx=0;
											CombinType=0;
											}
														bPopupWnd=false;
						}
						if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
							BtnSoundCall ();	
							bUnEquipCombin = false;
							UnEquipCombinInx=0;
							bPopupWnd=false;
				}
		}
		
		// Removing the crystal: OK empties the third slot and its inventory mark, and
		// bCombinCrystal is left as it is.
		if (bUnEquipCrystalCombin == true) {
		bPopupWnd=true;
				GUI.enabled=true;
				GUI.DrawTexture (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 160, 512, 256), EquipBg);
				if(Languages==0)
				GUI.Label (new Rect (Screen.width / 2 - 48, Screen.height / 2 - 69.68f, 350, 150), TalkList[11]);
				else
				GUI.Label (new Rect (Screen.width / 2 - 114, Screen.height / 2 - 69.68f, 350, 150), TalkList[11]);
				if (GUI.Button (new Rect (Screen.width / 2 - 34.58f, Screen.height / 2 - 4.27f, 128, 64), "", BtnInvenOK) && CombinItemSlotIndx [2] != 0) {
						bUnEquipCrystalCombin = false;
						CombinItemSlotIndx [2] = 0;
						CombinSelectInvenIndx [2] = -1;
						bPopupWnd=false;
				}
						if (GUI.Button (new Rect (Screen.width / 2 + 169.2f, Screen.height / 2 + 20, 32, 32), "", BtnWndClose)) {
							BtnSoundCall ();	
							bUnEquipCrystalCombin = false;
							bPopupWnd=false;
				}
		}	
		
		// Result handlers run last, after every popup of this pass. On the use-item list,
		// CombinType 3 or 0 selects CombinUseItemResult and any other value selects
		// CombinWpnItemResult. On the other lists, 2 or 0 selects CombinWpnItemResult and any
		// other value selects CombinUseItemResult.
		if(bSelectUseItemSlot == true)
		{
		if(CombinType ==3  || CombinType ==0)			
		CombinUseItemResult();
		else
		CombinWpnItemResult();
		}
		else
		{
		if(CombinType ==2 || CombinType ==0)			
		CombinWpnItemResult();
		else
		CombinUseItemResult();
		}
}	
}
}
}
