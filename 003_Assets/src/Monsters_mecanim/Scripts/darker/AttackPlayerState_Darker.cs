/*
 * Darker attack state. Reason picks an action from the distance to the player, switching clips and
 * either stopping or moving the rigidbody. It sends SawPlayer through NPCControl_Darker to return
 * to the chase state when the player is past 4 units or in the 1.3 to 2.5 band. Act keeps the
 * monster facing the player.
 */
using UnityEngine;

	public class AttackPlayerState_Darker : FSMState
	{
		public DarkerMissaileLauncher missaile;
		
		public AttackPlayerState_Darker(DarkerMissaileLauncher missaile)
		{
			stateID = StateID.AttackPlayer_ID;
			this.missaile = missaile;
		}
		
		public override void Reason(GameObject player, GameObject npc)
		{
			if( Vector3.Distance(npc.transform.position, player.transform.position) > 4.0f )
		    {
		    	npc.GetComponent<NPCControl_Darker>().SetTransition(Transition.SawPlayer);
		    }
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) > 2.5f)
		    {
		   		npc.animation.Play("attack_2");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;
				Debug.Log("attack02");	    
		    }
		    
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) > 1.3f)
		    {
		    	npc.animation.Play("move");
		    	Vector3 moveDirection = player.transform.position - npc.transform.position;
		    	npc.rigidbody.velocity = moveDirection.normalized * 1.5f;
		    	npc.GetComponent<NPCControl_Darker>().SetTransition(Transition.SawPlayer);
				Debug.Log("attack01_move");		    
		    }
		    
		    else if( Vector3.Distance(npc.transform.position, player.transform.position) > 0.2f)
		    {
				npc.animation.Play("attack_1");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;		
				Debug.Log("attack01");		    
		    }
		    
		    else if (!npc.animation.IsPlaying("attack_2"))
		    {
		   		npc.animation.Play("attack_2");
				Vector3 velocity = npc.rigidbody.velocity * 0.0f;
				npc.rigidbody.velocity = velocity;		
				Debug.Log("attack02");		    
		    }
		    
		    
		}
		
		public override void Act(GameObject player, GameObject npc)
		{
			Vector3 velocity = npc.rigidbody.velocity;
			Vector3 FaceAngle = player.transform.position - npc.transform.position;
			npc.transform.rotation = Quaternion.LookRotation(FaceAngle);
		}
		
	}
