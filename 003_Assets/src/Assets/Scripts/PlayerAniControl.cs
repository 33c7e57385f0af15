using UnityEngine;

// The player's controller: AnalogSticks gives it the state and the move direction, the monsters' missiles hit it.
public class PlayerAniControl : MonoBehaviour {

	public float moveSpeed = 4.0f;
	public Health PlayerHealth;
	public int CharacterState;			// 0 idle, 1 move, 4 attack, 5-7 skills
	public Vector3 MoveDirection = Vector3.zero;
	public Vector2 TouchPosition = Vector2.zero;

	// a missile hit: the player's Health takes the damage (its invincibility after a revival, the damage screen, the dungeon's extra damage)
	public void SetPlayerHP(int damage) {
		if(PlayerHealth == null)
			PlayerHealth = GetComponent<Health>();
		if(PlayerHealth == null) {
			GameObject pc = GameObject.FindGameObjectWithTag("PlayerMain");
			if(pc != null)
				PlayerHealth = pc.GetComponent<Health>();
		}
		if(PlayerHealth != null)
			PlayerHealth.OnDamage(damage, -transform.forward);
	}

	// 4 fires the attached weapon while held, 5-7 use the skill of that button
	public void SetCharacterState(int state) {
		if(state == CharacterState)
			return;
		if(CharacterState == 4)
			BroadcastMessage("OnStopFire", SendMessageOptions.DontRequireReceiver);
		CharacterState = state;
		string clip = "attack_back";
		if(state == 0)
			clip = "idle";
		else if(state == 1)
			clip = "move";
		if(animation != null && animation[clip] != null)
			animation.CrossFade(clip);
		if(state == 4)
			BroadcastMessage("OnStartFire", SendMessageOptions.DontRequireReceiver);
		else if(state >= 5 && state <= 7 && PlayerHealth != null)
			PlayerHealth.SendMessage("UseSkill", state - 5, SendMessageOptions.DontRequireReceiver);
	}

	public void SetMoveDirection(Vector3 direction) {
		MoveDirection = direction;
	}

	public void SetTouchPosition(Vector2 position) {
		TouchPosition = position;
	}

	// moves and turns the player along the stick's direction, once a frame
	public void CustomUpdate() {
		if(MoveDirection.sqrMagnitude < 0.0001f)
			return;
		transform.rotation = Quaternion.LookRotation(MoveDirection);
		transform.position += MoveDirection * moveSpeed * Time.deltaTime;
	}
}
