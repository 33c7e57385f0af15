/*
 * Draws the weapon side of the combine window with IMGUI and works out what a gun's combine would
 * add. The two combine slots hold inventory weapon ids in CombinItemSlotIndx, counted from 1 with
 * 0 for empty, and their combine levels in CombinItemSlotCombinLv. A weapon picked in the
 * inventory goes into the first empty slot only if its gun has a table with a next level and it
 * matches the gun and level in the other slot. While CombinType is 2, the next row of the gun's
 * table is copied into the bonus fields and UseMoney before CombinUpdateButton runs.
 */
using UnityEngine;

public partial class InventoryWin : MonoBehaviour {

	// the combine table of a gun, by its IconIndex
	CombinWpnTableData[] CombinWpnTable(int iconIndex)
	{
		// IconIndex 1-6 each pick one gun's table. Any other value gives null, and both callers
		// treat that as a gun that can't be combined.
		switch(iconIndex)
		{
			case 1: return infomation.CombinWpnSteamGunTableIdx;
			case 2: return infomation.CombinWpnDingerGunTableIdx;
			case 3: return infomation.CombinWpnM120GunTableIdx;
			case 4: return infomation.CombinWpnBenelliGunTableIdx;
			case 5: return infomation.CombinWpnSpyGunTableIdx;
			case 6: return infomation.CombinWpnRemingtonGunTableIdx;
		}
		return null;
	}

