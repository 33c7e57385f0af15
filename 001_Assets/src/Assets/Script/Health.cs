/*
 * Tracks health and mana for both the player (the object tagged "PlayerMain") and monsters,
 * applies incoming damage, and runs what happens on death. Awake finds the player's Health as
 * PlayerExp, and monsters use it on every hit for bonus damage and on death to credit quest
 * counters and experience and to roll drops from its drop table. For the player, OnDamage starts a
 * short red flash that OnGUI draws. On death, OnGUI pins the player in place and shows a chain of
 * popups picked by the flags bRebirth, bBrithBuyOpn and bNomoney: revive with a stored item, buy
 * that item, or return to town. Update starts the health and mana regeneration coroutines only for
 * the player in zones 0 or 4, and both wait 3 seconds after the last damage or regeneration tick.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class Health : MonoBehaviour
{
	/// <summary>
	/// Compared against literal names when a monster dies, to pick which quest kill counter to
	/// raise and which quest drop may spawn.
	/// </summary>
	public String Name;
	/// <summary>
	/// Revival and the regeneration clamps set health back to this value.
	/// </summary>
	public float maxHealth = 100;
	/// <summary>
	/// Lowered by OnDamage and clamped to 0 at death, which also sets dead.
	/// </summary>
	public float health = 100;
	public float maxMana = 100;
	public float Mana = 100;
	/// <summary>
	/// Health gained per regeneration tick; mana gains a tenth of it. At 0, neither coroutine does
	/// anything and OnDamage does not re-enable the component.
	/// </summary>
	public float regenerateSpeed = 0;
	/// <summary>
	/// While true, OnDamage returns before any damage, effect, signal or hit count.
	/// </summary>
	public bool invincible;
	/// <summary>
	/// Set when health reaches 0. It blocks further damage and regeneration, and for the player it
	/// drives the death popups in OnGUI. The revive and town buttons clear it.
	/// </summary>
	public bool dead;
//player dead = position init-----
	public Vector3 DeadPlayerTransPos;
	/// <summary>
	/// Rotation captured alongside DeadPlayerTransPos and reapplied every frame while dead.
	/// </summary>
	public Quaternion DeadPlayerTransRot;
	/// <summary>
	/// Makes the death pose be captured only once per death. Every path that clears dead resets it,
	/// so the next death captures a fresh pose.
	/// </summary>
	bool bPlayerDeadStopPos = false;
	//damage effect
	public GameObject damagePrefab;
	/// <summary>
	/// Awake defaults this to this object's transform. It parents the persistent damage effect and
	/// is where OnDamage spawns a new damage effect on each hit.
	/// </summary>
	public Transform damageEffectTransform;
	public float damageEffectMultiplier = 1;
	/// <summary>
	/// When false, OnDamage moves the persistent effect to the edge of the collider facing the hit
	/// instead of leaving it at the parent's origin.
	/// </summary>
	public bool damageEffectCentered = true;
	
	//scorch mark
	public GameObject scorchMarkPrefab;
	/// <summary>
	/// A single instance created hidden in Awake and shown under the body when the monster dies.
	/// </summary>
	GameObject scorchMark;
	
	//signals
	public SignalSender damageSignals;
	public SignalSender dieSignals;

	//temp
	float lastDamageTime;
	/// <summary>
	/// Particle emitter of the effect child that Awake creates. OnDamage turns it to face the
	/// incoming direction.
	/// </summary>
	ParticleEmitter damageEffect;
	/// <summary>
	/// Vertical extent of the collider bounds, used to lift the effect from the object's pivot.
	/// </summary>
	float damageEffectCenterYOffset;
	/// <summary>
	/// Half the length of the collider's horizontal extents. For example, x extent 1 and z extent 1
	/// give sqrt(2)*0.5, about 0.71.
	/// </summary>
	float colliderRadiusHeuristic = 1;
	public Animation Anm;
	
	/// <summary>
	/// Rises on each hit that gets past OnDamage's guards and is reset to 0 when a monster dies.
	/// </summary>
	public int HitCount;
	float HitDamageTime;
	bool ReLife = false;
	public Texture BgDamageEff;
	public GUIStyle  ReLifeBtn;
	public GUIStyle  ReLifeEnBtn;
	public GUIStyle  TownGoBtn;
	public GUIStyle  TownGoEnBtn;
	/// <summary>
	/// Drop-table index rolled when a monster dies. It is stored as a float and cast to int
	/// wherever it indexes DropItemList.
	/// </summary>
	public float RandomValue;
	public GameObject DropItemPrefab;
	public GameObject DropItemHpPrefab;
	public GameObject DropItemMoneyPrefab;
	public int CrystalDropRate;
	/// <summary>
	/// Percent threshold for the full drop roll. The roll passes when the 0–99 result is below
	/// DropItemRate+10, so the default 20 gives 30 chances in 100.
	/// </summary>
	public int DropItemRate = 20;
	float frequency = 2;
	/// <summary>
	/// Largest random pitch and yaw, in degrees, added to the rotation of spawned drop items.
	/// </summary>
	float coneAngle = 1.5f;
	public GameObject MeshObj;
	public GameObject PlayerMeshObj;
	public GameObject PlayerHeadMeshObj;
	public float TexPosX;
	public float TexPosY;
	Color OrgMatColor;
	Color colorStart = Color.white;
	public Color colorEnd = Color.black;
	float duration = 1.0f;
	public int MyLevel = 1;
	/// <summary>
	/// Grows on the player's component each time a monster dies.
	/// </summary>
	public float MyExp;
	public InventoryWin invens;
	/// <summary>
	/// The Health on the object tagged "PlayerMain". On the player itself this is the same
	/// component.
	/// </summary>
	public Health PlayerExp;
	public AudioClip PcDamageSnd;
	public AudioClip MobDamageSnd;
	public int CurPosition;
	public String CharicterName = String.Empty;
	/// <summary>
	/// Kept on the player's component and raised by one for each monster death.
	/// </summary>
	public int DengeonMobKillCount;
	public float ExpAddDengeon;
	/// <summary>
	/// Raised by one each time the player revives by using an item.
	/// </summary>
	public int DengeonPlayerRebirth;
	/// <summary>
	/// Together with fChkDamageBgTime, it shows the damage overlay for 0.2 seconds after a player
	/// hit. OnGUI clears it once that time has passed.
	/// </summary>
	public bool bDamageFlag = false;
	public float fChkDamageBgTime = 0;
	/// <summary>
	/// Quest progress, use-item slots, money and the current zone. Monsters reach it through
	/// PlayerExp.
	/// </summary>
	public playerInventoryList QuestPlayerData;
	/// <summary>
	/// Stage and dungeon selection plus the lookup tables. SelectDengeon is used as SelectDengeon-1
	/// for indexing, so it counts from 1.
	/// </summary>
	public infomation_pc infomation;
	/// <summary>
	/// Object tagged "Player", found in Awake. The town buttons move it and the death handling pins
	/// it.
	/// </summary>
	public GameObject PlayerTrans;
	/// <summary>
	/// When assigned, its CurKillMobCount goes up by one when this monster dies.
	/// </summary>
	public EnemyArea_TimeAttack CoinDengeon;
	public Vector3 InitPos;
	/// <summary>
	/// While true, the death screen shows the revive/town popup. It becomes false when a revive
	/// finds no life item, which switches to the buy/town popup.
	/// </summary>
	public bool bRebirth = true;
	public Texture BgPopup;
	public GUIStyle  BtnGoShop;
	public GUIStyle  BtnGoShopEn;
	public bool bShopOpn = false;
	public GUISkin FontSkin;
	/// <summary>
	/// Set to true by every town button on the death screen.
	/// </summary>
	public bool bGotoTown = false;
	public GameObject LoadDestroyMap;
	public bool bStageClear;
	/// <summary>
	/// While true, the purchase confirmation popup is shown and the first death popup is hidden.
	/// </summary>
	public bool bBrithBuyOpn = false;
	public GUIStyle BtnBuyRBrith;
	public GUIStyle BtnBuyEnRBrith;
	/// <summary>
	/// Set when GameMoney is below the price of UseIteminfo[8]. It replaces the other popups with a
	/// not-enough-money notice whose only button goes to town.
	/// </summary>
	public bool bNomoney = false;
	public GameObject LoadMapFind;
	/// <summary>
	/// Together with InvincibilityTime, it ignores damage to the player until 3 seconds after a
	/// revive. The first hit after that clears it.
	/// </summary>
	public bool bRebirthInvincibility = false;
	public float InvincibilityTime = 0;
	public bool NoAttack = false;
	/// <summary>
	/// While true, OnDamage returns at once; this is checked before invincible.
	/// </summary>
	public bool NoAttackFlag = false;
	
	/// <summary>
	/// Only the PlayerMain object stays enabled. Monster components are disabled, so their Update
	/// and OnGUI do not run until OnDamage re-enables them when regenerateSpeed is above zero.
	/// </summary>
	public virtual void  Awake (){
		bGotoTown = false;
		PlayerTrans = GameObject.FindWithTag("Player");
		if(this.tag =="PlayerMain")this.enabled = true;
		else this.enabled = false;
		bShopOpn = false;
		bBrithBuyOpn = false;
		CurPosition = 0;
		DengeonMobKillCount = 0;
		InitPos = this.transform.position;
		// Every Health needs a "PlayerMain" object in the scene when it wakes. Otherwise pc is
		// null and GetComponent throws.
		GameObject pc = GameObject.FindGameObjectWithTag("PlayerMain");
        PlayerExp = pc.GetComponent("Health") as Health; 
		if (damagePrefab){
			if (damageEffectTransform == null)
				damageEffectTransform = transform;
			// One long-lived copy of the damage prefab, parented at zero offset, serves as the
			// turnable emitter. OnDamage still spawns more copies of the same prefab for each hit.
			GameObject effect = (GameObject)Spawner.Spawn(damagePrefab, Vector3.zero, Quaternion.identity);
			effect.transform.parent = damageEffectTransform;
			effect.transform.localPosition = Vector3.zero;
			damageEffect = effect.particleEmitter;
			// The collider's horizontal half-sizes feed the radius heuristic, and the vertical
			// half-size becomes the height offset for off-center effects.
			Vector2 v2 = new Vector2(collider.bounds.extents.x, collider.bounds.extents.z);
			colliderRadiusHeuristic = v2.magnitude * 0.5f;
			damageEffectCenterYOffset = collider.bounds.extents.y;
		}	
		
		if (scorchMarkPrefab){
			// Instantiated rather than spawned, and hidden until the monster dies.
			scorchMark = (GameObject)Instantiate(scorchMarkPrefab, Vector3.zero, Quaternion.identity);
			scorchMark.active = false;
		}
		
	
	}
	
	/// <summary>
	/// Guards run in this order: NoAttackFlag, invincible, dead, then non-positive amounts. Any of
	/// them skips every later step, including signals and the hit count.
	/// </summary>
	virtual public void  OnDamage ( float amount ,   Vector3   fromDirection   ){
		var bCheck = true;
		if(NoAttackFlag == bCheck) return;
		if (invincible)
			return;	
		if (dead)
			return;	
		if (amount <= 0)
			return;
		// A monster loses the hit amount plus the Force entry for the player's current level. For
		// example, amount 10 with Force 5 takes 15 health.
		if(this.tag !="PlayerMain")
		{
			health -= amount;	
			health -= PlayerExp.infomation.PcLvinfoList[PlayerExp.infomation.Level].Force;
			Debug.Log("Force:"+PlayerExp.infomation.PcLvinfoList[PlayerExp.infomation.Level].Force);
		}else{
			// During the 3 seconds after a revive, the player takes no health loss. The hit still
			// plays its effect and sound, sends damage signals and counts toward HitCount.
			if(bRebirthInvincibility == bCheck  && !(Time.time >= InvincibilityTime))
			{
				
			}else{
				bRebirthInvincibility = false;
				health -= amount;		
			}
		}
		if (damagePrefab)
			Spawner.Spawn(damagePrefab, damageEffectTransform.position, damageEffectTransform.rotation);
		damageSignals.SendSignals( this );
		// Restarting this timer delays both regeneration coroutines by 3 seconds after any
		// accepted hit.
		lastDamageTime = Time.time;
		HitCount += 1;
		if(this.tag !="PlayerMain")
		{
			// Monster hit feedback: the body's shader is switched to "FX/Flare", a hit sound plays
			// at volume 0.2, and the "bigimact" clip plays.
			MeshObj.renderer.material.shader = Shader.Find("FX/Flare") ;
			if((bool)this.audio && (bool)MobDamageSnd)
			{
				this.audio.clip = MobDamageSnd;
				this.audio.volume = 0.2f;
				this.audio.Play();
			}
			Anm.animation.Play("bigimact");

		}else
		{
			// Player hit sound plays at half the monster volume.
			if((bool)this.audio && (bool)PcDamageSnd)
			{
				this.audio.clip = PcDamageSnd;
				this.audio.volume = 0.1f;
				this.audio.Play();
			}
			// After the base amount, the player takes stage-dependent extra damage. SelectStage 1
			// to 8 selects one of eight tables, and SelectDengeon-1 selects the row. For example,
			// stage 2 and dungeon 3 also subtract TwoDengeonLvRateList[2].AddMobAAttackDamage.
			if(bRebirthInvincibility == bCheck  && !(Time.time >= InvincibilityTime))
			{
				
			}else{
				bRebirthInvincibility = false;
				if(infomation != null)
				{
					if(infomation.SelectStage == 1) health -= infomation.OneDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					if(infomation.SelectStage == 2) health -= infomation.TwoDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					if(infomation.SelectStage == 3) health -= infomation.ThreeDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					if(infomation.SelectStage == 4) health -= infomation.FourDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					
					if(infomation.SelectStage == 5) health -= infomation.SoOneDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					if(infomation.SelectStage == 6) health -= infomation.SoTwoDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					if(infomation.SelectStage == 7) health -= infomation.SoThreeDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
					if(infomation.SelectStage == 8) health -= infomation.SoFourDengeonLvRateList[infomation.SelectDengeon-1].AddMobAAttackDamage;
				}
			}
			// Starts the 0.2-second overlay that OnGUI draws and then clears.
			bDamageFlag = true;
			fChkDamageBgTime = Time.time + 0.2f;
			// Each of the head and body meshes, when assigned, gets the flare shader as hit
			// feedback.
			if(PlayerHeadMeshObj != null  ) PlayerHeadMeshObj.renderer.material.shader = Shader.Find("FX/Flare") ; 
			if(PlayerMeshObj != null  ) PlayerMeshObj.renderer.material.shader = Shader.Find("FX/Flare") ; 
		}
		if(regenerateSpeed > 0)
			this.enabled = true;
				
		if(damageEffect){
			// Points the persistent emitter along the hit direction.
			damageEffect.transform.rotation = Quaternion.LookRotation(fromDirection, Vector3.up);
			
			if(!damageEffectCentered)
			{
				// With y dropped, the direction is scaled by the radius heuristic and lifted by
				// the half height. For example, fromDirection (1,0.5,0), radius 0.71 and offset 1
				// place the effect at position + (0.71,1,0).
				Vector3  pos = fromDirection;
				pos.y = 0;
				damageEffect.transform.position = transform.position + Vector3.up * damageEffectCenterYOffset + pos * colliderRadiusHeuristic;
			}
		}
		// Health is clamped at zero. Only monsters are handled here; player death is handled by
		// OnGUI reading dead.
		if(health <= 0){
			health = 0;
			dead = true;
			if(this.tag !="PlayerMain")
			{
				HitCount = 0;
				// Die signals go out before the component is disabled and the death animation
				// replaces every playing clip.
				dieSignals.SendSignals( this );
				this.enabled = false;
				Anm.animation.Play("die",PlayMode.StopAll);
				
				//CoinDengeon_Kill_Mob_Count--
				if(CoinDengeon != null ) CoinDengeon.CurKillMobCount++;
				
				// Quest Update
				if(PlayerExp.infomation != null)
				{
					// Seven quest counters follow the same pattern. A counter rises only if its
					// quest flag is on, Name matches the literal, and the quest's stage and
					// dungeon equal the current selection.
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestHelMobKillCount == bCheck  && 
						Name == "Helium"    && 
						PlayerExp.QuestPlayerData.Questinfo.QuestHelMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestHelMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					{
						PlayerExp.QuestPlayerData.Questinfo.QuestHelMobKillCount += 1;
						Debug.Log("Name  - die"+Name);
					}
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestOreMobKillCount == bCheck  && 
						Name == "Ore" && 
						PlayerExp.QuestPlayerData.Questinfo.QuestOreMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestOreMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					   {
							PlayerExp.QuestPlayerData.Questinfo.QuestOreMobKillCount += 1;
					}
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestBossHelMobKillCount == bCheck  && 
						Name == "Helium_Boss" && 
						PlayerExp.QuestPlayerData.Questinfo.QuestHelBossMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestHelBossMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					   {
							PlayerExp.QuestPlayerData.Questinfo.QuestBossHelMobKillCount += 1;
							Debug.Log("QuestBossHelMobKillCount"+PlayerExp.QuestPlayerData.Questinfo.QuestBossHelMobKillCount);
					}
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestBetMobKillCount == bCheck  && 
						Name == "Bet" && 
						PlayerExp.QuestPlayerData.Questinfo.QuestBetMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestBetMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					{
						PlayerExp.QuestPlayerData.Questinfo.QuestBetMobKillCount += 1;
					}
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestbotdariMobKillCount == bCheck  && 
						Name == "botdari" && 
						PlayerExp.QuestPlayerData.Questinfo.QuestBotdariMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestBotdariMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					{
						PlayerExp.QuestPlayerData.Questinfo.QuestbotdariMobKillCount  += 1;
					}
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestKelterMobKillCount == bCheck  && 
						Name == "Kelter" && 
						PlayerExp.QuestPlayerData.Questinfo.QuestKelterMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestKelterMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					{
						PlayerExp.QuestPlayerData.Questinfo.QuestKelterMobKillCount += 1;
					}
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestmoiMobKillCount == bCheck  && 
						Name == "moi" && 
						PlayerExp.QuestPlayerData.Questinfo.QuestMoiMobKillStage == PlayerExp.infomation.SelectStage&& 
						PlayerExp.QuestPlayerData.Questinfo.QuestMoiMobKillDengeon == PlayerExp.infomation.SelectDengeon )
					{
						PlayerExp.QuestPlayerData.Questinfo.QuestmoiMobKillCount += 1;
					}
				}
				
				// PC either monster die
				// Exp = Monster exp + (MonsterMaxHP*0.05) + 1
				if(PlayerExp != null)
				{
					// Experience formula: 5% of this monster's maxHealth plus 1. For example,
					// maxHealth 100 gives the player 6 experience.
					PlayerExp.MyExp = PlayerExp.MyExp + ((maxHealth*0.05f)+1);
					PlayerExp.DengeonMobKillCount += 1;
					PlayerExp.ExpAddDengeon += 1;
				}
				// Monster Drop items..
				int NewRandomValue = UnityEngine.Random.Range(0,100);
				Debug.Log("Die_Drop-DropItemRate"+NewRandomValue+"DropItemRate :"+DropItemRate);
				int KindRandomValue =0;
				if(NewRandomValue < DropItemRate+10)
				{
					if(PlayerExp.infomation != null)
					{
						KindRandomValue = 0;
						// The integer Random.Range excludes its maximum, so the index runs from 0
						// to the table length minus 1.
						KindRandomValue = PlayerExp.infomation.DropItemList.GetLength(0);	
						RandomValue = UnityEngine.Random.Range(0,KindRandomValue);
					Debug.Log("Die_Drop-RandomValue"+RandomValue);	
					
					}else{
						RandomValue = UnityEngine.Random.value;
					}
					// HP drops spawn with the prefab's own rotation, not a random tilt, and store
					// the table index as ItemID.
					if(PlayerExp.infomation.DropItemList[(int)RandomValue].Type == 1)// Type Hp
					{
						GameObject go = (GameObject)Spawner.Spawn(DropItemHpPrefab , transform.position, DropItemHpPrefab.transform.rotation); 
						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = (int)RandomValue;
						// Every spawned drop is written at CreateItemSize, and then that count
						// rises. Each death adds one entry per drop spawned, up to the array's
						// length.
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;
					}
					//Quest item type : typee = 4
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestItemCollection == bCheck  &&
						PlayerExp.infomation.DropItemList[(int)RandomValue].Type == 4)
					{
					if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 1)
					{
						Debug.Log("QuestItem :"+RandomValue);	
						if(Name == "Helium")
						{
							// A random tilt of up to coneAngle degrees on pitch and yaw, combined
							// with the monster's own rotation.
							Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
							GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 
												
							PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
							PlayerExp.infomation.CreateItemSize++;

							DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
							// Quest drops carry ItemID 5 and the quest's collection ID.
							di.ItemID = 5;
							di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
						}
					}
					if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 2 && 
						PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
						Name == "Ore")
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 
												
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;

						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = 5;
						di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
						
					}
					if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 3 && 
						PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
						Name == "Bet")
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 
												
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;

						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = 5;
						di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
					}
					
					if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 4 && 
						PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
						Name == "botdari")
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 											
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;

						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = 5;
						di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
					}
					if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 5 && 
						PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
						Name == "Kelter")
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;

						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						// This branch stores the rolled table index as ItemID instead of 5.
						di.ItemID = (int)RandomValue;
						di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
					}
					}
					//Gold item.. type : type = 2
					NewRandomValue = UnityEngine.Random.Range(0,100);
					if(NewRandomValue < 15 && PlayerExp.infomation.DropItemList[(int)RandomValue].Type == 2)
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;
					
						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = (int)RandomValue;
						
					}
					//Money Item...
					if(PlayerExp.infomation.DropItemList[(int)RandomValue].Type == 3 && DropItemMoneyPrefab != null )
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemMoneyPrefab , transform.position, transform.rotation * from); 
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;
						
						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = (int)RandomValue;
						di.CurSelectStage = infomation.SelectStage;
						di.CurStageLv = infomation.SelectDengeon;
					}
				
				}else{
					//drop item sector
					if(PlayerExp.infomation != null)
					{
						KindRandomValue = 0;
						KindRandomValue = PlayerExp.infomation.DropItemList.GetLength(0);	
						RandomValue = UnityEngine.Random.Range(0,KindRandomValue);
					Debug.Log("Die_Drop-RandomValue"+RandomValue);	
					
					}else{
					RandomValue = UnityEngine.Random.value;
					if(RandomValue > 20) RandomValue = 2;
					}
					
					//Quest item type : typee = 4
					if(PlayerExp.QuestPlayerData.Questinfo.bQuestItemCollection == bCheck  && 
						PlayerExp.infomation.DropItemList[(int)RandomValue].Type == 4)
					{
						if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 1)
						{
							Debug.Log("QuestItem :"+RandomValue);	
							if(Name == "Helium")
							{
								Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
								GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 					
								PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
								PlayerExp.infomation.CreateItemSize++;
								DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
								di.ItemID = 5;
								di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
							}
						}
						if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 2 && 
							PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
							Name == "Ore")
						{
							Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
							GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 
													
							PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
							PlayerExp.infomation.CreateItemSize++;

							DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
							di.ItemID = 5;
							di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
						}
						if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 3 && 
							PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
							Name == "Bet")
						{
							Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
							GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 					
							PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
							PlayerExp.infomation.CreateItemSize++;

							DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
							di.ItemID = 5;
							di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
						}
						if(PlayerExp.QuestPlayerData.Questinfo.QuestDropMob == 4 && 
							PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID == PlayerExp.infomation.DropItemList[(int)RandomValue].Iconid  && 
							Name == "botdari")
						{
							Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
							GameObject go = (GameObject)Spawner.Spawn(DropItemPrefab , transform.position, transform.rotation * from); 											
							PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
							PlayerExp.infomation.CreateItemSize++;

							DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
							di.ItemID = 5;
							di.QuestItemID = PlayerExp.QuestPlayerData.Questinfo.QuestItemCollectionID;
						}
					}
					//Money Item...
					if(PlayerExp.infomation.DropItemList[(int)RandomValue].Type == 3 && DropItemMoneyPrefab != null )
					{
						Quaternion from = Quaternion.Euler(UnityEngine.Random.Range(-coneAngle, coneAngle), UnityEngine.Random.Range(-coneAngle, coneAngle), 0);
						GameObject go = (GameObject)Spawner.Spawn(DropItemMoneyPrefab , transform.position, transform.rotation * from); 
						PlayerExp.infomation.CreateDropList[ PlayerExp.infomation.CreateItemSize] = go;
						PlayerExp.infomation.CreateItemSize++;
						
						DropItem di = (DropItem)go.GetComponent(typeof(DropItem)); 
						di.ItemID = (int)RandomValue;
						di.CurSelectStage = PlayerExp.infomation.SelectStage;
						di.CurStageLv = PlayerExp.infomation.SelectDengeon;
					}
				}

				// The closest bounds point to a spot 100 units below is the bottom of the
				// collider. The mark sits 0.1 above it and gets a random yaw between 0 and 90
				// degrees.
				if(scorchMark){
					scorchMark.active = true;
					Vector3 p = collider.ClosestPointOnBounds(transform.position - Vector3.up * 100);
					scorchMark.transform.position = p + Vector3.up * 0.1f;
					float a = UnityEngine.Random.Range(0.0f, 90.0f);
					Vector3 ss = scorchMark.transform.eulerAngles;
					ss.y = a;
					scorchMark.transform.eulerAngles = ss;
				}
			}
		}
	}

	/// <summary>
	/// Draws nothing while the inventory is open (ChkInvenBtn). The damage overlay and death
	/// screens appear only on the PlayerMain component.
	/// </summary>
	virtual public void  OnGUI (){
		var bCheck = true;
		if(!invens.ChkInvenBtn )
		{
		if(bDamageFlag == bCheck && this.tag =="PlayerMain" )
		{
			// The overlay covers a fixed 800x480 rectangle, not the actual screen size.
			GUI.DrawTexture(new Rect(0,0,800,480),BgDamageEff); 
			if(fChkDamageBgTime < Time.time){
				 bDamageFlag = false;
			}
		}
		// Sets the skin after the overlay, so it applies to the death popups.
		GUI.skin = FontSkin;
		
		//---------------playet dead proccess---------------
		if(dead == bCheck && this.tag =="PlayerMain" )
		{
			if(!bPlayerDeadStopPos)
			{
				DeadPlayerTransPos = PlayerTrans.transform.position;
				DeadPlayerTransRot = PlayerTrans.transform.rotation;
				bPlayerDeadStopPos = true;
			}
			// The stored pose is reapplied every GUI frame, which overrides any movement while
			// dead.
			PlayerTrans.transform.position = DeadPlayerTransPos ;
			PlayerTrans.transform.rotation = DeadPlayerTransRot ;
			GUI.DrawTexture(new Rect(0,0,800,480),BgDamageEff);
			// Restarted every frame with StopAll, so no other clip can take over while dead.
			if(Anm != null) Anm.animation.Play("die",PlayMode.StopAll);
			if(!bBrithBuyOpn)
			{
			if(bRebirth == bCheck )
			{
				GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),BgPopup);
				GUI.Label(new Rect((Screen.width/2)-97.86f,(Screen.height/2)-71.91f,290,70), invens.TalkList[14]); // ChatText
				int i =0;
				bool bLife = false;
				int Maxsize = 0;
				// Languages 0 uses ReLifeBtn; any other value uses ReLifeEnBtn. Both branches run
				// the same revive logic.
				if(invens.Languages ==0)
				{
					if(GUI.Button(new Rect((Screen.width/2)-106.76f,(Screen.height/2)-5.03f,128,64), string.Empty,ReLifeBtn))
					{
						bRebirth = bCheck ;
						// Slot values hold an item number plus one, with 0 meaning empty. The loop
						// takes the first slot whose item type is 5. For example, a slot value of
						// 9 reads UseIteminfo[8].
						Maxsize = QuestPlayerData.UseItemSlotIndex.GetLength(0);
						for(int inum = 0;inum < Maxsize; inum++)
						{
							if(QuestPlayerData.UseItemSlotIndex[inum] != 0)
							{
								int TypeNum = QuestPlayerData.UseIteminfo[QuestPlayerData.UseItemSlotIndex[inum]-1].Type;
								if(TypeNum == 5)
								{
									i = inum;
									bLife = bCheck ;
									break;
								}
							}
						}
						if(bLife == bCheck )
						{
							// A stack larger than one loses one item; a single item empties the
							// slot.
							if(QuestPlayerData.UseItemSlotSize[i] >  1)
								QuestPlayerData.UseItemSlotSize[i] -= 1;
							else{
								QuestPlayerData.UseItemSlotIndex[i] = 0;
								QuestPlayerData.UseItemSlotSize[i] = 0;
							}
								// Revival: full health and mana, one more revival counted, and
								// damage ignored for the next 3 seconds.
								dead = false;
								bPlayerDeadStopPos = false;
								NoAttack = false;
								health = maxHealth;
								Mana = maxMana;
								DengeonPlayerRebirth += 1;
								bRebirthInvincibility = bCheck ;
								InvincibilityTime = Time.time + 3;
								if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						}else bRebirth = false;
					}
				}else{
					if(GUI.Button(new Rect((Screen.width/2)-106.76f,(Screen.height/2)-5.03f,128,64), string.Empty,ReLifeEnBtn))
					{
						bRebirth = bCheck ;
						Maxsize = QuestPlayerData.UseItemSlotIndex.GetLength(0);
						for(int inum = 0;inum < Maxsize; inum++)
						{
							if(QuestPlayerData.UseItemSlotIndex[inum] != 0)
							{
								int TypeNum = QuestPlayerData.UseIteminfo[QuestPlayerData.UseItemSlotIndex[inum]-1].Type;
								if(TypeNum == 5)
								{
									i = inum;
									bLife = bCheck ;
									break;
								}
							}
						}
						if(bLife == bCheck )
						{
							if(QuestPlayerData.UseItemSlotSize[i] >  1)
								QuestPlayerData.UseItemSlotSize[i] -= 1;
							else{
								QuestPlayerData.UseItemSlotIndex[i] = 0;
								QuestPlayerData.UseItemSlotSize[i] = 0;
							}
								dead = false;
								bPlayerDeadStopPos = false;
								NoAttack = false;
								health = maxHealth;
								Mana = maxMana;
								DengeonPlayerRebirth += 1;
								bRebirthInvincibility = bCheck ;
								InvincibilityTime = Time.time + 3;
								if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						}else bRebirth = false;
					}
				}
				if(invens.Languages ==0)
				{
					// Town return by zone. From zone 1, go to zone 0 at one fixed spot. From 0 or
					// 2, go to the Morina spot if a "Town_Morina" object exists, otherwise to zone
					// 4 at the Moel spot. Then the "Morina_Dengeon_Data" object is destroyed.
					if(GUI.Button(new Rect((Screen.width/2)+34.15f,(Screen.height/2)-5,128,64), string.Empty,TownGoBtn))
					{
						dead = false;
						bPlayerDeadStopPos = false;
						NoAttack = false;
						CurPosition = 0;
						if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						bGotoTown = bCheck ;
						// This brace-less if covers the whole zone block. If PlayerTrans is null,
						// the death flags are cleared but the player is not moved and no map data
						// is destroyed.
						if(PlayerTrans != null)
						if(QuestPlayerData.CurPlayerZonePos == 1 || 
						   QuestPlayerData.CurPlayerZonePos == 2 || 
						   QuestPlayerData.CurPlayerZonePos == 0)
						{
			 				if(QuestPlayerData.CurPlayerZonePos == 1)
							{
							    QuestPlayerData.CurPlayerZonePos = 0;
								PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f);
							}else {
								//Load Resource ... Morina or Moel Town..
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Morina");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}else{
							// Outside zones 0–2: zone 5 moves to zone 4 at its own spot. Otherwise
							// go to Moel if "Town_Moel" exists, else to zone 0 at the Morina spot,
							// and the Moel dungeon data is destroyed.
							if(QuestPlayerData.CurPlayerZonePos == 5 )
							{
							    QuestPlayerData.CurPlayerZonePos = 4;
								PlayerTrans.transform.position = new Vector3(157.68f,0.5f,2.5f);
							}else {
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Moel");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}
					}
				}else{
					// Same town-return routine as the Languages 0 branch, drawn with the
					// TownGoEnBtn style.
					if(GUI.Button(new Rect((Screen.width/2)+34.15f,(Screen.height/2)-5,128,64), string.Empty,TownGoEnBtn))
					{
						dead = false;
						bPlayerDeadStopPos = false;
						NoAttack = false;
						CurPosition = 0;
						if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						bGotoTown = bCheck ;
						if(PlayerTrans != null)
						if(QuestPlayerData.CurPlayerZonePos == 1 || 
						   QuestPlayerData.CurPlayerZonePos == 2 || 
						   QuestPlayerData.CurPlayerZonePos == 0)
						{
			 				if(QuestPlayerData.CurPlayerZonePos == 1 )
							{
							    QuestPlayerData.CurPlayerZonePos = 0;
								PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f);
							}else {
								//Load Resource ... Morina or Moel Town..
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Morina");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}else{
							if(QuestPlayerData.CurPlayerZonePos == 5 )
							{
							    QuestPlayerData.CurPlayerZonePos = 4;
								PlayerTrans.transform.position = new Vector3(157.68f,0.5f,2.5f);
							}else {
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Moel");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}
					}
				}
			}
			// Buy/town popup, shown after a revive attempt found no life item.
			if(!bRebirth && !bNomoney)
			{
				GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),BgPopup);
				GUI.Label(new Rect((Screen.width/2)-97.86f,(Screen.height/2)-88.35f,290,40), invens.TalkList[13]); // ChatText
				GUI.Label(new Rect((Screen.width/2)-97.86f,(Screen.height/2)-61.61f,290,40), invens.TalkList[25]); // ChatText
				
				if(invens.Languages ==0)
				{
					if(GUI.Button(new Rect((Screen.width/2)+34.15f,(Screen.height/2)-5.03f,128,64), string.Empty,TownGoBtn))
					{
						dead = false;
						bPlayerDeadStopPos = false;
						NoAttack = false;
						CurPosition = 0;
						// Setting bRebirth back to true means the next death starts at the
						// revive/town popup again.
						bRebirth = bCheck ;
						if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						bGotoTown = bCheck ;
						if(PlayerTrans != null)
						if(QuestPlayerData.CurPlayerZonePos == 1 || 
						   QuestPlayerData.CurPlayerZonePos == 2 || 
						   QuestPlayerData.CurPlayerZonePos == 0)
						{
			 				if(QuestPlayerData.CurPlayerZonePos == 1 )
							{
							    QuestPlayerData.CurPlayerZonePos = 0;
								PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f);
							}else {
								//Load Resource ... Morina or Moel Town..
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Morina");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}else{
							if(QuestPlayerData.CurPlayerZonePos == 5 )
							{
							    QuestPlayerData.CurPlayerZonePos = 4;
								PlayerTrans.transform.position = new Vector3(157.68f,0.5f,2.5f);
							}else {
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Moel");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}
				
					}
					// The revive item's price is UseIteminfo[8].money. Too little money switches
					// to the notice. Otherwise the confirmation opens and bRebirth is restored.
					if(GUI.Button(new Rect((Screen.width/2)-106.76f,(Screen.height/2)-5,128,64), string.Empty,BtnBuyRBrith))
					{
						if(QuestPlayerData.GameMoney < QuestPlayerData.UseIteminfo[8].money)bNomoney = bCheck ;
						else{
						bRebirth = bCheck ;
						bBrithBuyOpn = bCheck ;
						bNomoney = false;
						}
					}
				}else{
				
					if(GUI.Button(new Rect((Screen.width/2)+34.15f,(Screen.height/2)-5.03f,128,64), string.Empty,TownGoEnBtn))
					{
						dead = false;
						bPlayerDeadStopPos = false;
						NoAttack = false;
						CurPosition = 0;
						bRebirth = bCheck ;
						if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						bGotoTown = bCheck ;
						if(PlayerTrans != null)
						if(QuestPlayerData.CurPlayerZonePos == 1 || 
						   QuestPlayerData.CurPlayerZonePos == 2 || 
						   QuestPlayerData.CurPlayerZonePos == 0)
						{
			 				if(QuestPlayerData.CurPlayerZonePos == 1 )
							{
							    QuestPlayerData.CurPlayerZonePos = 0;
								PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f);
							}else {
								//Load Resource ... Morina or Moel Town..
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Morina");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}else{
							if(QuestPlayerData.CurPlayerZonePos == 5 )
							{
							    QuestPlayerData.CurPlayerZonePos = 4;
								PlayerTrans.transform.position = new Vector3(157.68f,0.5f,2.5f);
							}else {
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Moel");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}
					}
					// Same purchase check, drawn with BtnGoShopEn in this language branch.
					if(GUI.Button(new Rect((Screen.width/2)-106.76f,(Screen.height/2)-5,128,64), string.Empty,BtnGoShopEn))
					{
						if(QuestPlayerData.GameMoney < QuestPlayerData.UseIteminfo[8].money)bNomoney = bCheck ;
						else{
							bNomoney = false;
							bRebirth = bCheck ;
							bBrithBuyOpn = bCheck ;
							bNomoney = false;
						}
					}	
				}
			}
			}
			// Purchase confirmation showing the item icon and its yellow price.
			if(bBrithBuyOpn  == bCheck && !bNomoney)
			{
				GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),BgPopup);
				GUI.Label(new Rect((Screen.width/2)-5,(Screen.height/2)-88,290,40), invens.TalkList[24]); // ChatText
				
				GUI.DrawTexture(new Rect((Screen.width/2)-34.55f,(Screen.height/2)-64.16f,32,32),invens.PopupSelectItemMoney);
				GUI.DrawTexture(new Rect((Screen.width/2)-53.78f,(Screen.height/2)-65.12f,256,32),invens.PopupItemMoneyBar);
				GUI.DrawTexture(new Rect((Screen.width/2)-124.7f,(Screen.height/2)-94.78f,64,64),invens.ItemInvenUseItemIconSlot[9]);
				GUI.color = Color.yellow;
				GUI.Label(new Rect((Screen.width/2)+58.89f,(Screen.height/2)-58.88f,150,30),string.Empty+QuestPlayerData.UseIteminfo[8].money); // Item buy cost
				
				GUI.color = Color.white;
				if(GUI.Button(new Rect((Screen.width/2)-109,(Screen.height/2)-4.5f,128,64), string.Empty,invens.BtnYes))
				{
					bBrithBuyOpn = false;
					// Money is checked again on confirm, since GameMoney could change while the
					// popup is open.
					if(QuestPlayerData.GameMoney < QuestPlayerData.UseIteminfo[8].money)bNomoney = bCheck ;
					else bNomoney = false;

					if(!bNomoney)
					{
					// Buy Item is dead end
						int Max = QuestPlayerData.UseItemSlotIndex.GetLength(0);
						// The item (slot value 9, meaning UseIteminfo[8]) goes into the first
						// empty slot with a stack of 1, and then the price is paid. With no empty
						// slot, nothing is added or charged.
						for(int inum = 0;inum < Max; inum++)
						{
							if(QuestPlayerData.UseItemSlotIndex[inum] == 0)
							{
								QuestPlayerData.UseItemSlotIndex[inum] =9; 
								QuestPlayerData.UseItemSlotSize[inum] = 1;
								QuestPlayerData.GameMoney -= QuestPlayerData.UseIteminfo[8].money; //item buy  money -        
								break;
							}
						}
					}
				}
				// Closing the confirmation returns to the revive/town popup, because bRebirth was
				// set when it opened.
				if(GUI.Button(new Rect((Screen.width/2)+21.3f,(Screen.height/2)-4.5f,128,64), string.Empty,invens.BtnNo))
				{
					bBrithBuyOpn = false;
				}
			}
			
			// Not-enough-money notice. Its single button clears every death flag and runs the same
			// town-return routine.
			if(invens.Languages ==0)
			{
				if(bNomoney  == bCheck )
				{
					GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),invens.EquipBg);
					GUI.color = Color.red;
					GUI.Label(new Rect((Screen.width/2)-34,(Screen.height/2)-69.68f,250,30), invens.TalkList[12]); // ChatText
					GUI.color = Color.white;
					if(GUI.Button(new Rect((Screen.width/2)-34.58f,(Screen.height/2)-4.27f,128,64), string.Empty,TownGoBtn))
					{
						bBrithBuyOpn = false;
						bNomoney = false;

						dead = false;
						bPlayerDeadStopPos = false;
						NoAttack = false;
						CurPosition = 0;
						bRebirth = bCheck ;
						if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						bGotoTown = bCheck ;
						if(PlayerTrans != null)
						if(QuestPlayerData.CurPlayerZonePos == 1 || 
						   QuestPlayerData.CurPlayerZonePos == 2 || 
						   QuestPlayerData.CurPlayerZonePos == 0)
						{
			 				if(QuestPlayerData.CurPlayerZonePos == 1 )
							{
							    QuestPlayerData.CurPlayerZonePos = 0;
								PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f);
							}else {
								//Load Resource ... Morina or Moel Town..
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Morina");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}else{
							if(QuestPlayerData.CurPlayerZonePos == 5 )
							{
							    QuestPlayerData.CurPlayerZonePos = 4;
								PlayerTrans.transform.position = new Vector3(157.68f,0.5f,2.5f);
							}else {
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Moel");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}
					}
				}
			}else{
				if(bNomoney  == bCheck ){
					GUI.DrawTexture(new Rect((Screen.width/2)-225,(Screen.height/2)-160,512,256),invens.EquipBg);
					GUI.color = Color.red;
					GUI.Label(new Rect((Screen.width/2)-34,(Screen.height/2)-69.68f,250,30), invens.TalkList[12]); // ChatText
					GUI.color = Color.white;
					// English-style copy of the notice's town button, with the same flag resets
					// and relocation.
					if(GUI.Button(new Rect((Screen.width/2)-34.58f,(Screen.height/2)-4.27f,128,64), string.Empty,TownGoEnBtn))
					{
						bBrithBuyOpn = false;
						bNomoney = false;

						dead = false;
						bPlayerDeadStopPos = false;
						NoAttack = false;
						CurPosition = 0;
						bRebirth = bCheck ;
						if(Anm != null) Anm.animation.Play("idle",PlayMode.StopAll);
						bGotoTown = bCheck ;
						if(PlayerTrans != null)
						if(QuestPlayerData.CurPlayerZonePos == 1 || 
						   QuestPlayerData.CurPlayerZonePos == 2 || 
						   QuestPlayerData.CurPlayerZonePos == 0)
						{
			 				if(QuestPlayerData.CurPlayerZonePos == 1 )
							{
							    QuestPlayerData.CurPlayerZonePos = 0;
								PlayerTrans.transform.position = new Vector3(48.42f,1.23f,-23.13f);
							}else {
								//Load Resource ... Morina or Moel Town..
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Morina");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Morina_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}else{
							if(QuestPlayerData.CurPlayerZonePos == 5 )
							{
							    QuestPlayerData.CurPlayerZonePos = 4;
								PlayerTrans.transform.position = new Vector3(157.68f,0.5f,2.5f);
							}else {
								LoadMapFind = GameObject.FindGameObjectWithTag("Town_Moel");
								if( LoadMapFind != null )
								{
									QuestPlayerData.CurPlayerZonePos = 4;
									PlayerTrans.transform.position = new Vector3(128.25f,0.2f,0.47f);
									
								}else{
									QuestPlayerData.CurPlayerZonePos = 0;
									PlayerTrans.transform.position = new Vector3(36.65f,0.3f,-17.91f);
								}
							}
							LoadDestroyMap = GameObject.FindGameObjectWithTag("Moel_Dengeon_Data");
							if( LoadDestroyMap != null ) Destroy(LoadDestroyMap);
						}
					}
				}	
			}
		}
		}
	}

	virtual public void  OnEnable (){
	}
	
	/// <summary>
	/// Only the player in zone 0 or 4 regenerates. A new coroutine starts on each frame that health
	/// or mana is below its maximum. Updating lastDamageTime on each tick spaces out their gains.
	/// </summary>
	virtual public void  Update (){
		if(this.tag  == "PlayerMain" )
		if(QuestPlayerData.CurPlayerZonePos == 0 || QuestPlayerData.CurPlayerZonePos == 4 )
		{
			if((health >= maxHealth)==false) StartCoroutine(Regenerate());
			if((Mana >= maxMana)==false)  StartCoroutine(ManaRegenerate());
		}
	}
	
	/// <summary>
	/// Adds regenerateSpeed, clamped to maxHealth, once at least 3 seconds have passed since
	/// lastDamageTime, and then resets that time. It checks once per second while the component is
	/// enabled. For example, speed 5 at 97/100 gives 100.
	/// </summary>
	virtual public IEnumerator  Regenerate (){
		if (dead)
			yield break;
		if((regenerateSpeed > 0) && health < maxHealth)while (this.enabled){
			if (Time.time > lastDamageTime + 3){
				lastDamageTime = Time.time;
				if(health + regenerateSpeed > maxHealth)health = maxHealth;
				else health = health + regenerateSpeed;
				yield return null;
				if(health >= maxHealth)health = maxHealth;
			}
		yield return new WaitForSeconds(1);
		}
	}
	/// <summary>
	/// Same timing as Regenerate, but it adds a tenth of regenerateSpeed to Mana. For example,
	/// speed 5 gives 0.5 per tick. It shares lastDamageTime with Regenerate, so a tick of either
	/// one delays the other.
	/// </summary>
	virtual public IEnumerator  ManaRegenerate (){
		if (dead)
			yield break;
		if((regenerateSpeed > 0) && Mana < maxMana)while (this.enabled){
			if (Time.time > lastDamageTime + 3){
				lastDamageTime = Time.time;
				if(Mana + (regenerateSpeed/10) > maxMana)Mana = maxMana;
				else Mana = Mana + (regenerateSpeed/10);
				Debug.Log("ManaUpdate:"+Mana);
				yield return null;
				if(Mana >= maxMana)Mana = maxMana;
			}
		yield return new WaitForSeconds(1);
		}
	}
	
	virtual public void  Main (){}
}
