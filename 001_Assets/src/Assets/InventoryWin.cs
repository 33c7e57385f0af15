/*
 * Draws the item-combine part of the inventory window on each immediate-mode GUI pass, along with
 * the popups that feed it. EquipUseItem paints the two combine slots and runs the select popup
 * that accepts or rejects an item. It then previews the result and its cost and hands off to
 * CombinUpdateButton. CombinItemSlotIndx holds 1-based indices into PlayerInven.UseIteminfo, with
 * 0 meaning empty, and EquipUseItem sets LvUpItemIdx and UseMoney before CombinUpdateButton reads
 * them. Clicking Update only sets bItemUpdateProcess and ProgressRate.
 */
using UnityEngine;

public partial class InventoryWin : MonoBehaviour {
	
	public virtual void EquipUseItem () {
		if(bCombinFlag==true)
		{
			Debug.Log("CombinItemSlotIndx[0]"+CombinItemSlotIndx[0]+"CombinItemSlotIndx[1]"+CombinItemSlotIndx[1]);
			
			int index;
			// Types 0 and 3 draw from the use-item icon set, while type 2 draws from the equipment
			// icon set and adds a level strip chosen by CombinItemSlotCombinLv.
			if(CombinType==3 || CombinType==0)
			{
				// Slot indices are 1-based, so each lookup subtracts one; for example
				// CombinItemSlotIndx[0] == 4 draws the icon of UseIteminfo[3].
				if(CombinItemSlotIndx[0]!=0)
				{
					index = PlayerInven.UseIteminfo[CombinItemSlotIndx[0]-1].Iconid;
					GUI.DrawTexture (new Rect (Screen.width / 2+(86.411f), Screen.height/2-(129.67f), 64, 64), ItemInvenUseItemIconSlot[index]);
				}
				if(CombinItemSlotIndx[1]!=0)
				{
					index = PlayerInven.UseIteminfo[CombinItemSlotIndx[1]-1].Iconid;
					GUI.DrawTexture (new Rect (Screen.width / 2+(183.52f), Screen.height/2-(131.96f), 64, 64), ItemInvenUseItemIconSlot[index]);
				}
			}
			if(CombinType==2)
			{
				if(CombinItemSlotIndx[0]!=0)
				{
					index = PlayerInven.UseIteminfo[CombinItemSlotIndx[0]-1].Iconid;
					GUI.DrawTexture (new Rect (Screen.width / 2+(86.411f), Screen.height/2-(129.67f), 64, 64), ItemInvenIconSlot[index]);
					GUI.DrawTexture (new Rect(Screen.width / 2 + (90.45f), Screen.height/2 - (82.54f), 64, 16), TexItemCombinLev[CombinItemSlotCombinLv[0]]);
				}
				if(CombinItemSlotIndx[1]!=0)
				{
					index = PlayerInven.UseIteminfo[CombinItemSlotIndx[1]-1].Iconid;
					GUI.DrawTexture (new Rect (Screen.width / 2+(183.52f), Screen.height/2-(131.96f), 64, 64), ItemInvenIconSlot[index]);
					GUI.DrawTexture (new Rect(Screen.width / 2 + (187.47f), Screen.height/2 - (82.54f), 64, 16), TexItemCombinLev[CombinItemSlotCombinLv[1]]);
				}
			}
		}
		if(bItemSlotSelect==true)
		{
			// bPopupWnd marks a popup as open, and GUI.enabled is forced back on so the popup's
			// buttons respond even if earlier drawing turned the GUI off.
			bPopupWnd=true;
			GUI.enabled=true;
			GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-(160), 512,256), EquipBg);
			
