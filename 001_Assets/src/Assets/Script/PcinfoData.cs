// The player's values at one level (infomation_pc.PcLvinfoList, Data1-Data5).
[System.Serializable]
public class PcinfoData
{
	public float Force;
	public float MaxExp;
	public float HP;
	public float Mana;
	public float Critical;
	public float Resistance;
	public float Speed;
}
