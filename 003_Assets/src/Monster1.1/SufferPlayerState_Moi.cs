/*
 * Hit reaction for the Moi monster: each Reason stops the body and blends in bigimpact, whose
 * animation event calls NPCControl_Moi.BigImpact.
 */
using UnityEngine;


public class SufferPlayerState_Moi: FSMState
{
	

	public SufferPlayerState_Moi()
	{
		stateID=StateID.Suffering;
		
	}
	
	public override void Reason (GameObject player, GameObject npc)
	{
		Debug.Log ("bigimpact");
		Vector3 vel = npc.rigidbody.velocity*0;
		npc.rigidbody.velocity = vel;
		npc.animation.Blend("bigimpact");

	}
	public override void Act (GameObject player, GameObject npc)
	{
	}

}