			if(bSelectUseItemSlot==true && bDelItemPopup==false)
			{
				// With no item yet in the combine slots, only types 6 and 7 are accepted. Both
				// slots are filled from the same stack, so a stack of fewer than two is refused
				// with the need-count message.
				if(CombinItemCount==0)
				{
					Debug.Log("eee"+PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Type+"ssaaaaw222"+PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Type);
					if(PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Type!=6 && PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Type!=7)
						bNoCombinSlotEq=true;
					else//합성창에 구슬만 올려 놓았을때.
					{
						if(PlayerInven.UseItemSlotSize[ItemSlotSelectIndex]<2)
						{
							bNoCombinSlotEqNeedCnt=true;
							bNoCombinSlotEq=true;
						}
					}
					// Selecting into empty slots clears any earlier level-up choice, so the EQUIP
					// handler below takes this item as LvUpItemIdx.
					LvUpItemIdx =0 ;
					CombinType = 0;
					bEmtSlot=true;
				}
				else
				{
					// When the slots are already occupied, the popup shows the rejection text
					// TalkList[16].
					bEmtSlot = false;
					bNoCombinSlotEqNeedCnt = false;
					bNoCombinSlotEq = true;
					
				}
				
				if(bNoCombinSlotEq==false)
				{
					GUI.DrawTexture(new Rect(Screen.width/2 - (124.7f), Screen.height/2 - (94.78f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Iconid]);
					GUI.Label(new Rect(Screen.width/2+(6.05f), Screen.height/2 - (100.22f), 150, 30),  PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Name);
										
					
					if(PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Type==6)
						GUI.Label(new Rect(Screen.width/2-48, Screen.height/2-(81.68f), 300, 50),"Combination  Next :  Elenor "); 
					if(PlayerInven.UseIteminfo[CrySlotSelectLevel-1].Type==7)
						GUI.Label(new Rect(Screen.width/2-48, Screen.height/2-(81.68f), 300, 50),"Combination  Next :  Elenor Piece "); 
										
					
					if (GUI.Button(new Rect(Screen.width/2 - (109), Screen.height/2 - (4.5f), 128, 64), "", BtnEQUIP))
					{
						bPopupWnd=false;
						BtnSoundCall();
						
						bItemSlotSelect=false;
						bCombinFlag = true;
						
						// The first fill puts the same item and inventory slot into both halves
						// and sets the count to two, which lets CombinUpdateButton show its Update
						// button.
						if(CombinItemCount==0)
						{
							CombinItemSlotIndx[0] = CrySlotSelectLevel;
							CombinSelectInvenIndx[0] = ItemSlotSelectIndex;
							CombinItemSlotIndx[1] = CrySlotSelectLevel;
							CombinSelectInvenIndx[1] = ItemSlotSelectIndex;
							CombinItemCount =2;
						}
						else
						{
							CombinItemCount = 0;
							CombinItemSlotIndx[CombinItemCount] = CrySlotSelectLevel;
							CombinSelectInvenIndx[CombinItemCount] = ItemSlotSelectIndex;
						}
						// Type 3 makes the slot drawing above use the use-item icons, and a
						// nonzero LvUpItemIdx turns on the result preview below.
						if(LvUpItemIdx==0)
						{
							LvUpItemIdx = CrySlotSelectLevel;
							CombinType=3;
						}
					}
					
					if (GUI.Button(new Rect(Screen.width/2 + (21.3f), Screen.height/2 - (4.5f), 128, 64), "",BtnNo ))
					{
						BtnSoundCall();
						
						bItemSlotSelect=false;
						bPopupWnd=false;
					}				
					
					if (GUI.Button(new Rect(Screen.width/2 + (169.2f), Screen.height/2+(20), 32, 32), "", BtnWndClose))
					{
						bItemSlotSelect=false;
						bItemSlotSelect=false;
						bPopupWnd=false;
					}
				}
				else
				{
					// Messages are checked in this order: not enough copies, then slots already
					// full, then wrong item type. Only the first uses a different x position when
					// Languages is not 0.
					if(bNoCombinSlotEqNeedCnt==true)
						if(Languages==0)
							GUI.Label(new Rect(Screen.width/2-48,Screen.height/2-69.68f, 350, 30), TalkList[15]);
						else
							GUI.Label(new Rect(Screen.width/2-110,Screen.height/2-69.68f, 350, 30), TalkList[15]);
					else if(bEmtSlot==false)
						GUI.Label(new Rect(Screen.width/2-48,Screen.height/2-69.68f, 350, 30), TalkList[16]);
					else
						GUI.Label(new Rect(Screen.width/2-48,Screen.height/2-69.68f, 350, 30), TalkList[9]);
					// The OK and close buttons both clear bNoCombinSlotEq, since nothing else in
					// this method sets it back to false and the rejection would otherwise show
					// again on the next selection.
					if (GUI.Button(new Rect(Screen.width/2 - (34.58f), Screen.height/2 - (4.27f), 128, 64), "", BtnInvenOK))
					{
						BtnSoundCall();
						bPopupWnd=false;
						bNoCombinSlotEq=false;
						bItemSlotSelect=false;
						
					}
					
					if (GUI.Button(new Rect(Screen.width/2 + (169.2f), Screen.height/2+(20), 32, 32), "", BtnWndClose))
					{
						bItemSlotSelect=false;
						bPopupWnd=false;
						bNoCombinSlotEq=false;
						bItemSlotSelect=false;
					}
				}
			}
		}
		
