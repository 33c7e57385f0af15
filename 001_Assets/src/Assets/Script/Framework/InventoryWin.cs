/*
 * Two routines run a timed item-combine attempt and are meant to be called once per OnGUI pass,
 * since they use GUI draw calls. While bItemUpdateProcess is set and ProgressRate is above zero,
 * each call rolls a number from 0 to 99, sets UpdateResult against a success-rate table plus
 * bonuses, draws a shrinking progress bar and lowers ProgressRate by 0.005. Once the bar is empty,
 * a success or failure picture stays up for 100 calls, counted in UIplayTime, before the
 * PlayerInven arrays and GameMoney are changed. Then the combine-slot state is reset,
 * bItemUpdateProcess is cleared so later calls do nothing, and bGameSave is raised.
 * CombinWpnItemResult works on weapon entries and CombinUseItemResult on stacked consumable slots.
 */
using UnityEngine;
using System;

public partial class InventoryWin : MonoBehaviour
{
    /// <summary>
    /// Weapon combine: on success the weapon in the first combine slot gains a level and stat
    /// bonuses, and the second slot's weapon is used up; on failure only the second slot's weapon
    /// is removed. CombinItemSlotIndx holds slot numbers that start at 1, so each array access
    /// subtracts 1.
    /// </summary>
    public virtual void CombinWpnItemResult()
    {
        // RndVal is local and starts at 0 on every call, so only the progress branch ever gives it
        // a rolled value.
        int RndVal = 0;
        if (bItemUpdateProcess == true)
        {
            // A new roll is made on every frame while the bar runs, and each one overwrites
            // UpdateResult, so the roll from the last frame before ProgressRate reaches zero
            // decides the outcome.
            if (ProgressRate > 0)
            {
                // Range with int arguments leaves out the upper bound, so success with RndVal
                // below a threshold T has a T out of 100 chance, and any threshold of 100 or more
                // always succeeds.
                RndVal = UnityEngine.Random.Range(0, 100);			//(Random)0~99
                // The table lookup below subtracts 1 from the level, so level 3 reads
                // CombinSccRate[2] and level 1 reads CombinSccRate[0].
                if (CombinItemLev == 0)
                    CombinItemLev = 1;										//CombinItemLev 값이 없으면 % 로 처리가 되지 않는다.

                if (bCombinCrystal == false)
                {
                    // Threshold is the table rate plus CrystalSlotUpRate; for example a rate of 40
                    // and a bonus of 10 give a threshold of 50, so rolls from 0 to 49 succeed.
                    if (RndVal < CombinSccRate[CombinItemLev - 1] + CrystalSlotUpRate)
                        UpdateResult = true;
                    else
                        UpdateResult = false;
                }
                else
                {
                    // With a crystal in use the same example becomes 40 + 30 + 10 = 80, so rolls
                    // from 0 to 79 succeed.
                    if (RndVal < CombinSccRate[CombinItemLev - 1] + 30 + CrystalSlotUpRate)		//+30% 성공율 증가
                        UpdateResult = true;
                    else
                        UpdateResult = false;
                }


                // GUI.enabled is turned on while the bar is shown and turned off again when either
                // result has been applied.
                GUI.enabled = true;
                GUI.DrawTexture(new Rect(Screen.width / 2 - 261.6f, Screen.height / 2 - 46.91f, 512, 128), BgUpdateProcessBar);
                // At 0.005 per call, a ProgressRate that starts at 1 takes about 200 calls to
                // reach zero.
                ProgressRate -= 0.005f;
                // The bar's on-screen width is 401 times the remaining ProgressRate, so at 0.5 it
                // is 200.5 pixels wide and it shrinks toward nothing as the rate falls.
                Graphics.DrawTexture(new Rect(Screen.width / 2 - 204.45f, Screen.height / 2 - 1.459f, 401 * ProgressRate, 36), UpdateProcessBar, new Rect(76, 14, ProgressRate, 1), 0, 0, 0, 0);

            }
            else
            {
                // UpdateResult still holds the result of the final roll from the progress branch.
                if (UpdateResult == true)
                {
                    Debug.Log("RndVal-Scc" + RndVal);

                    // Each call while UIplayTime is below 100 draws the success picture once more,
                    // so the stats change only on the 101st call after the bar empties.
                    if (UIplayTime < 100)
                    {
                        UIplayTime += 1;
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 57.6f, 350, 125), TexSuccess);
                        //Result 결과정보를 화면에 출력
                    }
                    else
                    {
                        //조합슬롯에 1번째 있는 아이템의 정보 변경 조합레벨 ( + 1) 증가
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].CombinLev = PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].CombinLev + 1;
                        //조합슬롯에 1번째 있는 아이템의 정보 변경 재장전
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].ReLoad = PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].ReLoad - AddReLoad;
                        //조합슬롯에 1번째 있는 아이템의 정보 변경 속도
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].BulletSpeed = PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].BulletSpeed + AddSpeed;
                        //조합슬롯에 1번째 있는 아이템의 정보 변경 데미지
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].Damage = (int)(PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].Damage + AddDamage);
                        //장착슬롯에 장착된 아이템의 조합레벨 인덱스 되돌림
                        PlayerInven.ItemSlotLvIndex[CombinItemSlotIndx[0] - 1] = PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].CombinLev;

                        //퀘스트 조합레벨 체크
                        if (PlayerInven.Questinfo.bQuestCombinLv == true && PlayerInven.Questinfo.QuestCombinLvType == 1)		//QuestCombinLvType 무기조합 레벨
                        {
                            // The quest check runs after the first slot's weapon has been
                            // levelled, so a quest that waits for a combine level sees the new
                            // level in ItemSlotLvIndex.
                            Debug.Log("bQuestCombinLv-mmm-" + PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].IconIndex);
                            // The quest item is compared with the IconIndex of the upgraded weapon
                            // in the first combine slot.
                            if (PlayerInven.Questinfo.QuestCombinLvItem == PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[0] - 1].IconIndex || PlayerInven.Questinfo.QuestCombinLvItem == 0)		//QuestCombinLvItem = 0 은 아무 아이템 
                                PlayerInven.Questinfo.bQuestResultCombinLv = true;
                        }

                        //조합슬롯에 2번째 있는 아이템의 정보 변경 조합슬롯정보에 0 으로 변경 (아이템 삭제)
                        PlayerInven.ItemSlotIndex[CombinItemSlotIndx[1] - 1] = 0;
                        // Both the item index and the level index of the second slot's entry are
                        // zeroed, which empties that equip slot; its PlayerWeaponItemInfo entry is
                        // left as it was on this path.
                        PlayerInven.ItemSlotLvIndex[CombinItemSlotIndx[1] - 1] = 0;

                        // UseMoney is taken on success and on failure alike, and no lower limit on
                        // GameMoney is checked here.
                        PlayerInven.GameMoney -= UseMoney;

                        // Resetting UIplayTime readies the counter for the next attempt, and
                        // clearing bItemUpdateProcess makes every later call skip the whole
                        // method.
                        UIplayTime = 0;
                        bItemUpdateProcess = false;
                        GUI.enabled = false;

                        CombinItemSlotCombinLv[0] = 0;
                        CombinItemSlotCombinLv[1] = 0;

                        // -1 in CombinSelectInvenIndx[2] means no extra consumable was chosen;
                        // otherwise one unit of that stack is used up whatever the outcome.
                        if (CombinSelectInvenIndx[2] != -1)
                        {
                            // A stack of 3 drops to 2, while a stack of 1 is removed by zeroing
                            // both its index and its size.
                            if (PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] > 1)
                            {
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] - 1;
                            }
                            else
                            {
                                PlayerInven.UseItemSlotIndex[CombinSelectInvenIndx[2]] = 0;
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = 0;
                            }
                            CombinSelectInvenIndx[2] = -1;
                        }
                        // 0 marks an empty combine slot, because real slot numbers start at 1.
                        CombinItemSlotIndx[0] = 0;
                        CombinItemSlotIndx[1] = 0;
                        CombinItemSlotIndx[2] = 0;

                        // CombinItemCount drops by two, one for each of the two combine slots; the
                        // optional third item is not counted here.
                        CombinItemCount -= 1;
                        CombinItemCount -= 1;
                        // -1 marks no inventory selection, the same value the check on
                        // CombinSelectInvenIndx[2] tests for.
                        CombinSelectInvenIndx[0] = -1;
                        CombinSelectInvenIndx[1] = -1;

                        LvUpItemIdx = 0;
                        CombinType = 0;
                        UpdateResult = false;
                        // bGameSave is raised only after every inventory and money change above
                        // has been made.
                        bGameSave = true;
                    }

                }
                else
                {
                    // The failure picture is also held for 100 calls before anything in the
                    // inventory changes.
                    Debug.Log("RndVal-Failed" + RndVal);

                    if (UIplayTime < 100)
                    {
                        UIplayTime += 1;
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 57.6f, 350, 125), TexFailed);
                    }
                    else
                    {
                        // On failure the first slot's weapon keeps its stats and only the second
                        // slot's weapon is destroyed.
                        UIplayTime = 0;
                        bItemUpdateProcess = false;
                        GUI.enabled = false;

                        //장착슬롯에 장착된 아이템의 조합레벨 인덱스 되돌림
                        PlayerInven.ItemSlotIndex[CombinItemSlotIndx[1] - 1] = 0;
                        PlayerInven.ItemSlotLvIndex[CombinItemSlotIndx[1] - 1] = 0;

                        //조합슬롯에 1번째 있는 아이템의 정보 변경
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[1] - 1].IconIndex = 0;
                        // Every field of the second slot's weapon entry, IconIndex included, is
                        // set to 0, which clears that weapon entry.
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[1] - 1].CombinLev = 0;
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[1] - 1].ReLoad = 0;
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[1] - 1].BulletSpeed = 0;
                        PlayerInven.PlayerWeaponItemInfo[CombinItemSlotIndx[1] - 1].Damage = 0;

                        // The optional third consumable is used up on failure as well, in the same
                        // way as on success.
                        if (CombinSelectInvenIndx[2] != -1)
                        {
                            if (PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] > 1)
                            {
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] - 1;
                            }
                            else
                            {
                                PlayerInven.UseItemSlotIndex[CombinSelectInvenIndx[2]] = 0;
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = 0;
                            }
                            CombinSelectInvenIndx[2] = -1;
                        }
                        CombinItemSlotIndx[0] = 0;
                        CombinItemSlotIndx[1] = 0;
                        CombinItemSlotIndx[2] = 0;

                        CombinSelectInvenIndx[0] = -1;
                        CombinSelectInvenIndx[1] = -1;

                        CombinItemSlotCombinLv[0] = 0;
                        CombinItemSlotCombinLv[1] = 0;

                        // The count drops by two, as it does on success; CombinType is not reset
                        // on this path.
                        CombinItemCount -= 1;
                        CombinItemCount -= 1;
                        LvUpItemIdx = 0;
                        // Failure costs the same UseMoney as success.
                        PlayerInven.GameMoney -= UseMoney;
                        UpdateResult = false;
                        bGameSave = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Consumable combine: success adds one unit of a product item to the consumable slots and uses
    /// two units from the first selected stack, while failure uses one unit. The success table here
    /// is indexed from 0 and is chosen by the item Type.
    /// </summary>
    public virtual void CombinUseItemResult()
    {
        int RndVal = 0;
        if (bItemUpdateProcess == true)
        {
            if (ProgressRate > 0)
            {
                RndVal = UnityEngine.Random.Range(0, 100);			//(Random)0~99
                // Resetting to 0 first means any Type other than 6 reads CrystalCombinSccRate[0].
                CombinItemLev = 0;

                // CombinItemSlotIndx[0] must be at least 1 here, because it is used with -1 to
                // index UseIteminfo.
                Debug.Log("Chks:type = " + PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].Type + "CombinItemSlotIndx[0]" + CombinItemSlotIndx[0]);

                if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].Type == 7)
                    CombinItemLev = 0;

                // Type 6 uses index 1 and Type 7 uses index 0; no -1 is applied, unlike the weapon
                // table.
                if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].Type == 6)
                    CombinItemLev = 1;

                if (bCombinCrystal == false)
                {
                    // For example a table rate of 30 with no slot bonus gives a 30 in 100 chance.
                    if (RndVal < CrystalCombinSccRate[CombinItemLev] + CrystalSlotUpRate)
                        UpdateResult = true;
                    else
                        UpdateResult = false;
                }
                else
                {
                    // A crystal adds 40 points here, against 30 in the weapon combine, so the same
                    // example becomes 70 in 100.
                    if (RndVal < CrystalCombinSccRate[CombinItemLev] + 40 + CrystalSlotUpRate)
                        UpdateResult = true;
                    else
                        UpdateResult = false;
                }


                GUI.enabled = true;
                GUI.DrawTexture(new Rect(Screen.width / 2 - 261.6f, Screen.height / 2 - 46.91f, 512, 128), BgUpdateProcessBar);
                ProgressRate -= 0.005f;
                Graphics.DrawTexture(new Rect(Screen.width / 2 - 204.45f, Screen.height / 2 - 1.459f, 401 * ProgressRate, 36), UpdateProcessBar, new Rect(76, 14, ProgressRate, 1), 0, 0, 0, 0);

            }
            else
            {
                if (UpdateResult == true)
                {
                    Debug.Log("RndVal-Scc" + RndVal);

                    if (UIplayTime < 100)
                    {
                        UIplayTime += 1;
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 57.6f, 350, 125), TexSuccess);
                        //Result 결과정보를 화면에 출력
                    }
                    else
                    {
                        Debug.Log("CombinItemSlotIndx[0]!!!!!!" + CombinItemSlotIndx[0]);

                        // SortCount is the number of consumable inventory slots that are scanned
                        // for the product.
                        int SortCount = PlayerInven.UseItemSlotIndex.GetLength(0);
                        // IdxCnt is the slot that gets the product, TmpIdx the first empty slot
                        // found (-1 if none), and ComSccChk records whether a stack of the product
                        // already exists.
                        int IdxCnt = 0;
                        int TmpIdx = -1;
                        Boolean ComSccChk = false;
                        int i = 0;
                        //다른 소비아이템 조합일 경우에 들어가는 내용
                        if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].Type == 6)
                        {
                            // Each source ID maps to a product index three higher: 16, 17 and 18
                            // make 19, 20 and 21. Only one ID can match, so the shared scan
                            // variables are still fresh in whichever block runs.
                            if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].ID == 16)
                            {
                                // The first empty slot is recorded while the scan goes on, but an
                                // existing stack of the product wins even if it lies further on;
                                // for slots [5, 0, 19], TmpIdx is 1 and the product is added to
                                // slot 2.
                                for (i = 0; i < SortCount; i++)
                                {
                                    if (PlayerInven.UseItemSlotIndex[i] == 0 && TmpIdx == -1)
                                        TmpIdx = i;
                                    if (PlayerInven.UseItemSlotIndex[i] == 19)	// 신 소비아이템 번호 19 / 신 아이템을 현재  방식과 맞추기 위해서  +1 이 필요하다.
                                    {
                                        ComSccChk = true;
                                        IdxCnt = i;
                                        break;
                                    }
                                }
                                // If there is no stack of the product and no empty slot, no
                                // product is added, but the materials and money are still taken
                                // further down.
                                if (ComSccChk == false && TmpIdx != -1)
                                {
                                    IdxCnt = TmpIdx;
                                    PlayerInven.UseItemSlotIndex[IdxCnt] = 19;
                                    PlayerInven.UseItemSlotSize[IdxCnt] = 1;
                                }
                                else if (ComSccChk == true)
                                {
                                    // An existing stack of the product grows by one, with no upper
                                    // limit checked.
                                    PlayerInven.UseItemSlotSize[IdxCnt] = PlayerInven.UseItemSlotSize[IdxCnt] + 1;
                                }
                            }

                            // ID 17 makes product 20, with the same scan and stacking rules as
                            // above.
                            if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].ID == 17)
                            {
                                for (i = 0; i < SortCount; i++)
                                {
                                    if (PlayerInven.UseItemSlotIndex[i] == 0 && TmpIdx == -1)
                                        TmpIdx = i;
                                    if (PlayerInven.UseItemSlotIndex[i] == 20)	// 신 소비아이템 번호 20 / 신 아이템을 현재  방식과 맞추기 위해서  +1 이 필요하다.
                                    {
                                        ComSccChk = true;
                                        IdxCnt = i;
                                        break;
                                    }
                                }
                                if (ComSccChk == false && TmpIdx != -1)
                                {
                                    IdxCnt = TmpIdx;
                                    PlayerInven.UseItemSlotIndex[IdxCnt] = 20;
                                    PlayerInven.UseItemSlotSize[IdxCnt] = 1;
                                }
                                else if (ComSccChk == true)
                                {
                                    PlayerInven.UseItemSlotSize[IdxCnt] = PlayerInven.UseItemSlotSize[IdxCnt] + 1;
                                }
                            }

                            // ID 18 makes product 21, with the same scan and stacking rules.
                            if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].ID == 18)
                            {
                                for (i = 0; i < SortCount; i++)
                                {
                                    if (PlayerInven.UseItemSlotIndex[i] == 0 && TmpIdx == -1)
                                        TmpIdx = i;
                                    if (PlayerInven.UseItemSlotIndex[i] == 21)	// 신 소비아이템 번호 21 / 신 아이템을 현재  방식과 맞추기 위해서  +1 이 필요하다.
                                    {
                                        ComSccChk = true;
                                        IdxCnt = i;
                                        break;
                                    }
                                }
                                if (ComSccChk == false && TmpIdx != -1)
                                {
                                    IdxCnt = TmpIdx;
                                    PlayerInven.UseItemSlotIndex[IdxCnt] = 21;
                                    PlayerInven.UseItemSlotSize[IdxCnt] = 1;
                                }
                                else if (ComSccChk == true)
                                {
                                    PlayerInven.UseItemSlotSize[IdxCnt] = PlayerInven.UseItemSlotSize[IdxCnt] + 1;
                                }
                            }
                        }

                        // Type 7 items map in the same way: IDs 13, 14 and 15 make products 16, 17
                        // and 18.
                        if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].Type == 7)		// 크리스탈
                        {
                            if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].ID == 13)
                            {
                                for (i = 0; i < SortCount; i++)
                                {
                                    if (PlayerInven.UseItemSlotIndex[i] == 0 && TmpIdx == -1)
                                        TmpIdx = i;
                                    if (PlayerInven.UseItemSlotIndex[i] == 16)	// 신 소비아이템 번호 16(앞으로 추가되는 크리스탈 아이템) 
                                    {
                                        ComSccChk = true;
                                        IdxCnt = i;
                                        break;
                                    }
                                }
                                if (ComSccChk == false && TmpIdx != -1)
                                {
                                    IdxCnt = TmpIdx;
                                    PlayerInven.UseItemSlotIndex[IdxCnt] = 16;
                                    PlayerInven.UseItemSlotSize[IdxCnt] = 1;
                                }
                                else if (ComSccChk == true)
                                {
                                    PlayerInven.UseItemSlotSize[IdxCnt] = PlayerInven.UseItemSlotSize[IdxCnt] + 1;
                                }
                            }

                            // ID 14 makes product 17, with the same scan and stacking rules.
                            if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].ID == 14)
                            {
                                for (i = 0; i < SortCount; i++)
                                {
                                    if (PlayerInven.UseItemSlotIndex[i] == 0 && TmpIdx == -1)
                                        TmpIdx = i;
                                    if (PlayerInven.UseItemSlotIndex[i] == 17)		// 신 소비아이템 번호 17(앞으로 추가되는 크리스탈 아이템) 
                                    {
                                        ComSccChk = true;
                                        IdxCnt = i;
                                        break;
                                    }
                                }
                                if (ComSccChk == false && TmpIdx != -1)
                                {
                                    IdxCnt = TmpIdx;
                                    PlayerInven.UseItemSlotIndex[IdxCnt] = 17;
                                    PlayerInven.UseItemSlotSize[IdxCnt] = 1;
                                }
                                else if (ComSccChk == true)
                                {
                                    PlayerInven.UseItemSlotSize[IdxCnt] = PlayerInven.UseItemSlotSize[IdxCnt] + 1;
                                }
                            }

                            // ID 15 makes product 18, with the same scan and stacking rules.
                            if (PlayerInven.UseIteminfo[CombinItemSlotIndx[0] - 1].ID == 15)
                            {
                                for (i = 0; i < SortCount; i++)
                                {
                                    if (PlayerInven.UseItemSlotIndex[i] == 0 && TmpIdx == -1)
                                        TmpIdx = i;
                                    if (PlayerInven.UseItemSlotIndex[i] == 18)		// 신 소비아이템 번호 18(앞으로 추가되는 크리스탈 아이템) 
                                    {
                                        ComSccChk = true;
                                        IdxCnt = i;
                                        break;
                                    }
                                }
                                if (ComSccChk == false && TmpIdx != -1)
                                {
                                    IdxCnt = TmpIdx;
                                    PlayerInven.UseItemSlotIndex[IdxCnt] = 18;
                                    PlayerInven.UseItemSlotSize[IdxCnt] = 1;
                                }
                                else if (ComSccChk == true)
                                {
                                    PlayerInven.UseItemSlotSize[IdxCnt] = PlayerInven.UseItemSlotSize[IdxCnt] + 1;
                                }

                            }
                        }


                        //퀘스트 크리스탈 조합레벨 체크
                        if (PlayerInven.Questinfo.bQuestCombinCryStalLv == true && PlayerInven.Questinfo.QuestCombinCryStalLvType == 2)
                        {
                            // The quest item value is compared with the combine slot number in
                            // CombinItemSlotIndx[0], not with an item ID; 0 matches any item.
                            if (PlayerInven.Questinfo.QuestCombinCryStalLvItem == CombinItemSlotIndx[0] || PlayerInven.Questinfo.QuestCombinCryStalLvItem == 0)		//QuestCombinLvItem = 0 은 아무 아이템 
                                PlayerInven.Questinfo.bQuestResultCrytalCombinLv = true;
                        }


                        //조합슬롯에 1번째 있는 아이템의 정보 변경 조합슬롯정보에 0 으로 변경 (아이템 삭제)

                        if (PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] > 2)
                        {
                            // Success uses two units from the first selected stack, so 5 becomes
                            // 3, while a stack of 2 or fewer is removed completely.
                            PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] = PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] - 2;
                        }
                        else
                        {
                            PlayerInven.UseItemSlotIndex[CombinSelectInvenIndx[0]] = 0;
                            PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] = 0;
                        }

                        // The cost is taken whether or not a product could be placed.
                        PlayerInven.GameMoney -= UseMoney;

                        UIplayTime = 0;
                        bItemUpdateProcess = false;
                        GUI.enabled = false;

                        CombinItemSlotCombinLv[0] = 0;
                        CombinItemSlotCombinLv[1] = 0;

                        // The optional third consumable uses one unit, or is cleared if it is the
                        // last one, exactly as in the weapon combine.
                        if (CombinSelectInvenIndx[2] != -1)
                        {
                            if (PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] > 1)
                            {
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] - 1;
                            }
                            else
                            {
                                PlayerInven.UseItemSlotIndex[CombinSelectInvenIndx[2]] = 0;
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = 0;
                            }
                            CombinSelectInvenIndx[2] = -1;
                        }
                        CombinItemSlotIndx[0] = 0;
                        CombinItemSlotIndx[1] = 0;
                        CombinItemSlotIndx[2] = 0;

                        // The count drops by two for the two combine slots, matching the weapon
                        // routine.
                        CombinItemCount -= 1;
                        CombinItemCount -= 1;
                        CombinSelectInvenIndx[0] = -1;
                        CombinSelectInvenIndx[1] = -1;

                        LvUpItemIdx = 0;
                        CombinType = 0;
                        // The save flag is raised after the product, the materials and the money
                        // have all been updated.
                        bGameSave = true;

                        UpdateResult = false;
                    }

                }
                else
                {
                    Debug.Log("RndVal-Failed" + RndVal);

                    if (UIplayTime < 100)
                    {
                        UIplayTime += 1;
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 57.6f, 350, 125), TexFailed);
                    }
                    else
                    {
                        // Failure creates no product and costs one unit instead of the two used on
                        // success.
                        UIplayTime = 0;
                        bItemUpdateProcess = false;
                        GUI.enabled = false;


                        //조합슬롯에 0번째 있는 아이템의 갯수 1 줄이기 혹은 삭제하기 
                        if (PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] > 1)
                        {
                            // For example a stack of 4 becomes 3, while a stack of 1 is cleared by
                            // zeroing its index and size.
                            PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] = PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] - 1;
                        }
                        else
                        {
                            PlayerInven.UseItemSlotIndex[CombinSelectInvenIndx[0]] = 0;
                            PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[0]] = 0;
                        }

                        // The optional third consumable is used up on failure too.
                        if (CombinSelectInvenIndx[2] != -1)
                        {
                            if (PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] > 1)
                            {
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] - 1;
                            }
                            else
                            {
                                PlayerInven.UseItemSlotIndex[CombinSelectInvenIndx[2]] = 0;
                                PlayerInven.UseItemSlotSize[CombinSelectInvenIndx[2]] = 0;
                            }
                            CombinSelectInvenIndx[2] = -1;
                        }
                        CombinItemSlotIndx[0] = 0;
                        CombinItemSlotIndx[1] = 0;
                        CombinItemSlotIndx[2] = 0;

                        CombinSelectInvenIndx[0] = -1;
                        CombinSelectInvenIndx[1] = -1;

                        CombinItemSlotCombinLv[0] = 0;
                        CombinItemSlotCombinLv[1] = 0;

                        CombinItemCount -= 1;
                        CombinItemCount -= 1;
                        // Failure charges the same UseMoney as success, and CombinType is not
                        // reset on this path.
                        PlayerInven.GameMoney -= UseMoney;
                        LvUpItemIdx = 0;
                        UpdateResult = false;
                        bGameSave = true;
                    }
                }
            }
        }
    }
}
