/*
 * Attack behaviour for the Moi monster's state machine: Reason picks an attack clip from the
 * player's distance and stops the body, and Act keeps it turned toward the player; beyond 10 units
 * it asks NPCControl_Moi for the SawPlayer transition.
 */
using UnityEngine;

public class AttackPlayerState_Moi:FSMState
{
	public moiMissaileLauncher missaile;
	public AttackPlayerState_Moi(moiMissaileLauncher missaile){stateID=StateID.AttackingPlayer;this.missaile=missaile;}

	public override void Reason(GameObject player, GameObject npc)
	{
		// Bands run farthest first: 4 to 10 units and 1.4 to 2.5 units play attack01, and 2.5 to 4
		// units plays attack02.
		if (Vector3.Distance(npc.transform.position, player.transform.position) > 10.0f) {
			npc.GetComponent<NPCControl_Moi>().SetTransition(Transition.SawPlayer);
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 4.0f){
			npc.animation.Play("attack01");
			Vector3 rigidbodys = npc.rigidbody.velocity*0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack01");
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 2.5f){
			npc.animation.Play("attack02");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack02");
		}else if(Vector3.Distance(npc.transform.position, player.transform.position) > 1.4f){
			npc.animation.Play("attack01");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack01");
		}else if (npc.animation.IsPlaying("attack03") ==false){
			npc.animation.Play("attack03");
			Vector3  rigidbodys= npc.rigidbody.velocity *0;
			npc.rigidbody.velocity = rigidbodys;
			Debug.Log("attack03");
		}
	
	
		
	}
	public override void Act(GameObject player, GameObject npc)
	{
		Vector3 vel=npc.rigidbody.velocity;
		Vector3 moveDir = player.transform.position - npc.transform.position;
		// Turns in one step, without the slerp used while chasing.
		npc.transform.rotation=Quaternion.LookRotation(moveDir);
	}
}
