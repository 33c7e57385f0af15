using UnityEngine;

// The three skills on the player's skill buttons (set by InventoryWin and ProgressBar).
[System.Serializable]
public class SkillAttack : MonoBehaviour {

	public SkillinfoData[] SkillInfo = new SkillinfoData[] { new SkillinfoData(), new SkillinfoData(), new SkillinfoData() };
	public float[] NextUseTime = new float[3];
	public InventoryWin invens;	// the menu, whose SaveSkillEqIndexArray tells which buttons hold a skill

	// a skill button: the skill equipped there in the menu (none once taken off), when cooled down and paid in mana, hurts what is in front of the player
	public void UseSkill(int slot) {
		SkillinfoData skill = SkillInfo[slot];
		Health health = GetComponent<Health>();
		if(invens.SaveSkillEqIndexArray[slot] == 0 || health == null || health.dead || Time.time < NextUseTime[slot] || health.Mana < skill.UseMana)
			return;
		health.Mana -= skill.UseMana;
		NextUseTime[slot] = Time.time + skill.CoolTime;
		Transform player = transform.parent != null ? transform.parent : transform;
		RaycastHit hit;
		if(Physics.Raycast(player.position, player.forward, out hit, 10)) {
			Health target = hit.transform.GetComponent<Health>();
			if(target != null && target != health) {
				target.OnDamage(skill.DamageValue, -player.forward);
				hit.transform.SendMessage("SetLife", (int)skill.DamageValue, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
