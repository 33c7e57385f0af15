// A skill of the skill tree with its current values (playerInventoryList.SkillTreeList).
[System.Serializable]
public class SkillTreeinfoData
{
	public int ID;
	public string Name;
	public int Lv;
	public int MaxLv;
	public int Icon;
	public int BtnIcon;
	public float UseMana;
	public float Damage;
	public float CoolTime;
	public int ObjPrpId;
	public int ObjPrpCount;
	public int UseSkillPoint;
	public float ObjScale;
}
