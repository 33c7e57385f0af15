/*
 * Controls the basic enemy with a three-state FSM: path following, chasing and attacking. Each
 * physics step runs the current state's Reason and then its Act. An animation event 0.2 s into
 * attack_A calls NormalAttacks, which fires the launcher. Unlike the Bet and Boss controllers, it
 * tracks no health.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class NPCControl : MonoBehaviour {

  private GameObject player;
  public Transform[] path;
  public MobMissaileLauncher missaile;
  // private fields
  private FSMSystem fsm;

	private GameObject objSpawn;
	private int		SpawnerID;

  public void SetTransition(Transition t) { fsm.PerformTransition(t); }

  public void Start() {
    MakeFSM();

	objSpawn = GameObject.FindWithTag("Spawner");		

	player = GameObject.FindWithTag("Player");
	// The clip is a shared asset, so the check keeps repeated spawns from adding duplicate
	// NormalAttacks events.
	if (!System.Array.Exists(this.animation["attack_A"].clip.events, e => e.functionName == "NormalAttacks")) {
	AnimationEvent evt_3 = new AnimationEvent();
	evt_3.time = 0.2f;
	evt_3.functionName = "NormalAttacks";
	this.animation["attack_A"].clip.AddEvent (evt_3);
	}

	// Objects on layer 10 stop colliding with each other.
	Physics.IgnoreLayerCollision(10, 10);    
  }

	public void NormalAttacks(){
		missaile.LauncherMissaile();	
	}

	public void FixedUpdate() {
    fsm.CurrentState.Reason(player, gameObject);
    // CurrentState is read again here, so if Reason switched state, Act runs on the new one.
    fsm.CurrentState.Act(player, gameObject);
  }

  private void MakeFSM()
  {
    // make the states
    FollowPathState follow = new FollowPathState(path);
    follow.AddTransition(Transition.SawPlayer, StateID.ChasingPlayer);

    ChasePlayerState chase = new ChasePlayerState();
    chase.AddTransition(Transition.LostPlayer, StateID.FollowingPath);
    chase.AddTransition(Transition.ReachPlayer, StateID.AttackingPlayer);

    AttackPlayerState attack = new AttackPlayerState(missaile);
    attack.AddTransition(Transition.SawPlayer, StateID.ChasingPlayer);
    attack.AddTransition(Transition.LostPlayer, StateID.FollowingPath);

    // add the states to the FSMSystem
    fsm = new FSMSystem();
    fsm.AddState(follow);
    fsm.AddState(chase);
    fsm.AddState(attack);

  }

	private void removeMe()
	{
		// Sends killEnemy with this enemy's id to the Spawner object and all its children before
		// destroying the enemy.
		objSpawn.BroadcastMessage("killEnemy", SpawnerID);
	
		Destroy(gameObject);
	}
	
	
	
	private void setName(int sName)
	{
		SpawnerID = sName;
	}
}
