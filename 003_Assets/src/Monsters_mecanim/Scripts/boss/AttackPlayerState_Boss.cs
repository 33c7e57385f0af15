/*
 * Boss attack state. On each physics tick Reason picks an attack clip from the distance to the
 * player and halts the rigidbody. Once the player is more than 10 units away it instead asks
 * NPCControl_Boss for SawPlayerB. Act then turns the boss straight toward the player. Both calls
 * receive the player and the boss objects from the owning controller.
 */
using UnityEngine;

	public class AttackPlayerState_Boss : FSMState
	{
		public MobMissaileLauncher missaile;
		
		public AttackPlayerState_Boss(MobMissaileLauncher missaile)
		{
			stateID = StateID.AttackingPlayerB;
			this.missaile = missaile;
		}
	
		/// <summary>
		/// Bands are tested from far to near, so each distance falls into exactly one branch. At 6
		/// units it plays attack01, at 3 units attack02 and at 2 units attack01.
		/// </summary>
		public override void Reason(GameObject player, GameObject npc)
		{
			if( Vector3.Distance(npc.transform.position, player.transform.position) > 10.0f )
		    {
		    	npc.GetComponent<NPCControl_Boss>().SetTransition(Transition.SawPlayerB);
		    }
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) > 4.0f)
		    {
				npc.animation.Play("attack01");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;
				Debug.Log("attack01");			
		    }
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) > 2.5f)
		    {
		   		npc.animation.Play("attack02");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;
				Debug.Log("attack02");	    
		    }
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) > 1.4f)
		    {
				npc.animation.Play("attack01");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;
				Debug.Log("attack01");		    
		    }
		    else if (!npc.animation.IsPlaying("attack02"))
		    {
		   		npc.animation.Play("attack02");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;		
				Debug.Log("attack02");		    
		    }
		}
	/// <summary>
	/// LookRotation uses the full offset, so the boss also pitches toward a player above or below
	/// it.
	/// </summary>
	public override void Act(GameObject player, GameObject npc)
	{
		Vector3 velocity = npc.rigidbody.velocity;
		Vector3 FaceAngle = player.transform.position - npc.transform.position;
		npc.transform.rotation = Quaternion.LookRotation(FaceAngle);
	}
		
	}
