// A jacket (steam tong) item of playerInventoryList.SteamTongItem1.
[System.Serializable]
public class ItemJacketinfoData
{
	public string Name;
	public string info;
	public int Iconid;
	public int Type;
	public int ChgTexID;
	public float AddHp;
	public float AddMp;
	public float AttackRate;
	public int money;
	public int cashMoney;
	public int SellMoney;
}
