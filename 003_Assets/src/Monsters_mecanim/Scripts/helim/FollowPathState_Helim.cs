using UnityEngine;

	/// <summary>
	/// Helim patrol state: loops over the waypoints and checks ahead and behind for the player.
	/// </summary>
	public class FollowPathState_Helim : FSMState
	{
		private int currentWayPoint;
		private Transform[] waypoints;
		
		public FollowPathState_Helim(Transform[] wp)
		{ 
			waypoints = wp;
			currentWayPoint = 0;
			stateID = StateID.FollowingPath_ID;
		}
		
		public override void Reason(GameObject player, GameObject npc)
		{
		RaycastHit hit;
	
		// Two 18 unit rays. A Player-tagged hit on either ray requests the chase, possibly twice
		// in one call.
		if (Physics.Raycast(npc.transform.position, npc.transform.forward, out hit, 18.0f))
		{
			if (hit.transform.gameObject.tag == "Player")
			{
		   		npc.GetComponent<NPCControl_Helim>().SetTransition(Transition.SawPlayer);
		    }	
		}
		if (Physics.Raycast(npc.transform.position, -npc.transform.forward, out hit, 18.0f))
		{
			if (hit.transform.gameObject.tag == "Player")
			{
		   		npc.GetComponent<NPCControl_Helim>().SetTransition(Transition.SawPlayer);
		    }	
		}
		npc.animation.Play("move");
		}
	
		public override void Act(GameObject player, GameObject npc)
		{
		Vector3 velocity = npc.rigidbody.velocity;
	    // The path needs at least one waypoint, or this index throws.
	    Vector3 moveDirection = waypoints[currentWayPoint].position - npc.transform.position;
		// Applied before the branch, so the mob keeps moving at 3 units per second even on the
		// step that reaches a waypoint.
		npc.rigidbody.velocity = moveDirection.normalized * 3.0f;
	    	
	    	// Within 1 unit it moves to the next waypoint, wrapping to 0 after the last.
	    	if(moveDirection.magnitude < 1)
	    	{
 	   		currentWayPoint++;
 	   		if( currentWayPoint >= waypoints.Length )
    					currentWayPoint = 0;
	}
		
	   	else
	  	{
    			if(!npc.animation.IsPlaying("attack01")) {
    				velocity = moveDirection.normalized * 1.5f;
				npc.rigidbody.velocity = velocity;
				}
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
			// Applied after the attack01 check, so the speed in this branch ends at 3 units per
			// second.
			npc.rigidbody.velocity = moveDirection.normalized * 3.0f;
		}
		}
		
	}
