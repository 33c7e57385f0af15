// A cash shop product of playerInventoryList.CashMoneyIteminfoData.
[System.Serializable]
public class CashMoneyinfoData
{
	public int ID;
	public string Name;
	public string info;
	public int Type;
	public string Nums;			// the product id that the billing answers with
	public int Cp;
	public int Gold;
	public float CashBuyMoney;
}
