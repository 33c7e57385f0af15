using UnityEngine;

// The three skills on the player's skill buttons (set by InventoryWin and ProgressBar).
[System.Serializable]
public class SkillAttack : MonoBehaviour {

	public SkillinfoData[] SkillInfo = new SkillinfoData[] { new SkillinfoData(), new SkillinfoData(), new SkillinfoData() };
}