		if(LvUpItemIdx!=0)
		{
			
			int i = 0;
			int j;
			// j is the first filled slot, so the preview still works when only the second slot is
			// set.
			if(CombinItemSlotIndx[0]==0)
				j = CombinItemSlotIndx[1];
			else
				j = CombinItemSlotIndx[0];
			
			// The preview maps the slot item's ID to UseIteminfo[ID+2]. Type 6 maps IDs 16–18 to
			// elements 18–20, type 7 maps IDs 13–15 to elements 15–17, and any other ID draws no
			// preview.
			if(PlayerInven.UseIteminfo[LvUpItemIdx-1].Type==6)
			{
				if(PlayerInven.UseIteminfo[j-1].ID==16)
				{
					GUI.DrawTexture (new Rect (Screen.width / 2+(87.67f), Screen.height/2+(123.29f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[18].Iconid]);
					i=0;
				}
				if(PlayerInven.UseIteminfo[j-1].ID==17)
				{
					GUI.DrawTexture (new Rect (Screen.width / 2+(87.67f), Screen.height/2+(123.29f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[19].Iconid]);
					i=1;
				}
				if(PlayerInven.UseIteminfo[j-1].ID==18)
				{
					GUI.DrawTexture (new Rect (Screen.width / 2+(87.67f), Screen.height/2+(123.29f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[20].Iconid]);
					i=2;
				}
			}
			if(PlayerInven.UseIteminfo[LvUpItemIdx-1].Type==7)
			{
				if(PlayerInven.UseIteminfo[j-1].ID==13)
				{
					GUI.DrawTexture (new Rect (Screen.width / 2+(87.67f), Screen.height/2+(123.29f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[15].Iconid]);
					i=3;
				}
				if(PlayerInven.UseIteminfo[j-1].ID==14)
				{
					GUI.DrawTexture (new Rect (Screen.width / 2+(87.67f), Screen.height/2+(123.29f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[16].Iconid]);
					i=4;
				}
				if(PlayerInven.UseIteminfo[j-1].ID==15)
				{
					GUI.DrawTexture (new Rect (Screen.width / 2 + (87.67f), Screen.height/2 + (123.29f), 64, 64), ItemInvenUseItemIconSlot[PlayerInven.UseIteminfo[17].Iconid]);
					i=5;
				}
			}
					
					// UseMoney is refreshed on every pass before CombinUpdateButton compares it
					// with the player's money at the end of this method.
					UseMoney =PlayerInven.UseIteminfo[LvUpItemIdx-1].CombinMoney;
					
					// LvUpItemIdx is 1-based, so this reads the element three past the level-up
					// item; for example LvUpItemIdx 5 reads UseIteminfo[7].
					GUI.Label(new Rect(Screen.width/2 + (168.35f),Screen.height/2 + (135.8f), 150, 250),""+ PlayerInven.UseIteminfo[LvUpItemIdx+2].info);
					
					// The colour is reset to white straight after, so later labels are not tinted
					// yellow.
					GUI.color=Color.yellow;
					GUI.Label(new Rect(Screen.width/2 + (148.78f), Screen.height/2 + (23.39f), 150, 30),""+UseMoney);
					GUI.color=Color.white;
		}
		
		CombinUpdateButton();
	}
	
	// the combine window's BtnUpdate (once both slots are filled) and its popup when the money is short
	void CombinUpdateButton () {
		// Update is clickable only when both slots are filled; otherwise the NoUpdate texture is
		// drawn in its place.
		if(CombinItemSlotIndx[0]!=0 && CombinItemSlotIndx[1]!=0)
		{
			
			if (GUI.Button(new Rect(Screen.width/2 + (226.59f), Screen.height/2 + (1.88f), 128, 64), "", BtnUpdate))
			{
				// The check is strictly greater-than, so equal money passes; for example a cost of
				// 500 with 500 money starts the update with ProgressRate set to 1.0.
				if(UseMoney>PlayerInven.GameMoney)
					bNomoney=true;
				else
				{
					bItemUpdateProcess=true;
					ProgressRate=1.0f;
					bNomoney=false;
				}
				
				
			}
		}
		else
			GUI.DrawTexture(new Rect(Screen.width/2 + (226.59f), Screen.height/2 + (1.88f), 128, 64), NoUpdate);
		
		// The short-money popup stays up across passes until OK clears bNomoney, and OK also turns
		// GUI.enabled off.
		if(bNomoney==true)
		{
			bPopupWnd=true;
			GUI.enabled=true;
			GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-(160), 512,256), EquipBg);
			GUI.color=Color.red;
			GUI.Label(new Rect(Screen.width/2-34,Screen.height/2-69.68f, 400, 40), TalkList[12]);
			
			GUI.color=Color.white;
			if (GUI.Button(new Rect(Screen.width/2 - (34.58f), Screen.height/2 - (4.27f), 128, 64), "", BtnInvenOK))
			{
				bPopupWnd=false;
				GUI.enabled=false;
				bNomoney=false;
			}
		}
	}
}
