/*
 * An FSM state under the suffer ID whose Reason logs, stops the npc's rigidbody and blends the
 * bigimpact animation; Act does nothing.
 */
using UnityEngine;

	public class SufferPlayerState_Darker : FSMState
	{
		public SufferPlayerState_Darker()
		{
			stateID = StateID.Suffer_ID;
		}
	
		public override void Reason(GameObject player, GameObject npc)
		{
			Debug.Log("suffer");
			// Multiplying by zero yields a zero vector, so the npc's movement halts.
			Vector3 velocity = npc.rigidbody.velocity * 0.0f;
			npc.rigidbody.velocity = velocity;
			npc.animation.Blend("bigimpact");
		}
		
		public override void Act(GameObject player, GameObject npc)
		{
		}
	}
