/*
 * Controls the Bet enemy. It builds a four-state FSM (patrol, chase, attack, suffer), runs the
 * current state's Reason and then its Act each physics step, and turns animation events into
 * launcher calls. CurMobLife holds current health. MobLife holds the last value FixedUpdate saw,
 * and a difference between the two triggers HitPlayerS. On death the enemy tells the object tagged
 * Spawner its SpawnerID and destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class NPCControl_Bet : MonoBehaviour {

    private GameObject player;
    public Transform[] path;
    public BetMissaileLauncher missaile;
    /// <summary>
    /// MobLife starts as full health, but after the first hit FixedUpdate overwrites it with the
    /// current value.
    /// </summary>
    public int MobLife = 100;
    public int CurMobLife;
    public GameObject HitEffect;
    // private fields
    private FSMSystem fsm;

    private GameObject objSpawn;
    private int SpawnerID;

    /// <summary>
    /// The FSM states call this through GetComponent to switch state.
    /// </summary>
    public void SetTransition(Transition t) { fsm.PerformTransition(t); }

    public void Start()
    {
        // fsm is used in FixedUpdate, so MakeFSM must run here; Unity calls Start before the first
        // FixedUpdate.
        MakeFSM();

        objSpawn = GameObject.FindWithTag("Spawner");

        player = GameObject.FindWithTag("Player");
        // Animation clips are shared assets, so added events would pile up with every spawned
        // instance. Checking attack_A for an existing NormalAttacks event adds all four events
        // only once per clip.
        if (!System.Array.Exists(this.animation["attack_A"].clip.events, e => e.functionName == "NormalAttacks")) {
        AnimationEvent evt_3 = new AnimationEvent();
        // Event times are seconds into each clip: NormalAttacks at 0.2 s of attack_A,
        // SkillAttackTwo at 0.8 s of attack_B, BigImpact at 0.9 s of suffer and Die at 0.3 s of
        // die.
        evt_3.time = 0.2f;
        evt_3.functionName = "NormalAttacks";
        this.animation["attack_A"].clip.AddEvent(evt_3);

        AnimationEvent evt_4 = new AnimationEvent();
        evt_4.time = 0.8f;
        evt_4.functionName = "SkillAttackTwo";
        this.animation["attack_B"].clip.AddEvent(evt_4);

        AnimationEvent evt_5 = new AnimationEvent();
        evt_5.time = 0.9f;
        evt_5.functionName = "BigImpact";
        this.animation["suffer"].clip.AddEvent(evt_5);

        AnimationEvent evt_6 = new AnimationEvent();
        evt_6.time = 0.3f;
        evt_6.functionName = "Die";
        this.animation["die"].clip.AddEvent(evt_6);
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
        // Damage is doubled, so SetLife(10) takes 20 off and 100 becomes 80. HitPlayerS is
        // requested here, and FixedUpdate requests it again when it sees CurMobLife differ from
        // MobLife.
        CurMobLife -= value * 2;
        Debug.Log("MobLife(SetLife) = " + CurMobLife);
        GetComponent<NPCControl_Bet>().SetTransition(Transition.HitPlayerS);
        // At zero or below, the die clip is started but removeMe destroys the object in the same
        // call.
        if (CurMobLife <= 0)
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
    /// Runs 0.9 s into the suffer clip. Dead enemies play die; living ones spawn HitEffect for 2 s
    /// and request SawPlayerS, which from the suffer state leads back to path following.
    /// </summary>
    public void BigImpact()
    {
        Debug.Log("MobLife(BigImpact_Bet) = " + MobLife);

        if (CurMobLife <= 0)
        {
            animation.Play("die");
        }
        else
        {
            GameObject BigHit = Instantiate(HitEffect, transform.position, HitEffect.transform.rotation) as GameObject;
            Destroy(BigHit, 2f);
            GetComponent<NPCControl_Bet>().SetTransition(Transition.SawPlayerS);
        }
    }

    public void FixedUpdate()
    {
        fsm.CurrentState.Reason(player, gameObject);
        fsm.CurrentState.Act(player, gameObject);

        // Any health change, including one made by SetLife, is seen here once; copying it into
        // MobLife stops the same change from firing twice.
        if (CurMobLife != MobLife)
        {
            MobLife = CurMobLife;
            GetComponent<NPCControl_Bet>().SetTransition(Transition.HitPlayerS);
        }
    }

    private void MakeFSM()
    {
        // make the states
        FollowPathState_Bet follow = new FollowPathState_Bet(path);
        follow.AddTransition(Transition.SawPlayerS, StateID.ChasingPlayerS);
        follow.AddTransition(Transition.HitPlayerS, StateID.SufferdPlayerS);

        ChasePlayerState_Bet chase = new ChasePlayerState_Bet();
        chase.AddTransition(Transition.LostPlayerS, StateID.FollowingPathS);
        chase.AddTransition(Transition.ReachPlayerS, StateID.AttackingPlayerS);

        AttackPlayerState_Bet attack = new AttackPlayerState_Bet(missaile);
        attack.AddTransition(Transition.SawPlayerS, StateID.ChasingPlayerS);
        attack.AddTransition(Transition.LostPlayerS, StateID.FollowingPathS);

        SufferPlayerState_Bet Suffer = new SufferPlayerState_Bet();
        // From suffer, SawPlayerS goes to path following, not to chase.
        Suffer.AddTransition(Transition.SawPlayerS, StateID.FollowingPathS);
        // A further hit while suffering maps back to the suffer state.
        Suffer.AddTransition(Transition.HitPlayerS, StateID.SufferdPlayerS);
        Suffer.AddTransition(Transition.ReachPlayerS, StateID.AttackingPlayerS);
        

        // add the states to the FSMSystem
        fsm = new FSMSystem();
        fsm.AddState(follow);
        fsm.AddState(chase);
        fsm.AddState(attack);
        fsm.AddState(Suffer);
    }

    private void removeMe()
    {
        // BroadcastMessage sends killEnemy with this enemy's id to the Spawner object and all of
        // its children.
        objSpawn.BroadcastMessage("killEnemy", SpawnerID);

        Destroy(gameObject);
    }



    /// <summary>
    /// This stores the id that removeMe reports back to the spawner.
    /// </summary>
    private void setName(int sName)
    {
        SpawnerID = sName;
    }
}
