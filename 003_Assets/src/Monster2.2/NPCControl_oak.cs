/*
 * Drives the oak monster with the same state machine layout as the Moi, built from the oak state
 * classes: Start wires animation events and finds the player and spawner, and FixedUpdate runs
 * Reason then Act on the current state. Damage through SetLife counts four times and destroys the
 * monster at zero, and the bigimpact clip's event applies a further 50 damage and spawns a hit
 * effect.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]


public class NPCControl_oak : MonoBehaviour {
	
	public int MobLife = 100; //default
	public int CurMobLife; //default
	private GameObject player;
	public Transform[] path;
	public GameObject HitEffect;
	public MobMissaileLauncher missaile;
	
	private FSMSystem fsm;
	
	GameObject objSpawn; //mine_Enermies
	int SpawnerID; //Enemies의 자식 개체
	
	public void  SetTransition(Transition t){ fsm.PerformTransition(t);}
	
	public void Start () 
	{
		MakeFSM();
		
		objSpawn = GameObject.FindWithTag("Spawner"); //mine_Enermies //이것으로 unique하건 instance 가 되건 스포너가 소유함.
		player = GameObject.FindWithTag("Player");
		
		// All six events are skipped once attack00 already has NormalAttacks, so they are added
		// only once per clip set.
		if (!System.Array.Exists (animation ["attack00"].clip.events, e => e.functionName == "NormalAttacks")) {
		AnimationEvent evt = new AnimationEvent();
		evt.time = 1.1f;
		evt.functionName = "NormalAttacks";
		animation ["attack00"].clip.AddEvent (evt);
		
		AnimationEvent evt2 = new AnimationEvent();
		evt2.time = 1.8f;
		evt2.functionName = "SkillAttackTwo";
		animation ["attack01"].clip.AddEvent (evt2);
		
		AnimationEvent evt3 = new AnimationEvent();
		evt3.time = 4.5f;
		evt3.functionName = "SkillAttackThree";
		animation ["attack02"].clip.AddEvent (evt3);
		
		AnimationEvent evt4 = new AnimationEvent();
		evt4.time = 0.9f;
		evt4.functionName = "SkillAttackFour";
		animation ["attack03"].clip.AddEvent (evt4);
		
		AnimationEvent evt5 = new AnimationEvent();
		evt5.time = 0.9f;
		evt5.functionName = "BigImpact";
		animation ["bigimpact"].clip.AddEvent (evt5);
		
		AnimationEvent evt6 = new AnimationEvent();
		evt6.time = 2f;
		evt6.functionName = "Die";
		animation ["die"].clip.AddEvent (evt6);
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
	
	public void SetLife(int value)
	{
		// With CurMobLife 100, SetLife(25) leaves 0 and the monster dies at once; Hit is requested
		// before that check.
		CurMobLife-=(value*4);
		Debug.Log("MobLife(SetLife) = "+CurMobLife);
		GetComponent<NPCControl_oak> ().SetTransition (Transition.Hit);
		
		if (CurMobLife <= 0) {
			
			animation.Play ("die");
			// Unlike the Moi, no ResultUI is updated here, and removeMe destroys the object in the
			// same call that starts die.
			removeMe();
		}
	}
	
	public void SkillAttackTwo(){
		missaile.LauncherMissaile2 (transform);
	}
	
	public void SkillAttackThree(){
		missaile.LauncherMissaile3 ();
	}
	
	public void SkillAttackFour(){
		missaile.LauncherMissaile4 (); //request_missaile
	}
	
	public void Die(){
		removeMe ();
	}
	
	public void BigImpact(){
		// Applies to MobLife; a value at or below 0 only plays die here, and removal waits for the
		// die clip's event at 2 seconds, which calls Die.
		MobLife-= 50;
		Debug.Log("MobLife(BigImpact_oak) = "+MobLife);
		if(MobLife <= 0){
			animation.Play("die");
		}

		// The effect uses the prefab's own rotation and is destroyed after 2 seconds.
		GameObject hit = Instantiate(HitEffect,transform.position,HitEffect.transform.rotation) as GameObject;

		Destroy (hit, 2.0f);
		// SawPlayer is requested even after die starts; the suffer state maps it to FollowingPath.
		GetComponent<NPCControl_oak> ().SetTransition (Transition.SawPlayer);
	}
	
	public void FixedUpdate () 
	{	
		fsm.CurrentState.Reason(player, gameObject);
		fsm.CurrentState.Act(player, gameObject);
		
		// A change made through SetLife is copied into MobLife here and requested again as Hit.
		if (CurMobLife != MobLife) {
			MobLife = CurMobLife;
			GetComponent<NPCControl_oak> ().SetTransition (Transition.Hit);
		}
		
	}
	
	private void  MakeFSM(){
		
		FollowPathState_oak path_01 = new FollowPathState_oak(path);
		path_01 .AddTransition(Transition.SawPlayer, StateID.Prowling);
		path_01.AddTransition(Transition.Hit, StateID.Suffering);
		
		ChasePlayerState_oak chase_01 = new ChasePlayerState_oak();
		chase_01.AddTransition(Transition.LostPlayer,StateID.FollowingPath);
		chase_01.AddTransition(Transition.ReachPlayer,StateID.AttackingPlayer);
		
		
		AttackPlayerState_oak attack_a = new AttackPlayerState_oak(missaile);
		attack_a.AddTransition(Transition.SawPlayer,StateID.Prowling);
		attack_a.AddTransition(Transition.LostPlayer,StateID.FollowingPath);
		
		SufferPlayerState_oak suffer_s = new SufferPlayerState_oak();
		suffer_s .AddTransition (Transition.SawPlayer, StateID.FollowingPath);
		suffer_s.AddTransition(Transition.Hit, StateID.Suffering);
		suffer_s.AddTransition(Transition.ReachPlayer,StateID.AttackingPlayer);
		
		fsm = new FSMSystem();
		fsm.AddState(path_01);
		fsm.AddState(chase_01);
		fsm.AddState(attack_a);
		fsm.AddState (suffer_s);
	}
	
	/// <summary>
	/// Reports SpawnerID to the spawner by message, then destroys this object.
	/// </summary>
	private void removeMe(){
		
		objSpawn.BroadcastMessage("killEnemy",SpawnerID); //자식배열의 이름을 알려준다. mine_Enermies
		Destroy(gameObject);
	}
	
	
	private void setName(int sName){
		SpawnerID = sName;
	}
}