	// the weapon side of the combine window: two guns of one kind and level make the first one level up
	public virtual void EquipWeapon () {
		if(bCombinFlag==true && CombinType!=3)
		{
			if(CombinItemSlotIndx[0]!=0)
			{
				// Slot ids count from 1, so the weapon sits at id - 1 in PlayerWeaponItemInfo.
				// TexItemCombinLev is indexed by the slot's combine level.
				GUI.DrawTexture (new Rect (Screen.width / 2+(86.411f), Screen.height/2-(129.67f), 64, 64), ItemInvenIconSlot[PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0]-1].IconIndex]);
				GUI.DrawTexture (new Rect(Screen.width / 2 + (90.45f), Screen.height/2 - (82.54f), 64, 16), TexItemCombinLev[CombinItemSlotCombinLv[0]]);
			}
			if(CombinItemSlotIndx[1]!=0)
			{
				GUI.DrawTexture (new Rect (Screen.width / 2+(183.52f), Screen.height/2-(131.96f), 64, 64), ItemInvenIconSlot[PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[1]-1].IconIndex]);
				GUI.DrawTexture (new Rect(Screen.width / 2 + (187.47f), Screen.height/2 - (82.54f), 64, 16), TexItemCombinLev[CombinItemSlotCombinLv[1]]);
			}
		}
		if(bItemSlotSelect==true)
		{
			// Every button that closes this popup clears both bPopupWnd and bItemSlotSelect.
			bPopupWnd=true;
			// Turns controls back on so the popup's buttons respond even if earlier drawing
			// disabled the GUI.
			GUI.enabled=true;
			GUI.DrawTexture(new Rect(Screen.width/2-225, Screen.height/2-(160), 512,256), EquipBg);
			
			// The slot to fill is 0 while the first slot is empty, otherwise 1. With both slots
			// filled, free is 1 and the check below rejects the pick. Example: slot 0 holds id 3,
			// so free is 1 and the pick is compared with the weapon in slot 0.
			int free = CombinItemSlotIndx[0]==0 ? 0 : 1;
			WeaponinfoData wpn = null;
			if(bSelectWeaponSlot==true && WpnCombinSlotSelectID!=0 && CombinType!=3 && CombinItemSlotIndx[free]==0)
			{
				wpn = PlayerInven.PlayerWeaponItemInfo[WpnCombinSlotSelectID-1];
				CombinWpnTableData[] table = CombinWpnTable(wpn.IconIndex);
				int other = CombinItemSlotIndx[1-free];
				// A pick is refused when its gun has no table, or when CombinLev + 1 is not a
				// valid row, so with four rows only levels 0-2 pass. It is also refused when it
				// differs in gun or level from the weapon already in the other slot.
				if(table==null || wpn.CombinLev+1 >= table.Length
					|| (other!=0 && (PlayerInven.PlayerWeaponItemInfo[other-1].IconIndex!=wpn.IconIndex || CombinItemSlotCombinLv[1-free]!=wpn.CombinLev)))
					wpn = null;
			}
			if(wpn!=null)
			{
				GUI.DrawTexture(new Rect(Screen.width/2 - (124.7f), Screen.height/2 - (94.78f), 64, 64), ItemInvenIconSlot[wpn.IconIndex]);
				GUI.Label(new Rect(Screen.width/2+(6.05f), Screen.height/2 - (100.22f), 150, 30), wpn.Name);
				
				if (GUI.Button(new Rect(Screen.width/2 - (109), Screen.height/2 - (4.5f), 128, 64), "", BtnEQUIP))
				{
					BtnSoundCall();
					bPopupWnd=false;
					bItemSlotSelect=false;
					bCombinFlag=true;
					CombinType=2;
					CombinItemSlotIndx[free] = WpnCombinSlotSelectID;
					CombinSelectInvenIndx[free] = ItemSlotSelectIndex;
					CombinItemSlotCombinLv[free] = wpn.CombinLev;
					CombinItemCount++;
					// Only the first weapon placed sets LvUpItemIdx; a second pick leaves it
					// unchanged.
					if(LvUpItemIdx==0)
						LvUpItemIdx = WpnCombinSlotSelectID;
				}
				else if (GUI.Button(new Rect(Screen.width/2 + (21.3f), Screen.height/2 - (4.5f), 128, 64), "",BtnNo )
					|| GUI.Button(new Rect(Screen.width/2 + (169.2f), Screen.height/2+(20), 32, 32), "", BtnWndClose))
				{
					BtnSoundCall();
					bItemSlotSelect=false;
					bPopupWnd=false;
				}
			}
			else
			{
				// Shows entry 16 when two items are already in the combine, otherwise entry 9.
				GUI.Label(new Rect(Screen.width/2-48,Screen.height/2-69.68f, 350, 30), TalkList[CombinItemCount>=2 ? 16 : 9]);
				if (GUI.Button(new Rect(Screen.width/2 - (34.58f), Screen.height/2 - (4.27f), 128, 64), "", BtnInvenOK)
					|| GUI.Button(new Rect(Screen.width/2 + (169.2f), Screen.height/2+(20), 32, 32), "", BtnWndClose))
				{
					BtnSoundCall();
					bItemSlotSelect=false;
					bPopupWnd=false;
				}
			}
		}
		
		// what the combine adds to the gun in the first slot: the fields CombinWpnItemResult applies
		int j = CombinItemSlotIndx[0]!=0 ? CombinItemSlotIndx[0] : CombinItemSlotIndx[1];
		if(CombinType==2 && j!=0)
		{
			WeaponinfoData target = PlayerInven.PlayerWeaponItemInfo[j-1];
			CombinWpnTableData[] table = CombinWpnTable(target.IconIndex);
			if(table!=null && target.CombinLev+1 < table.Length)
			{
				// With the level's tables, a gun at level 0 reads row 1: AddReLoad -0.05, AddSpeed
				// 2, AddDamage 5 and a cost of 1000.
				CombinItemLev = target.CombinLev+1;
				AddReLoad = table[CombinItemLev].AddReLoad;
				AddSpeed = table[CombinItemLev].AddSpeed;
				AddDamage = table[CombinItemLev].AddDamage;
				UseMoney = table[CombinItemLev].CombinWpnLvUseMoney;
				
				GUI.DrawTexture (new Rect (Screen.width / 2+(87.67f), Screen.height/2+(123.29f), 64, 64), ItemInvenIconSlot[target.IconIndex]);
				GUI.color=Color.yellow;
				GUI.Label(new Rect(Screen.width/2 + (148.78f), Screen.height/2 + (23.39f), 150, 30),""+UseMoney);
				GUI.color=Color.white;
			}
		}
		
		// Runs on every pass, after the bonuses and cost may have been refreshed above.
		CombinUpdateButton();
	}
}
