using UnityEngine;

// The player's level and dungeon tables (on the object tagged PlayerMain).
[System.Serializable]
public class infomation_pc : MonoBehaviour {

	public int Level;				// index of the player's level in PcLvinfoList (Health.MyLevel - 1)
	public int Languages;			// 0 Korean, 1 English
	public int SelectStage;			// 1-4 the dungeons of PotalBox, 5-8 those of PotalBoxsoso
	public int SelectDengeon;		// the level chosen in the stage, from 1

	public PcinfoData[] PcLvinfoList;
	public PcinfoData Data1;
	public PcinfoData Data2;
	public PcinfoData Data3;
	public PcinfoData Data4;
	public PcinfoData Data5;

	// monster drops: the kinds, and the drops lying in the dungeon
	public DropIteminfoData[] DropItemList;
	public GameObject[] CreateDropList = new GameObject[200];
	public int CreateItemSize;

	// what each dungeon level adds to its monsters, by stage
	public DengeonLvRateData[] OneDengeonLvRateList;
	public DengeonLvRateData[] TwoDengeonLvRateList;
	public DengeonLvRateData[] ThreeDengeonLvRateList;
	public DengeonLvRateData[] FourDengeonLvRateList;
	public DengeonLvRateData[] SoOneDengeonLvRateList;
	public DengeonLvRateData[] SoTwoDengeonLvRateList;
	public DengeonLvRateData[] SoThreeDengeonLvRateList;
	public DengeonLvRateData[] SoFourDengeonLvRateList;

	// what each combine level adds to a weapon, by gun
	public CombinWpnTableData[] CombinWpnSteamGunTableIdx;
	public CombinWpnTableData[] CombinWpnDingerGunTableIdx;
	public CombinWpnTableData[] CombinWpnM120GunTableIdx;
	public CombinWpnTableData[] CombinWpnBenelliGunTableIdx;
	public CombinWpnTableData[] CombinWpnSpyGunTableIdx;
	public CombinWpnTableData[] CombinWpnRemingtonGunTableIdx;

	public virtual void Update () {
		Health pc = GetComponent<Health>();
		if(pc != null && pc.MyLevel > 0)
			Level = pc.MyLevel - 1;
	}
}
