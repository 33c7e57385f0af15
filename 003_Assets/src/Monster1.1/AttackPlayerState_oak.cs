/*
 * Attack state of an oak NPC. Reason hands back SawPlayer beyond 10 units, and otherwise picks an
 * attack clip by distance and stops the rigidbody. Act keeps the NPC turned toward the player.
 */
using UnityEngine;

public class AttackPlayerState_oak:FSMState
{
	public MobMissaileLauncher missaile;
	public AttackPlayerState_oak(MobMissaileLauncher missaile){stateID=StateID.AttackingPlayer;this.missaile=missaile;}

	public override void Reason(GameObject player, GameObject npc)
	{
		float dist = Vector3.Distance(npc.transform.position, player.transform.position);
		if (dist > 10.0f) {
			npc.GetComponent<NPCControl_oak>().SetTransition(Transition.SawPlayer);
			return;
		}
		string clip;
		// Example: at 3 units attack01 plays. Inside 1.4 units, attack03 starts only if it isn't
		// already playing; otherwise Reason returns without stopping the body.
		if(dist > 4.0f)
			clip = "attack00";
		else if(dist > 2.5f)
			clip = "attack01";
		else if(dist > 1.4f)
			clip = "attack02";
		else if(npc.animation.IsPlaying("attack03") == false)
			clip = "attack03";
		else
			return;
		npc.animation.Play(clip);
		npc.rigidbody.velocity = npc.rigidbody.velocity * 0;
	}
	public override void Act(GameObject player, GameObject npc)
	{
		Vector3 moveDir = player.transform.position - npc.transform.position;
		npc.transform.rotation=Quaternion.LookRotation(moveDir);
	}
}
