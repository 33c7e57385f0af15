/*
 * Attack behaviour for the Wisp monster: within 10 units of the player every distance band plays
 * the same attack clip and stops the body, and past 10 units it requests SawPlayer from
 * NPCControl_Wisp; Act keeps the monster facing the player.
 */
using UnityEngine;

public class AttackPlayerState_Wisp:FSMState
{
	public MobMissaileLauncher missaile;
	public AttackPlayerState_Wisp(MobMissaileLauncher missaile){stateID=StateID.AttackingPlayer;this.missaile=missaile;}

	public override void Reason(GameObject player, GameObject npc)
	{
		if (Vector3.Distance(npc.transform.position, player.transform.position) > 10.0f) {
			npc.GetComponent<NPCControl_Wisp>().SetTransition(Transition.SawPlayer);
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 4.0f){
			// Playing attack is what launches missiles: NPCControl_Wisp.Start adds events to this
			// clip that call its attack methods.
			npc.animation.Play("attack");
			Vector3 rigidbodys = npc.rigidbody.velocity*0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack");
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 2.5f){
			npc.animation.Play("attack");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack");
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 1.4f){
			npc.animation.Play("attack");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack");
		}else if (npc.animation.IsPlaying("attack") ==false){
			npc.animation.Play("attack");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack");
		}
	
	
		
	}
	public override void Act(GameObject player, GameObject npc)
	{
		Vector3 vel=npc.rigidbody.velocity;
		Vector3 moveDir = player.transform.position - npc.transform.position;
		npc.transform.rotation=Quaternion.LookRotation(moveDir);
	}
}
