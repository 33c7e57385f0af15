/*
 * Controls the boss. It builds a four-state FSM in MakeFSM and runs the current state's Reason and
 * then its Act each physics step. Animation events on attack01 (1.1 s) and attack02 (1.8 s) call
 * launcher methods on the MobMissaileLauncher. SetLife writes CurMobLife directly; FixedUpdate
 * then sees it differ from MobLife, copies it over and requests HitPlayerB.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class NPCControl_Boss : MonoBehaviour {

    private GameObject player;
    public Transform[] path;
    public MobMissaileLauncher missaile;
    public int MobLife = 100;
    public int CurMobLife;
    // private fields
    private FSMSystem fsm;

    private GameObject objSpawn;
    private int SpawnerID;

    public void SetTransition(Transition t) { fsm.PerformTransition(t); }

    public void Start()
    {
        MakeFSM();

        objSpawn = GameObject.FindWithTag("Spawner");

        player = GameObject.FindWithTag("Player");
        // The clips are shared assets, so an existing NormalAttacks event on attack01 means both
        // events were already added.
        if (!System.Array.Exists(this.animation["attack01"].clip.events, e => e.functionName == "NormalAttacks")) {
        AnimationEvent evt_3 = new AnimationEvent();
        evt_3.time = 1.1f;
        evt_3.functionName = "NormalAttacks";
        this.animation["attack01"].clip.AddEvent(evt_3);


    	AnimationEvent evt_4 = new AnimationEvent();
    	evt_4.time = 1.8f;
    	evt_4.functionName = "SkillAttackTwo";
    	this.animation["attack02"].clip.AddEvent (evt_4);
        }

        CurMobLife = MobLife;


        // Objects on layer 10 stop colliding with each other.
        Physics.IgnoreLayerCollision(10, 10);
    }

    public void NormalAttacks()
    {
        missaile.LauncherMissaile();
    }

    public int GetLifeValue()
    {
        return CurMobLife;
    }


    public void SetLife(int value)
    {
        // Unlike NPCControl_Bet, the value is the new health, not damage: SetLife(60) leaves 60.
        CurMobLife = value;

    }

	public void SkillAttackTwo(){
		missaile.LauncherMissaile2(transform);	
	}

    public void FixedUpdate()
    {
        fsm.CurrentState.Reason(player, gameObject);
        // CurrentState is read again for Act, so if Reason switched state, Act runs on the new
        // state.
        fsm.CurrentState.Act(player, gameObject);

        if (CurMobLife != MobLife)
        {
            MobLife = CurMobLife;
            GetComponent<NPCControl_Boss>().SetTransition(Transition.HitPlayerB);
        }
    }

    private void MakeFSM()
    {
        // make the states
        FollowPathState_Boss follow = new FollowPathState_Boss(path);
        follow.AddTransition(Transition.SawPlayerB, StateID.ChasingPlayerB);

        ChasePlayerState_Boss chase = new ChasePlayerState_Boss();
        chase.AddTransition(Transition.LostPlayerB, StateID.FollowingPathB);
        chase.AddTransition(Transition.ReachPlayerB, StateID.AttackingPlayerB);

        AttackPlayerState_Boss attack = new AttackPlayerState_Boss(missaile);
        attack.AddTransition(Transition.SawPlayerB, StateID.ChasingPlayerB);
        attack.AddTransition(Transition.LostPlayerB, StateID.FollowingPathB);

        SufferPlayerState_Boss Suffer = new SufferPlayerState_Boss();
        // The only transition from suffer, SawPlayerB, leads back to the suffer state itself.
        Suffer.AddTransition(Transition.SawPlayerB, StateID.SufferdPlayerB);

        // add the states to the FSMSystem
        fsm = new FSMSystem();
        fsm.AddState(follow);
        fsm.AddState(chase);
        fsm.AddState(attack);
        fsm.AddState(Suffer);
    }

    private void removeMe()
    {
        // Sends killEnemy with SpawnerID to the Spawner object and its children, then removes the
        // boss.
        objSpawn.BroadcastMessage("killEnemy", SpawnerID);

        Destroy(gameObject);
    }



    private void setName(int sName)
    {
        SpawnerID = sName;
    }
}
