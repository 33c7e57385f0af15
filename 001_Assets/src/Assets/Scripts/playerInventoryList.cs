using UnityEngine;

// The player's inventory (on the object tagged PlayerMain): money, slots, item catalogs and quest state.
[System.Serializable]
public class playerInventoryList : MonoBehaviour {

	public int GameMoney;
	public int CashMoney;
	public int Rebirth;
	public int SkillPoint;
	public int RankScore;

	public int CurStartTownPos;		// the town to start in: 1 Morina, 2 Moel
	public int CurPlayerZonePos;
	public int CurSelectStage;
	public int CurStageLv;

	public int HpCount;
	public int MpCount;

	// the last picked up drop (DropItem)
	public bool DropItemSelect;
	public int DropItemIndex;
	public int DropQuestItemID;

	// inventory slots: the catalog index + 1 of the item in each slot, 0 = empty
	public int[] ItemSlotIndex = new int[18];
	public int[] ItemSlotLvIndex = new int[18];
	public int[] JacketSlotIndex = new int[18];
	public int[] UseItemSlotIndex = new int[18];
	public int[] UseItemSlotSize = new int[18];
	// equipped slot of each equipment place, 100 = empty
	public int[] EqItemIdList = new int[] { 100, 100, 100, 100, 100, 100, 100 };

	public int[] TotalDropMoneyTable = new int[8];	// money of a dungeon clear, by stage

	// catalogs
	public WeaponinfoData[] WeaponItemInfo;
	public ItemJacketinfoData[] SteamTongItem1;
	public UseIteminfoData[] UseIteminfo;
	public CashMoneyinfoData[] CashMoneyIteminfoData;
	public CrystalinfoData[] Crystalinfo;
	public SkillTreeinfoData[] SkillTreeList;
	public SkillUpinfoData[] SkillUpData;

	// the weapons in the inventory slots
	public WeaponinfoData[] PlayerWeaponItemInfo = NewWeaponList(18);

	public QuestinfoData Questinfo = new QuestinfoData();

	static WeaponinfoData[] NewWeaponList(int size) {
		WeaponinfoData[] list = new WeaponinfoData[size];
		for(int i = 0; i < size; i++)
			list[i] = new WeaponinfoData();
		return list;
	}

	// a picked up quest item counts for the item collection quest
	public virtual void Update () {
		if(!DropItemSelect)
			return;
		DropItemSelect = false;
		if(DropQuestItemID != 0 && Questinfo.bQuestItemCollection && DropQuestItemID == Questinfo.QuestItemCollectionID)
			Questinfo.QuestItemCollectionCount++;
	}
}
