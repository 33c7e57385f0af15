/*
 * Drives a box monster. Start builds a four-state FSM, looks up the player and spawner by tag, and
 * hooks attack clip events to the missile launcher. FixedUpdate then runs the current state's
 * Reason and then Act on every physics step. Life is set from outside through SetLife, and
 * FixedUpdate notices the change by comparing CurMobLife with MobLife and requests SufferPlayer.
 * removeMe reports SpawnerID to the spawner before destroying the object.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody))]
public class NPCControl_Box : MonoBehaviour {

	private GameObject player;
	public  Transform[] path;
	public int MobLife = 100; //this is just a variable who you can change your mind in the inspector.
	public MobMissaileLauncher missaile;
	private FSMSystem fsm;
	
	public int CurMobLife;

	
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
		attackEvent0.time = 1.1f;
		attackEvent0.functionName = "NormalAttacks";
		animation["attack01"].clip.AddEvent(attackEvent0);
		
		AnimationEvent attackEvent1 = new AnimationEvent();
		attackEvent1.time = 1.8f;
		attackEvent1.functionName = "SkillAttackTwo";
		animation["attack02"].clip.AddEvent(attackEvent1);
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
		CurMobLife = value;	
	}
	
	public void SkillAttackTwo()
	{
		missaile.LauncherMissaile2(transform);
	}
	
	public void FixedUpdate () {
	
		fsm.CurrentState.Reason(player, gameObject);
		fsm.CurrentState.Act(player, gameObject);
		
		
		// After Start, MobLife holds the last seen life. A change such as SetLife(80) from 100 is
		// copied across here and triggers SufferPlayer once.
		if(CurMobLife != MobLife) {
            MobLife = CurMobLife;
            GetComponent<NPCControl_Box>().SetTransition(Transition.SufferPlayer);
        }
        	
	}
	
	private void MakeFSM()
	{

	FollowPathState_Box followPathState = new FollowPathState_Box(path);
	followPathState.AddTransition(Transition.SawPlayer, StateID.ChasingPlayer_ID);
	
	ChasePlayerState_Box chasePlayerState = new ChasePlayerState_Box();
	chasePlayerState.AddTransition(Transition.LostPlayer, StateID.FollowingPath_ID);
	chasePlayerState.AddTransition(Transition.ReachPlayer, StateID.AttackPlayer_ID);
	
	AttackPlayerState_Box attackPlayerState = new AttackPlayerState_Box(missaile);
	attackPlayerState.AddTransition(Transition.SawPlayer, StateID.ChasingPlayer_ID);
	attackPlayerState.AddTransition(Transition.LostPlayer, StateID.FollowingPath_ID);
	
	
	SufferPlayerState_Box sufferPlayerState = new SufferPlayerState_Box();
	sufferPlayerState.AddTransition(Transition.SawPlayer, StateID.Suffer_ID);
	
	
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
