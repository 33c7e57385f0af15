/*
 * Suffering state of an oak NPC. Each Reason stops its rigidbody and blends in the bigimpact clip,
 * while Act does nothing.
 */
using UnityEngine;


public class SufferPlayerState_oak: FSMState
{
	public SufferPlayerState_oak()
	{
		stateID=StateID.Suffering;
		
	}
	
	public override void Reason (GameObject player, GameObject npc)
	{
		Vector3 vel = npc.rigidbody.velocity*0;
		npc.rigidbody.velocity = vel;
		npc.animation.Blend("bigimpact");

	}
	public override void Act (GameObject player, GameObject npc)
	{
	}

}
