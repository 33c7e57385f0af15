using UnityEngine;

	/// <summary>
	/// Chase state: turns gradually toward the player and walks at 0.5 units per second.
	/// </summary>
	public class ChasePlayerState_Box : FSMState
	{
		public ChasePlayerState_Box()
		{
			stateID = StateID.ChasingPlayer_ID;
		}

		public override void Reason(GameObject player, GameObject npc)
		{
		
		    // Under 3 units requests attack, 5 or more requests patrol, and between 3 and 5 it
		    // keeps chasing. The idle clip is played on every call whatever the outcome.
		    if( Vector3.Distance(npc.transform.position, player.transform.position) < 3.0f )
		    {
		    	npc.GetComponent<NPCControl_Box>().SetTransition(Transition.ReachPlayer);
		    }//and transition to attack.
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) >= 5.0f)
		    {
		       npc.GetComponent<NPCControl_Box>().SetTransition(Transition.LostPlayer);
		    }//Come back to patrol if is become too far
		npc.animation.Play("idle");
		}

		public override void Act(GameObject player, GameObject npc)
		{
			Vector3 velocity = npc.rigidbody.velocity;
			Vector3 moveDirection = player.transform.position - npc.transform.position;
			float rotSpeed = 2.0f;
			Quaternion targetRot = Quaternion.LookRotation(moveDirection, Vector3.up);
			//Current rotation and new rotation are interpolated to ease the change between the two 
			Quaternion newfacerot = Quaternion.Slerp(npc.transform.rotation, targetRot, Time.deltaTime * rotSpeed);
			Quaternion tempRot = npc.transform.rotation;
			
			//We save the Vector3.up of Lerping to avoid it rotating on a different axis 
			//Or save specific axes if you want to restrict it further
			newfacerot.x = tempRot.x;
			newfacerot.z = npc.transform.rotation.z;
	
        	npc.transform.rotation = newfacerot;
			// Movement pauses while attack01 plays, so the attack is not carried along by the
			// chase.
			if(!npc.animation.IsPlaying("attack01")) {
				velocity = moveDirection.normalized * 0.5f;
				npc.rigidbody.velocity = velocity;
				}
		}
	}
