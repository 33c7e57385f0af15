/*
 * Box hit state: Reason plays the suffer clip and at once requests SawPlayer through
 * NPCControl_Box, and Act does nothing.
 */
using UnityEngine;

	public class SufferPlayerState_Box : FSMState
	{
		public SufferPlayerState_Box()
		{
			stateID = StateID.Suffer_ID;
		}
	
		public override void Reason(GameObject player, GameObject npc)
		{
			npc.animation.Play("suffer");
			Debug.Log("suffer");
			npc.GetComponent<NPCControl_Box>().SetTransition(Transition.SawPlayer);
		}

		public override void Act(GameObject player, GameObject npc)
		{
		}
		
	}
