/*
 * Drives the Moi boss: Start builds a four-state machine, finds the player and spawner by tag and
 * adds animation events that call the attack, BigImpact and Die methods, and FixedUpdate runs the
 * current state each physics step. Damage comes through SetLife; a hit sends a patrolling Moi into
 * the suffer state, whose bigimpact clip calls BigImpact, which either plays die or requests
 * SawPlayer to resume the path. At death ResultUI on the same object is flagged and given a rank.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]


public class NPCControl_Moi : MonoBehaviour {
	
	public int MobLife = 100; //default
	public int CurMobLife; //default
	private GameObject player;
	public Transform[] path;
	
	public moiMissaileLauncher missaile;
	
	private FSMSystem fsm;
	
	GameObject objSpawn; //mine_Enermies
	int SpawnerID; //Enemies의 자식 개체
	
	public void  SetTransition(Transition t){ fsm.PerformTransition(t);}
	
	public void Start () 
	{
		MakeFSM();
	
		objSpawn = GameObject.FindWithTag("Spawner"); //mine_Enermies //이것으로 unique하건 instance 가 되건 스포너가 소유함.
		player = GameObject.FindWithTag("Player");

		// The NormalAttacks check guards all six events, so they are added once per set of clips;
		// each event goes on a different clip, from attack01 to die.
		if (!System.Array.Exists (animation ["attack01"].clip.events, e => e.functionName == "NormalAttacks")) {
		AnimationEvent evt = new AnimationEvent();
		evt.time = 2.0f;
		evt.functionName = "NormalAttacks";
		animation ["attack01"].clip.AddEvent (evt);

		AnimationEvent evt2 = new AnimationEvent();
		evt2.time = 0.5f;
		evt2.functionName = "SkillAttackTwo";
		animation ["attack02"].clip.AddEvent (evt2);

		AnimationEvent evt3 = new AnimationEvent();
		evt3.time = 2.5f;
		evt3.functionName = "SkillAttackThree";
		animation ["attack03"].clip.AddEvent (evt3);

		AnimationEvent evt4 = new AnimationEvent();
		evt4.time = 0.9f;
		evt4.functionName = "SkillAttackFour";
		animation ["attack04"].clip.AddEvent (evt4);

		AnimationEvent evt5 = new AnimationEvent();
		evt5.time = 0.9f;
		evt5.functionName = "BigImpact";
		animation ["bigimpact"].clip.AddEvent (evt5);

		AnimationEvent evt6 = new AnimationEvent();
		evt6.time = 2.9f;
		evt6.functionName = "Die";
		animation ["die"].clip.AddEvent (evt6);
		}

		CurMobLife = MobLife;

		//빙글	도는 충돌처리 막기
		Physics.IgnoreLayerCollision (10, 10);
	}
	public void NormalAttacks(){
		missaile.LauncherMissaile ();
		Debug.Log ("NormalAttacks");
	}
	public int GetLifeValue()
	{
		return CurMobLife;
	}
	
	public void SetLife(int value)
	{
		// Each point of damage counts double: with CurMobLife 4, SetLife(7) leaves -10 and the Moi
		// dies.
		CurMobLife-=(value*2);
		Debug.Log("MobLife(SetLife) = "+CurMobLife);
		// Hit is requested here and again by the next FixedUpdate, which sees CurMobLife differ
		// from MobLife.
		GetComponent<NPCControl_Moi> ().SetTransition (Transition.Hit);

		// Death needs life at or below -10, and a ResultUI component on this object.
		if (CurMobLife <= -10) {
			
			animation.Play ("die");

			ResultUI ResultUI = GetComponent ("ResultUI") as ResultUI;
			ResultUI.bResultUI = true;
			int tmp = 1;
			ResultUI.ResultRank = tmp;


			removeMe();

		}
	}

	public void SkillAttackTwo(){
		missaile.LauncherMissaile2 (transform);
		Debug.Log ("SkillAttackTwo");
	}

	public void SkillAttackThree(){
		missaile.LauncherMissaile3 ();
		Debug.Log ("SkillAttackThree");
	}

	public void SkillAttackFour(){
		missaile.LauncherMissaile4 (); //request_missaile
		Debug.Log ("SkillAttackFour");
	}

	public float GetBossHP(){
		// MobLife scaled by 0.01, so 100 gives 1.0 and 35 gives 0.35.
		float bossValue = (int)MobLife * 0.01F;
		Debug.Log ("GetBossHP(MobLife)"+MobLife);
		Debug.Log ("GetBossHP"+ bossValue);
		return (int)MobLife * 0.01F;
	}
	
	public void Die(){
		removeMe ();
	}

	public void BigImpact(){
		// Lowers MobLife, not CurMobLife, while FixedUpdate copies CurMobLife into MobLife
		// whenever the two differ.
		MobLife-= 20;
		Debug.Log("MobLife(BigImpact_moi) = "+MobLife);
		if(MobLife <= 0){
			animation.Play("die");

			ResultUI ResultUI = GetComponent ("ResultUI") as ResultUI;
			ResultUI.bResultUI = true;
			// Random.Range with ints excludes the upper bound, so the rank is 1 or 2.
			int tmp = Random.Range (1, 3);
			ResultUI.ResultRank = tmp;

		}else{
		
			GetComponent<NPCControl_Moi> ().SetTransition (Transition.SawPlayer);
		}
	}

	public void FixedUpdate () 
	{	
		fsm.CurrentState.Reason(player, gameObject);
		fsm.CurrentState.Act(player, gameObject);

		if (CurMobLife != MobLife) {
			MobLife = CurMobLife;
			GetComponent<NPCControl_Moi> ().SetTransition (Transition.Hit);
		}

	}
	
	private void  MakeFSM(){
		
		FollowPathState_Moi path_01 = new FollowPathState_Moi(path);
		path_01 .AddTransition(Transition.SawPlayer, StateID.Prowling);
		// Only the patrol and suffer states map Hit to Suffering.
		path_01.AddTransition(Transition.Hit, StateID.Suffering);
		
		ChasePlayerState_Moi chase_01 = new ChasePlayerState_Moi();
		chase_01.AddTransition(Transition.LostPlayer,StateID.FollowingPath);
		chase_01.AddTransition(Transition.ReachPlayer,StateID.AttackingPlayer);
		
		
		AttackPlayerState_Moi attack_a = new AttackPlayerState_Moi(missaile);
		attack_a.AddTransition(Transition.SawPlayer,StateID.Prowling);
		attack_a.AddTransition(Transition.LostPlayer,StateID.FollowingPath);
		
		SufferPlayerState_Moi suffer_s = new SufferPlayerState_Moi();
		suffer_s .AddTransition (Transition.SawPlayer, StateID.FollowingPath);
		suffer_s.AddTransition(Transition.Hit, StateID.Suffering);
		suffer_s.AddTransition(Transition.ReachPlayer,StateID.AttackingPlayer);
		
		fsm = new FSMSystem();
		fsm.AddState(path_01);
		fsm.AddState(chase_01);
		fsm.AddState(attack_a);
		fsm.AddState (suffer_s);
	}
	
	private void removeMe(){
		// Destroy takes effect at the end of the frame, after the spawner has been told.
		animation.Blend ("die");
		
		objSpawn.BroadcastMessage("killEnemy",SpawnerID); //자식배열의 이름을 알려준다. mine_Enermies
		Destroy(gameObject);
		Debug.Log("Die");
	}
	
	
	private void setName(int sName){
		SpawnerID = sName;
	}
}
