// What reaching one combine level adds to a gun, and its price (infomation_pc.CombinWpn*TableIdx).
[System.Serializable]
public class CombinWpnTableData
{
	public float AddReLoad;
	public float AddSpeed;
	public float AddDamage;
	public int CombinWpnLvUseMoney;
}
