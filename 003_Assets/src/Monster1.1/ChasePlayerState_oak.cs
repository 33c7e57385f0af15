/*
 * Chase state of an oak NPC. Reason requests ReachPlayer under 3 units and LostPlayer at 5 or
 * more, and plays the move clip. Act turns the NPC toward the player and sets its velocity to 0.5
 * units per second unless attack00 is playing.
 */
using UnityEngine;

public class ChasePlayerState_oak: FSMState
{
	
	public ChasePlayerState_oak()
	{
		stateID=StateID.Prowling;
		
	}
	
	public override void Reason (GameObject player, GameObject npc)
	{
		if(Vector3.Distance(npc.transform.position, player.transform.position) < 3f){
			npc.GetComponent<NPCControl_oak>().SetTransition(Transition.ReachPlayer);
		}
		else if(Vector3.Distance(npc.transform.position, player.transform.position) >= 5f){
			npc.GetComponent<NPCControl_oak> ().SetTransition (Transition.LostPlayer);
		}
		
		npc.animation.Play ("move");
	}
	
	public override void Act (GameObject player, GameObject npc)
	{
		Vector3 vel = npc.rigidbody.velocity;
		Vector3 moveDir = player.transform.position - npc.transform.position;

		int rot = 2;
		Quaternion rotate = Quaternion.LookRotation(moveDir,Vector3.up);
		// Using Time.deltaTime * 2 as the slerp fraction turns the NPC by a share of the remaining
		// angle each frame, about 3% at 60 fps.
		Quaternion fixedRot = Quaternion.Slerp(npc.transform.rotation,rotate,Time.deltaTime*rot);
		fixedRot.x = npc.transform.rotation.x;
		fixedRot.z = npc.transform.rotation.z;
		npc.transform.rotation = fixedRot;
		
		if(!npc.animation.IsPlaying("attack00")){
			vel = moveDir.normalized * 0.5f;
			npc.rigidbody.velocity = vel;
		}
	}
}
