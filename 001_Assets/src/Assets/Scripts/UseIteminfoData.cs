// A use item (potion, crystal, ...) of playerInventoryList.UseIteminfo.
[System.Serializable]
public class UseIteminfoData
{
	public int ID;
	public string Name;
	public string info;
	public int Type;			// 1 Hp, 2 Mp, 3 crystal, 6 and 7 combinable
	public int Iconid;
	public int Flage1;
	public int Flage2;
	public int Flage3;
	public float CoolTime;
	public int money;
	public int cashMoney;
	public int SellMoney;
	public int CombinMoney;
}
