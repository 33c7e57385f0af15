// What each level of a skill adds, by level (playerInventoryList.SkillUpData).
[System.Serializable]
public class SkillUpinfoData
{
	public float[] UseMana;
	public float[] Damage;
	public float[] CoolTime;
	public int[] ObjPrpId;
	public int[] ObjPrpCount;
	public int[] UseSkillPoint;
	public float[] ObjScale;
}
