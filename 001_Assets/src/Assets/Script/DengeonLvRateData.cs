// What one dungeon level adds to its monsters (infomation_pc.*DengeonLvRateList).
[System.Serializable]
public class DengeonLvRateData
{
	public float AddHelHpMax;
	public float AddOreHpMax;
	public float AddDarkerHpMax;
	public float AddBetHpMax;
	public float AddBotdariHpMax;
	public float AddMobAHpMax;
	public float AddMobAAttackDamage;
	public float AddBossHpMax;
}
