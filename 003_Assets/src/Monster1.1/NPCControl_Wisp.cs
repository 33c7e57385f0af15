/*
 * Drives one Wisp monster: Start builds its state machine, finds the player and spawner by tag and
 * hooks attack methods onto the attack clip, and FixedUpdate runs the current state's Reason then
 * Act every physics step. Animation events on that clip call the launcher methods below, and life
 * changes made through SetLife are noticed in FixedUpdate.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]


public class NPCControl_Wisp : MonoBehaviour {
	
	public int MobLife = 100; //default
	public int CurMobLife; //default
	private GameObject player;
	public Transform[] path;
	
	public MobMissaileLauncher missaile;
	
	private FSMSystem fsm;
	
	GameObject objSpawn; //mine_Enermies
	int SpawnerID; //Enemies의 자식 개체

	/// <summary>
	/// Forwards to the state machine; fsm is only set in Start, so this must not be called earlier.
	/// </summary>
	public void  SetTransition(Transition t){ fsm.PerformTransition(t);}
	
	public void Start () 
	{
		MakeFSM();
	
		objSpawn = GameObject.FindWithTag("Spawner"); //mine_Enermies //이것으로 unique하건 instance 가 되건 스포너가 소유함.
		player = GameObject.FindWithTag("Player");

		// Events are added only when the clip has no NormalAttacks event yet, so a clip that
		// already carries them is not given duplicates.
		if (!System.Array.Exists (animation ["attack"].clip.events, e => e.functionName == "NormalAttacks")) {
		AnimationEvent evt = new AnimationEvent();
		evt.time = 1.1f;
		evt.functionName = "NormalAttacks";
		animation ["attack"].clip.AddEvent (evt);

		AnimationEvent evt2 = new AnimationEvent();
		evt2.time = 1.8f;
		evt2.functionName = "SkillAttackTwo";
		animation ["attack"].clip.AddEvent (evt2);

		AnimationEvent evt3 = new AnimationEvent();
		evt3.time = 4.5f;
		evt3.functionName = "SkillAttackThree";
		animation ["attack"].clip.AddEvent (evt3);

		AnimationEvent evt4 = new AnimationEvent();
		evt4.time = 0.9f;
		evt4.functionName = "SkillAttackFour";
		animation ["attack"].clip.AddEvent (evt4);
		}


		CurMobLife = MobLife;

		//빙글	도는 충돌처리 막기
		Physics.IgnoreLayerCollision (10, 10);
	}
	public void NormalAttacks(){
		missaile.LauncherMissaile ();
	}
	public int GetLifeValue()
	{
		return CurMobLife;
	}
	
	/// <summary>
	/// Sets the pending life; the change takes effect when FixedUpdate next compares it with
	/// MobLife.
	/// </summary>
	public void SetLife(int value)
	{
		CurMobLife=value;
	}

	public void SkillAttackTwo(){
		missaile.LauncherMissaile2 (transform);
	}

	public void SkillAttackThree(){
		missaile.LauncherMissaile3 ();
	}

	public void SkillAttackFour(){
		missaile.LauncherMissaile4 ();
	}


	public void FixedUpdate () 
	{	
		fsm.CurrentState.Reason(player, gameObject);
		fsm.CurrentState.Act(player, gameObject);

		// A difference means SetLife ran since the last step: with MobLife 100 and SetLife(80),
		// MobLife becomes 80 and Hit is requested once.
		if (CurMobLife != MobLife) {
			MobLife = CurMobLife;
			GetComponent<NPCControl_Wisp> ().SetTransition (Transition.Hit);
		}

	}
	
	private void  MakeFSM(){
		
		FollowPathState_Wisp path_01 = new FollowPathState_Wisp(path);
		path_01 .AddTransition(Transition.SawPlayer, StateID.Prowling);
		
		ChasePlayerState_Wisp chase_01 = new ChasePlayerState_Wisp();
		chase_01.AddTransition(Transition.LostPlayer,StateID.FollowingPath);
		chase_01.AddTransition(Transition.ReachPlayer,StateID.AttackingPlayer);
		
		
		AttackPlayerState_Wisp attack_a = new AttackPlayerState_Wisp(missaile);
		attack_a.AddTransition(Transition.SawPlayer,StateID.Prowling);
		attack_a.AddTransition(Transition.LostPlayer,StateID.FollowingPath);
		
		SufferPlayerState_Wisp suffer_s = new SufferPlayerState_Wisp();
		suffer_s.AddTransition(Transition.SawPlayer,StateID.Suffering);
		
		fsm = new FSMSystem();
		fsm.AddState(path_01);
		fsm.AddState(chase_01);
		fsm.AddState(attack_a);
		fsm.AddState(suffer_s);
	}
	
	/// <summary>
	/// Tells the spawner which child died before destroying this object.
	/// </summary>
	private void removeMe(){

		objSpawn.BroadcastMessage("killEnemy",SpawnerID); //자식배열의 이름을 알려준다. mine_Enermies
		Destroy(gameObject);
	}
	
	
	private void setName(int sName){
		SpawnerID = sName;
	}
}
