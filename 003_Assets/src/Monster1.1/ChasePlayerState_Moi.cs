/*
 * Chase state for the Moi monster: Reason switches to attacking or to losing the player by
 * distance, and Act steers and moves the monster toward the player.
 */
using UnityEngine;

public class ChasePlayerState_Moi: FSMState
{
	
	public ChasePlayerState_Moi()
	{
		stateID=StateID.Prowling;
		
	}
	
	public override void Reason (GameObject player, GameObject npc)
	{
		// Between 5 and 7 units neither transition fires and the chase goes on, so small changes
		// near one threshold don't flip states.
		if(Vector3.Distance(npc.transform.position, player.transform.position) < 5f){
			npc.GetComponent<NPCControl_Moi>().SetTransition(Transition.ReachPlayer);
		}
		else if(Vector3.Distance(npc.transform.position, player.transform.position) >= 7f){
			npc.GetComponent<NPCControl_Moi> ().SetTransition (Transition.LostPlayer);
		}

		npc.animation.Play ("move");
		Debug.Log("move = "+Vector3.Distance(npc.transform.position, player.transform.position));
	}
	
	public override void Act (GameObject player, GameObject npc)
	{
		Vector3 vel = npc.rigidbody.velocity;
		Vector3 moveDir = player.transform.position - npc.transform.position;

		int rot = 2;
		Quaternion rotate = Quaternion.LookRotation(moveDir,Vector3.up);
		// With a 0.02 s physics step the slerp covers 4% of the remaining turn per call.
		Quaternion fixedRot = Quaternion.Slerp(npc.transform.rotation,rotate,Time.deltaTime*rot);
		fixedRot.x = npc.transform.rotation.x;
		fixedRot.z = npc.transform.rotation.z;
		npc.transform.rotation = fixedRot;
		
		if(!npc.animation.IsPlaying("attack01")){
			vel = moveDir.normalized * 0.5f;
			npc.rigidbody.velocity = vel;
		}
	}
}
