// An equipped skill (SkillAttack.SkillInfo), copied from its playerInventoryList.SkillTreeList entry.
[System.Serializable]
public class SkillinfoData
{
	public int ID;
	public int Level;
	public int UseMana;
	public int IconId;
	public int BtnId;
	public float DamageValue;
	public float CoolTime;
	public int ObjPrpId;
	public int ObjPrpCount;
	public int SkillPoint;
	public float ObjScale;
}
