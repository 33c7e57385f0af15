/*
 * Drives a helim monster. Start builds its four-state FSM, finds the player and spawner by tag and
 * adds animation events, and FixedUpdate runs the current state's Reason and then Act on each
 * physics step. Clip events call back into this component by name: attacks fire the missile
 * launcher, BigImpact ends each hit reaction and Die removes the monster. SetLife applies damage
 * and requests SufferPlayer, and removeMe reports SpawnerID to the spawner and destroys the
 * object.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody))]
public class NPCControl_Helim : MonoBehaviour {

	private GameObject player;
	public  Transform[] path;
	public int MobLife = 100; //this is just a variable who you can change your mind in the inspector.
	public HelimMissaileLauncher missaile;
	private FSMSystem fsm;
	
	public int CurMobLife;
	public GameObject HitEffect;
	
	private GameObject objSpawn;
	private int SpawnerID;
	
	public void SetTransition(Transition t) {
	
		fsm.PerformTransition(t);
	}

	// Use this for initialization
	public void Start () {
		
		MakeFSM();

		objSpawn = GameObject.FindWithTag("Spawner");
		player = GameObject.FindWithTag("Player");
		
		// AttackEvent
		if (!System.Array.Exists(animation["attack01"].clip.events, e => e.functionName == "NormalAttacks")) {
		AnimationEvent attackEvent0 = new AnimationEvent();
		attackEvent0.time = 0.1f;
		attackEvent0.functionName = "NormalAttacks";
		animation["attack01"].clip.AddEvent(attackEvent0);
		
		AnimationEvent attackEvent1 = new AnimationEvent();
		attackEvent1.time = 0.8f;
		attackEvent1.functionName = "SkillAttackTwo";
		animation["attack02"].clip.AddEvent(attackEvent1);
		
		AnimationEvent attackEvent2 = new AnimationEvent();
		attackEvent2.time = 0.9f;
		attackEvent2.functionName = "BigImpact";
		animation["suffer"].clip.AddEvent(attackEvent2);
		
		AnimationEvent attackEvent3 = new AnimationEvent();
		attackEvent3.time = 0.3f;
		attackEvent3.functionName = "Die";
		animation["die"].clip.AddEvent(attackEvent3);
		}
		
		// setLife
		CurMobLife = MobLife;
		
		//레이어끼리 무시설정
		Physics.IgnoreLayerCollision(10, 10);
		
	}
	
	public void NormalAttacks()
	{
		missaile.LauncherMissaile();
	}

	// setLife
	public int GetLifeValue()
	{
		return  CurMobLife;	
	}

	// setLife
	public void SetLife(int value)
	{
		// Damage counts double and can drive life below zero. With 100 life, SetLife(20) leaves
		// 60, and SetLife(50) leaves 0, which plays die and removes the monster at once.
		CurMobLife = CurMobLife - (value * 2);
		
		Debug.Log("MobLife(SetLife) = " + CurMobLife);
		GetComponent<NPCControl_Helim>().SetTransition(Transition.SufferPlayer);
		if(CurMobLife <=0)
		{
			  animation.Play("die");
			  removeMe();
		}
	}
	
	public void SkillAttackTwo()
	{
		missaile.LauncherMissaile2(transform);
	}
	
	public void SkillAttackThree()
	{
		missaile.LauncherMissaile3();
	}
	
	public void SkillAttackFour()
	{
		missaile.LauncherMissaile4();
	}
	
	public void Die()
	{
		removeMe();
	}
	
	
	/// <summary>
	/// Runs from the suffer clip event. If no life is left it plays die, whose 0.3 second event
	/// calls Die. Otherwise it spawns HitEffect for 2 seconds and sends SawPlayer, which the suffer
	/// state maps to path following.
	/// </summary>
	public void BigImpact()
	{
		Debug.Log("MobLife(BigImpact_Helim) = " + MobLife);
		
		if(CurMobLife <= 0)
		{
			animation.Play("die");
		}	 
		else
		{
		GameObject fly =  Instantiate(HitEffect, transform.position, HitEffect.transform.rotation) as GameObject; 
		Destroy(fly, 2.0f);
		
		GetComponent<NPCControl_Helim>().SetTransition(Transition.SawPlayer);
		}
	}
		
	public void FixedUpdate () {
	
		fsm.CurrentState.Reason(player, gameObject);
		fsm.CurrentState.Act(player, gameObject);
		
		
		// SetLife has already requested SufferPlayer, so this sends it a second time on the next
		// step. The suffer state maps it to itself.
		if(CurMobLife != MobLife) {
            MobLife = CurMobLife;
            GetComponent<NPCControl_Helim>().SetTransition(Transition.SufferPlayer);
        }
        	
	}
	
	/// <summary>
	/// Only the follow and suffer states accept SufferPlayer. The suffer state leaves on SawPlayer
	/// to path following or on ReachPlayer to attack.
	/// </summary>
	private void MakeFSM()
	{
	
	FollowPathState_Helim followPathState = new FollowPathState_Helim(path);
	followPathState.AddTransition(Transition.SawPlayer, StateID.ChasingPlayer_ID);
	followPathState.AddTransition(Transition.SufferPlayer, StateID.Suffer_ID);
	
	ChasePlayerState_Helim chasePlayerState = new ChasePlayerState_Helim();
	chasePlayerState.AddTransition(Transition.LostPlayer, StateID.FollowingPath_ID);
	chasePlayerState.AddTransition(Transition.ReachPlayer, StateID.AttackPlayer_ID);
	
	AttackPlayerState_Helim attackPlayerState = new AttackPlayerState_Helim(missaile);
	attackPlayerState.AddTransition(Transition.SawPlayer, StateID.ChasingPlayer_ID);
	attackPlayerState.AddTransition(Transition.LostPlayer, StateID.FollowingPath_ID);
	
	SufferPlayerState_Helim sufferPlayerState = new SufferPlayerState_Helim();
	sufferPlayerState.AddTransition(Transition.SawPlayer, StateID.FollowingPath_ID);
	sufferPlayerState.AddTransition(Transition.SufferPlayer, StateID.Suffer_ID);
	sufferPlayerState.AddTransition(Transition.ReachPlayer, StateID.AttackPlayer_ID);	
	
	fsm = new FSMSystem();
	fsm.AddState(followPathState);
	fsm.AddState(chasePlayerState);
	fsm.AddState(attackPlayerState);
	fsm.AddState(sufferPlayerState);
	
}
		
	
	private void removeMe() {
    		//broadcast to the parent
    	objSpawn.BroadcastMessage("killEnemy", SpawnerID);
        Destroy(gameObject);
    }


    private void setName(int sName) {
    	SpawnerID = sName;
    }



}
