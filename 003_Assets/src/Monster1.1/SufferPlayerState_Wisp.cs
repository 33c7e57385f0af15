/*
 * Hit reaction for the Wisp monster: Reason plays idle and at once requests SawPlayer from
 * NPCControl_Wisp.
 */
using UnityEngine;


public class SufferPlayerState_Wisp: FSMState
{
	public SufferPlayerState_Wisp()
	{
		stateID=StateID.Suffering;
		
	}
	public override void Reason (GameObject player, GameObject npc)
	{
		npc.animation.Play ("idle");
		Debug.Log ("bigimpact");
		npc.GetComponent<NPCControl_Wisp> ().SetTransition (Transition.SawPlayer);

	}
	public override void Act (GameObject player, GameObject npc)
	{
	}

}
