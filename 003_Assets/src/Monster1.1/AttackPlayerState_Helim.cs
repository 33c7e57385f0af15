/*
 * Runs the attack behaviour of a monster driven by a state machine: each physics step Reason
 * chooses an action from the player's distance, and Act turns the monster to face the player.
 * Transitions are requested through the monster's NPCControl_Helim component.
 */
using UnityEngine;

public class AttackPlayerState_Helim:FSMState
{
	public HelimMissaileLauncher missaile;
	public AttackPlayerState_Helim(HelimMissaileLauncher missaile){stateID=StateID.AttackPlayer_ID;this.missaile=missaile;}

	public override void Reason(GameObject player, GameObject npc)
	{
		// Thresholds are tested from farthest down, so each branch only covers the gap above the
		// next one; at 3.0 units the first test fails and the second plays attack02 and stops the
		// body.
		if (Vector3.Distance(npc.transform.position, player.transform.position) > 4.0f) {
			npc.GetComponent<NPCControl_Helim>().SetTransition(Transition.SawPlayer);
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 2.5f){
			npc.animation.Play("attack02");
			Vector3 rigidbodys = npc.rigidbody.velocity*0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack02");
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 1.3f){
			npc.animation.Play("move");
			Vector3 dir = (player.transform.position - npc.transform.position);
			npc.rigidbody.velocity = (dir.normalized * 1.5f);
			npc.GetComponent<NPCControl_Helim>().SetTransition(Transition.SawPlayer);
			Debug.Log("attack01_move");
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 0.2f){
			npc.animation.Play("attack01");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack01");
		}else if (npc.animation.IsPlaying("attack02") ==false){
			npc.animation.Play("attack02");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack02");
		}
	
	
		
	}
	public override void Act(GameObject player, GameObject npc)
	{
		Vector3 vel=npc.rigidbody.velocity;
		Vector3 moveDir = player.transform.position - npc.transform.position;
		// Faces the player in a single step, with no smoothing.
		npc.transform.rotation=Quaternion.LookRotation(moveDir);
	}
}
