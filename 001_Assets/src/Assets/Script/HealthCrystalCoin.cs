/*
 * Tracks health for a damageable object and draws its health bar. OnDamage lowers health, spawns
 * the damage prefab and sends damageSignals. When health reaches zero it marks the object dead and
 * slows game time. OnEnable starts Regenerate, which heals while the component stays enabled and
 * turns it off at full health. OnDamage turns it back on, so a later OnEnable starts a new
 * Regenerate. OnGUI reads CoinDengeon and invens every frame, so both must be assigned.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HealthCrystalCoin : MonoBehaviour {
	
	public string Name;
	public float maxHealth = 100.0f;
	public float health = 100.0f;
	public float maxMana = 100.0f;
	public float Mana = 100.0f;
	public float regenerateSpeed = 0.0f;
	public bool invincible = false; // 무적.
	public bool dead = false; // 죽음.
	public GameObject damagePrefab;
	public Transform damageEffectTransform;
	public bool damageEffectCentered = true;
	public SignalSender damageSignals; // 데미지를 입혔을 경우 시그널.
	public SignalSender dieSignals; // 죽음 처리.
	public InventoryWin invens;
	private float lastDamageTime = 0.0f;
	private ParticleEmitter damageEffect;
	private float damageEffectCenterYOffset = 0;
	private float colliderRadiusHeuristic = 1.0f;
	public int HitCount = 0;
	private float HitDamageTime =0;
	public EnemyArea_TimeAttack CoinDengeon;
	private bool ReLife = false;
	public Texture BgDamageEff;
	public Texture BackReLifeTex;
	public float RandomValue;
	
	public GameObject DropItemPrefab;
	public GameObject DropItemHpPrefab;
	public GameObject DropItemMoneyPrefab;
	
	public AudioClip MobDamageSnd;
	
	private float frequency = 2;
	private float coneAngle = 1.5f;
	public float TexPosX  =  0;
	public float TexPosY = 0;
	public bool bDisplayGui = true;
	
	public Texture bgBgHP;
	public Texture bgBgHPBar;
		
		/// <summary>
		/// Runs only when damagePrefab is set, so damageEffect and the collider-based values keep
		/// their defaults otherwise.
		/// </summary>
		public virtual void Awake () {
		// Set up reference to damage effect.
		
			if (damagePrefab) {
					
				// Create damage effect transform if missing
				if (damageEffectTransform == null)
					damageEffectTransform = transform;
				
				// Create damage effect
				GameObject effectObject = Spawner.Spawn(damagePrefab, Vector3.zero, Quaternion.identity);
				effectObject.transform.parent = damageEffectTransform;
				effectObject.transform.localPosition = Vector3.zero;
				damageEffect = effectObject.particleEmitter;
				
				// Calculate some specific values that will be used in OnDamage().
				var colliderSize = new Vector2(collider.bounds.extents.x, collider.bounds.extents.z);
				// Takes half the length of the horizontal extents. For example, extents x=1 and
				// z=1 give a magnitude of about 1.414, so the radius is about 0.707.
				colliderRadiusHeuristic = colliderSize.magnitude * 0.5f;
				damageEffectCenterYOffset = collider.bounds.extents.y;	
			}
		}
		
		public virtual void OnTriggerEnter (Collider other) {
	 	
				}
		
		/// <summary>
		/// Invincible or dead objects ignore the hit, and an amount of zero or less changes
		/// nothing.
		/// </summary>
		public virtual void OnDamage (float amount, Vector3 fromDirection) {
			// if this object can't take damage, exit

			if(invincible) return;
			
			if (dead) return;


			
			// damage and be done
			if (amount > 0)
			{
				health -= amount;
				Debug.Log("Health" + health);
				if (damagePrefab)
					Spawner.Spawn(damagePrefab, damageEffectTransform.position, damageEffectTransform.rotation);
						
				damageSignals.SendSignals(this);
						
				lastDamageTime = Time.time;
						
				// If Regenerate had disabled the component at full health, re-enabling calls
				// OnEnable, which starts a new Regenerate.
				if (regenerateSpeed > 0)
					enabled = true;

			// Synch up damageEffect's direction with the damage direction.
				if (damageEffect)
				{

			
					damageEffect.transform.rotation = Quaternion.LookRotation(fromDirection, Vector3.up);

			// New position :
			// Default situation : behind the target.
			// Optional (default=true) position in center of target.

					if (!damageEffectCentered)
					{
				// Project damage direction into horizontal plane.
						Vector3 horizontalDamageDirection = fromDirection;
						// Zeroing y keeps the offset horizontal. The vector is used as given, so
						// its length is the horizontal part of fromDirection.
						horizontalDamageDirection.y = 0;
				
						damageEffect.transform.position =
						transform.position +
						Vector3.up * damageEffectCenterYOffset +
						colliderRadiusHeuristic * horizontalDamageDirection;
					}
				}
			
					// 죽음 판정.
			if (health <= 0)
			{
				health = 0;
				dead = true;
				// This slows all time-scaled play to a tenth. Nothing in this class sets it back.
				Time.timeScale = 0.1f;
			}

			
			}
		}

		
		public virtual void OnGUI () {
			 bool Tch = true;
			 
			     bDisplayGui = CoinDengeon.bDisplayGui;
				// if within area.
				if(invens.ChkInvenBtn == false && CoinDengeon.MobAreaTrigger == Tch && !CoinDengeon.bCoinDengeonClear && !dead  && invens.bDengoenMovingUI == false){
				
					float healPercent = (float)health / (float)maxHealth;
				

				GUI.DrawTexture(new Rect(Screen.width/2-145,Screen.height/2-233.38f, 256,32),bgBgHP);
				if(health > 0)
					Graphics.DrawTexture(new Rect(Screen.width/2-122.76f,Screen.height/2-224.68f, 256 * healPercent,16),bgBgHPBar,new Rect(76,14,healPercent,1f),0,0,0,0);
			}
		}
		public virtual void OnEnable () {
			StartCoroutine(Regenerate());
		
		}
	
		/// <summary>
		/// Ends at once if the object is dead or regenerateSpeed is not positive.
		/// </summary>
		public virtual System.Collections.IEnumerator Regenerate () {
			if (dead)
			yield break;
	
	
		if (regenerateSpeed > 0)
		{
			while (enabled)
			{
				// Heals only once three seconds have passed since lastDamageTime, then checks
				// again each second.
				if (Time.time > lastDamageTime + 3)
				{
					health += regenerateSpeed;
			
					yield return null;
			
					// Health is clamped one frame after it is raised, so it can briefly pass
					// maxHealth. For example, 98 plus 5 gives 103 for a frame and then 100.
					if (health >= maxHealth)
					{
						health = maxHealth;
						// Disabling ends the while loop once the next one-second wait is over.
						enabled = false;
					}
				}
			
				yield return new WaitForSeconds(1);
			}
		}
		
	}
	
	 
	
}
