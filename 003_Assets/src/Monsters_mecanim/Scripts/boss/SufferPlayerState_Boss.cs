/*
 * Boss hit state: Reason plays the suffer clip and at once requests SawPlayer through
 * NPCControl_Boss, and Act does nothing.
 */
using UnityEngine;

	public class SufferPlayerState_Boss : FSMState
	{
		public SufferPlayerState_Boss()
		{
			stateID = StateID.Suffer_ID;
		}
	
		public override void Reason(GameObject player, GameObject npc)
		{
			npc.animation.Play("suffer");
			Debug.Log("suffer");
			npc.GetComponent<NPCControl_Boss>().SetTransition(Transition.SawPlayer);
		}

		public override void Act(GameObject player, GameObject npc)
		{
		}
		
	}
