/*
 * Runs a three-step timed enemy-wave event. Entering the trigger starts step 1. Update then
 * gradually activates the current step's enemy list and recounts defeated enemies every frame.
 * OnGUI turns a kill count of exactly 15, 26 or 24 (steps 1, 2, 3) into a slowed-time result
 * sequence with a reward and continue or quit buttons, and CurCoinStep chooses which of affected,
 * affected2 or affected3 is live. Moving to the next step calls DestroySpwanMob on the old list
 * and ReSpwanMob on the new one; these must stay paired, because the first subtracts exactly the
 * per-level boosts the second adds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EnemyArea_TimeAttack : MonoBehaviour
{
	public float fTimeAttack = default(float);

	/// <summary>
	/// Seconds between spawn steps: Update adds one to SpwanNum only once Time.time passes fOldTime
	/// + fDisTime. With this default and fOldTime at 0, no enemy counts as spawned before 50000
	/// seconds unless the inspector sets a smaller value.
	/// </summary>
	public float fDisTime = 50000f;

	/// <summary>
	/// Time.time of the last spawn step. ReSpwanMob zeroes it, so the first spawn of a new step is
	/// due as soon as Time.time exceeds fDisTime.
	/// </summary>
	public float fOldTime = default(float);

	/// <summary>
	/// Number of leading entries of the current step's list that Update treats as spawned. It grows
	/// by one per interval, is capped at MobMaxCount, and is reset to 0 by ReSpwanMob and on
	/// leaving the trigger.
	/// </summary>
	public int SpwanNum = default(int);

	/// <summary>
	/// True while the player is inside the event; Update and OnGUI skip all their work while it is
	/// false.
	/// </summary>
	public bool MobAreaTrigger = default(bool);

	/// <summary>
	/// Enemy objects for step 1; affected2 and affected3 hold steps 2 and 3. Every entry is
	/// expected to carry a Health component, and step-2 and step-3 entries also a
	/// MechMovementMotor, because the loops below use them without checking.
	/// </summary>
	public List<GameObject> affected = new List<GameObject>();

	public List<GameObject> affected2 = new List<GameObject>();

	public List<GameObject> affected3 = new List<GameObject>();

	public float TexPosX = default(float);

	public float TexPosY = default(float);

	public float TexAlpha = 10f;

	private float AddTimeScale = default(float);

	public float Tex2PosX = default(float);

	public float Tex2PosY = default(float);

	public float Tex2Alpha = 10f;

	private float Add2TimeScale = default(float);

	public Texture TexAnemiesComming = default(Texture);

	public Texture TexWatchOut = default(Texture);

	public Texture TexOccupied = default(Texture);

	public Texture TexBoss = default(Texture);

	/// <summary>
	/// Recomputed by Update every frame as the number of missing or dead entries among the first
	/// SpwanNum of the current list. OnGUI compares it for equality with 15, 26 and 24, so a step
	/// clears only when that exact count is reached.
	/// </summary>
	public int KillCount = default(int);

	public Texture TexKillBackGround = default(Texture);

	public int A = default(int);

	public int B = default(int);

	public Texture TexTimeBackGround = default(Texture);

	public float TexFixPosX = default(float);

	public float TexFixPosY = default(float);

	public float TexFixAlpha = 10f;

	public Texture[] TexNumber = default(Texture[]);

	public Texture[] TexMobNameBackGround = default(Texture[]);

	public float RushStartTime = default(float);

	public float RushingTime = default(float);

	/// <summary>
	/// The field initializer reads Screen.width once, when the component is created, so the value
	/// does not follow later resolution changes.
	/// </summary>
	private float FixedPos = Screen.width / 2 - 163.06f;

	private float TexaddPos = default(float);

	public InventoryWin invens = default(InventoryWin);

	public GameObject CameraTYPE_Boss = default(GameObject);

	public GameObject OrgCamera = default(GameObject);

	public bool bStartCam = true;

	public AudioClip DunBgmSound = default(AudioClip);

	public AudioClip TownBgmSound = default(AudioClip);

	public EnemyArea_TimeOnlyAttack EnemyArea_Other = default(EnemyArea_TimeOnlyAttack);

	public Texture BgResultCoin = default(Texture);

	public Texture MissionClear = default(Texture);

	public Texture BgNextQuest = default(Texture);

	public Texture BgChildNextQuest = default(Texture);

	public Texture BgDengeonPreviewWin = default(Texture);

	public Texture BgNextQuestinfo = default(Texture);

	public GUIStyle OkinfoBtn = default(GUIStyle);

	public GUIStyle NoinfoBtn = default(GUIStyle);

	public Texture BgReward = default(Texture);

	public Texture BgRewardBox = default(Texture);

	/// <summary>
	/// True while a clear sequence is on screen; set false again when a step starts, continues or
	/// ends.
	/// </summary>
	public bool bCoinDengeonClear = default(bool);

	/// <summary>
	/// Counter for the result panels. It advances by 0.1 per OnGUI call rather than by time, so its
	/// thresholds (7, 12, 20) are really counts of GUI events; for example, 12 takes about 120
	/// calls.
	/// </summary>
	public float fTimeUI = default(float);

	/// <summary>
	/// Offset subtracted from the mission-clear banner's x position, which makes the banner slide
	/// left as it grows.
	/// </summary>
	public float fTimeUIAni = default(float);

	/// <summary>
	/// Result-screen phase: 0 shows the mission-clear banner, 1 the reward panel, and 2 the
	/// next-step or completion panel with buttons. Every button puts it back to 0.
	/// </summary>
	public int NextUI = default(int);

	/// <summary>
	/// Current step, from 1 to 3. It selects the enemy list in Update and ActivateAffected and the
	/// clear check in OnGUI, and each return-to-town path sets it back to 1.
	/// </summary>
	public int CurCoinStep = 1;

	public GameObject player = default(GameObject);

	public Texture StartCoinTex = default(Texture);

	/// <summary>
	/// Turns on the countdown overlay in OnGUI. It is set when continuing to step 2 or 3 and
	/// cleared when the start banner has slid off.
	/// </summary>
	public bool bStartTex = default(bool);

	/// <summary>
	/// Slide offset of the start banner, reset to 1 when the countdown ends.
	/// </summary>
	public float fTimeStartUIAni = 1f;

	public int CurKillMobCount = default(int);

	/// <summary>
	/// Grows by 0.5 per OnGUI call up to 10, enlarging the current countdown image; each wrap back
	/// to 0 advances CountNum.
	/// </summary>
	public float CountScale = default(float);

	public Texture[] StartCountTex = default(Texture[]);

	/// <summary>
	/// Index into StartCountTex while the countdown images show (0 to 3). The value 4 switches to
	/// the sliding start banner.
	/// </summary>
	public int CountNum = default(int);

	/// <summary>
	/// Upper bound for SpwanNum. It must not exceed the length of any step's list, because Update
	/// indexes the lists up to SpwanNum - 1.
	/// </summary>
	public int MobMaxCount = 29;

	/// <summary>
	/// Holds Time.time from entry; when a score is computed it is overwritten with the elapsed
	/// seconds.
	/// </summary>
	public float fClearTime = default(float);

	public float fStepStopTime = default(float);

	public playerInventoryList playinven = default(playerInventoryList);

	/// <summary>
	/// Per-level boosts for enemies whose Health.Name is Helium, indexed by Lev - 2: entry 0 is
	/// used for step 2 and entry 1 for step 3.
	/// </summary>
	public CoinDengeonHelLevData[] CoinMobHelLev = default(CoinDengeonHelLevData[]);

	public CrystalCoin CoinCrystal = default(CrystalCoin);

	public HealthCrystalCoin CoinCrystalObjHealth = default(HealthCrystalCoin);

	public Texture BgPopupWnd = default(Texture);

	public bool bDisplayGui = true;

	public infomation_pc infomation = default(infomation_pc);

	public Texture CoinCompleteReward = default(Texture);

	public GameObject SpwanEffect = default(GameObject);

	public Vector3 SpwnPos = default(Vector3);

	public GameObject thisCreateObj = default(GameObject);

	public Health PlayerHealth = default(Health);

	public int SizeUseItem = default(int);

	public int iFindItemIndex = default(int);

	/// <summary>
	/// First empty consumable slot found during a reward search, or -1 if the search found none.
	/// </summary>
	public int EmpFindSlot = -1;

	public bool bFindItemIndex = default(bool);

	public int InvenCount = default(int);

	public GameObject LoadDestroyMap = default(GameObject);

	public virtual void Awake()
	{
	}

	/// <summary>
	/// Starts a fresh run at step 1 when an object tagged Player enters. It switches the camera
	/// music, gives the crystal half the player's maximum health (200 gives 100), records the start
	/// time, zeroes the score and clears leftover drops the same way DeleteDropItem does.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if ((bool)OrgCamera.audio && (bool)DunBgmSound)
			{
				OrgCamera.audio.clip = DunBgmSound;
				OrgCamera.audio.volume = 0.6f;
				OrgCamera.audio.Play();
			}
			CoinCrystalObjHealth.health = PlayerHealth.maxHealth * 0.5f;
			CoinCrystalObjHealth.maxHealth = PlayerHealth.maxHealth * 0.5f;
			fClearTime = Time.time;
			playinven.RankScore = 0;
			// Enemies are not switched on here; Update activates them one at a time as SpwanNum
			// grows.
			StartCoroutine_Auto(ActivateAffected(true));
			MobAreaTrigger = true;
			RushStartTime = Time.time;
			CurKillMobCount = 0;
			CurCoinStep = 1;
			CoinCrystal.bCoinDengeonChk = true;
			bDisplayGui = true;
			bCoinDengeonClear = false;
			// Result screens set the time scale to 0.1, so the new run restores normal speed.
			Time.timeScale = 1f;
			int length = infomation.CreateDropList.GetLength(0);
			int b = 0;
			while (b < length)
			{
				if (infomation.CreateDropList[b] != null)
				{
					Spawner.Destroy(infomation.CreateDropList[b]);
				}
				b++;
			}
			infomation.CreateItemSize = 0;
		}
	}

	/// <summary>
	/// Runs as a coroutine when the Player leaves. It restores town music and normal speed,
	/// deactivates the current step's enemies and resets counters. It then walks all three enemy
	/// lists, restoring full health and clearing the dead flag one enemy per frame.
	/// </summary>
	public virtual IEnumerator OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			// Flags the player's Health that it is heading back to town.
			PlayerHealth.bGotoTown = true;
			Health health = null;
			if ((bool)OrgCamera.audio && (bool)TownBgmSound)
			{
				OrgCamera.audio.clip = TownBgmSound;
				OrgCamera.audio.volume = 0.6f;
				OrgCamera.audio.Play();
			}
			Time.timeScale = 1f;
			bDisplayGui = true;
			StartCoroutine_Auto(ActivateAffected(false));
			MobAreaTrigger = false;
			SpwanNum = 0;
			KillCount = 0;
			bStartCam = true;
			CoinCrystal.bCoinDengeonChk = false;
			// The crystal object is refilled and revived, so the next entry does not start with a
			// failed run.
			CoinCrystalObjHealth.health = CoinCrystalObjHealth.maxHealth;
			CoinCrystalObjHealth.dead = false;
			bCoinDengeonClear = false;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected);
			while (enumerator.MoveNext())
			{
				object y = enumerator.Current;
				if (!(y is GameObject))
				{
					y = RuntimeServices.Coerce(y, typeof(GameObject));
				}
				GameObject go = (GameObject)y;
				// Null or destroyed entries are skipped without costing a frame; only real enemies
				// yield.
				if ((bool)go)
				{
					health = go.GetComponent<Health>();
					UnityRuntimeServices.Update(enumerator, go);
					health.health = health.maxHealth;
					health.dead = false;
					yield return null;
				}
			}
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(affected2);
			while (enumerator2.MoveNext())
			{
				object y2 = enumerator2.Current;
				if (!(y2 is GameObject))
				{
					y2 = RuntimeServices.Coerce(y2, typeof(GameObject));
				}
				GameObject go = (GameObject)y2;
				if ((bool)go)
				{
					health = go.GetComponent<Health>();
					UnityRuntimeServices.Update(enumerator2, go);
					health.health = health.maxHealth;
					health.dead = false;
					yield return null;
				}
			}
			IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(affected3);
			while (enumerator3.MoveNext())
			{
				object y3 = enumerator3.Current;
				if (!(y3 is GameObject))
				{
					y3 = RuntimeServices.Coerce(y3, typeof(GameObject));
				}
				GameObject go = (GameObject)y3;
				if ((bool)go)
				{
					health = go.GetComponent<Health>();
					UnityRuntimeServices.Update(enumerator3, go);
					health.health = health.maxHealth;
					health.dead = false;
					yield return null;
				}
			}
		}
	}

	/// <summary>
	/// Tears down step Lev, deactivating its enemies and each direct child of this object one per
	/// frame. For steps 2 and 3 it also refills health and removes the Helium boosts that
	/// ReSpwanMob added, by subtracting the same CoinMobHelLev entry and resetting scale to 1.
	/// Calling it without a matching ReSpwanMob would push stats below their base.
	/// </summary>
	public virtual IEnumerator DestroySpwanMob(int Lev)
	{
		bool state = default(bool);
		state = false;
		Health health = null;
		MechMovementMotor MechMovMotor = null;
		Vector3 ScaleObj = default(Vector3);
		// Step-1 enemies carry no boosts, so this branch only deactivates them and the children.
		if (Lev == 1)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected);
			while (enumerator.MoveNext())
			{
				object y = enumerator.Current;
				if (!(y is GameObject))
				{
					y = RuntimeServices.Coerce(y, typeof(GameObject));
				}
				GameObject go = (GameObject)y;
				if ((bool)go)
				{
					// SetActiveRecursively(false) hides the enemy together with all of its
					// children.
					go.SetActiveRecursively(state);
					UnityRuntimeServices.Update(enumerator, go);
					yield return null;
				}
			}
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(base.transform);
			while (enumerator2.MoveNext())
			{
				object y2 = enumerator2.Current;
				if (!(y2 is Transform))
				{
					y2 = RuntimeServices.Coerce(y2, typeof(Transform));
				}
				Transform tr = (Transform)y2;
				tr.gameObject.SetActiveRecursively(state);
				UnityRuntimeServices.Update(enumerator2, tr);
				yield return null;
			}
		}
		if (Lev == 2)
		{
			IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(affected2);
			while (enumerator3.MoveNext())
			{
				object y3 = enumerator3.Current;
				if (!(y3 is GameObject))
				{
					y3 = RuntimeServices.Coerce(y3, typeof(GameObject));
				}
				GameObject go = (GameObject)y3;
				if ((bool)go)
				{
					go.SetActiveRecursively(state);
					UnityRuntimeServices.Update(enumerator3, go);
					health = go.GetComponent<Health>();
					UnityRuntimeServices.Update(enumerator3, go);
					MechMovMotor = go.GetComponent<MechMovementMotor>();
					UnityRuntimeServices.Update(enumerator3, go);
					// Health is refilled before the subtraction so both values drop by the same
					// amount and end equal. Example: maxHealth 150 with a table Health of 50 ends
					// as maxHealth 100 and health 100.
					health.health = health.maxHealth;
					if (health.Name == "Helium")
					{
						health.maxHealth -= CoinMobHelLev[Lev - 2].Health;
						health.health -= CoinMobHelLev[Lev - 2].Health;
						ScaleObj = Vector3.one * 1f;
						go.transform.localScale = ScaleObj;
						UnityRuntimeServices.Update(enumerator3, go);
						MechMovMotor.walkingSpeed -= CoinMobHelLev[Lev - 2].MovSpeed;
						MechMovMotor.turningSpeed -= CoinMobHelLev[Lev - 2].TurnSpeed;
					}
					health.dead = false;
					yield return null;
				}
			}
			IEnumerator enumerator4 = UnityRuntimeServices.GetEnumerator(base.transform);
			while (enumerator4.MoveNext())
			{
				object y4 = enumerator4.Current;
				if (!(y4 is Transform))
				{
					y4 = RuntimeServices.Coerce(y4, typeof(Transform));
				}
				Transform tr = (Transform)y4;
				tr.gameObject.SetActiveRecursively(state);
				UnityRuntimeServices.Update(enumerator4, tr);
				yield return null;
			}
		}
		// Any Lev other than 3 stops here, so Lev 1 and Lev 2 never reach the step-3 list.
		if (Lev != 3)
		{
			yield break;
		}
		IEnumerator enumerator5 = UnityRuntimeServices.GetEnumerator(affected3);
		while (enumerator5.MoveNext())
		{
			object y5 = enumerator5.Current;
			if (!(y5 is GameObject))
			{
				y5 = RuntimeServices.Coerce(y5, typeof(GameObject));
			}
			GameObject go = (GameObject)y5;
			if ((bool)go)
			{
				go.SetActiveRecursively(state);
				UnityRuntimeServices.Update(enumerator5, go);
				health = go.GetComponent<Health>();
				UnityRuntimeServices.Update(enumerator5, go);
				MechMovMotor = go.GetComponent<MechMovementMotor>();
				UnityRuntimeServices.Update(enumerator5, go);
				health.health = health.maxHealth;
				if (health.Name == "Helium")
				{
					// Lev is 3 here, so Lev - 2 reads entry 1, the step-3 boosts.
					health.maxHealth -= CoinMobHelLev[Lev - 2].Health;
					health.health -= CoinMobHelLev[Lev - 2].Health;
					ScaleObj = Vector3.one * 1f;
					go.transform.localScale = ScaleObj;
					UnityRuntimeServices.Update(enumerator5, go);
					MechMovMotor.walkingSpeed -= CoinMobHelLev[Lev - 2].MovSpeed;
					MechMovMotor.turningSpeed -= CoinMobHelLev[Lev - 2].TurnSpeed;
				}
				health.dead = false;
				yield return null;
			}
		}
		IEnumerator enumerator6 = UnityRuntimeServices.GetEnumerator(base.transform);
		while (enumerator6.MoveNext())
		{
			object y6 = enumerator6.Current;
			if (!(y6 is Transform))
			{
				y6 = RuntimeServices.Coerce(y6, typeof(Transform));
			}
			Transform tr = (Transform)y6;
			tr.gameObject.SetActiveRecursively(state);
			UnityRuntimeServices.Update(enumerator6, tr);
			yield return null;
		}
	}

	/// <summary>
	/// Prepares step Lev for a new wave. It resets the spawn and kill counters so Update spawns
	/// from zero, then refills each of the step's enemies and clears its dead flag. Helium enemies
	/// also receive the CoinMobHelLev[Lev - 2] boosts to max health, health, walking and turning
	/// speed, plus a new scale. Enemies are not activated here; Update does that as SpwanNum grows.
	/// </summary>
	public virtual IEnumerator ReSpwanMob(int Lev)
	{
		Vector3 ScaleObj = default(Vector3);
		StartCoroutine_Auto(ActivateAffected(true));
		MobAreaTrigger = true;
		RushStartTime = Time.time;
		CurKillMobCount = 0;
		SpwanNum = 0;
		KillCount = 0;
		bStartCam = true;
		// With fOldTime at 0, the first spawn of this step is due as soon as Time.time exceeds
		// fDisTime.
		fOldTime = 0f;
		if (Lev == 2)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected2);
			while (enumerator.MoveNext())
			{
				object y = enumerator.Current;
				if (!(y is GameObject))
				{
					y = RuntimeServices.Coerce(y, typeof(GameObject));
				}
				GameObject go = (GameObject)y;
				if ((bool)go)
				{
					Health health = go.GetComponent<Health>();
					UnityRuntimeServices.Update(enumerator, go);
					MechMovementMotor MechMovMotor = go.GetComponent<MechMovementMotor>();
					UnityRuntimeServices.Update(enumerator, go);
					health.health = health.maxHealth;
					// Step-2 enemies are moved back to the position stored in Health.InitPos
					// before reuse.
					go.transform.position = health.InitPos;
					UnityRuntimeServices.Update(enumerator, go);
					if (health.Name == "Helium")
					{
						// Example: maxHealth 100 and a table Health of 50 give maxHealth 150 and,
						// since health was just set to 100, health 150.
						health.maxHealth += CoinMobHelLev[Lev - 2].Health;
						health.health += CoinMobHelLev[Lev - 2].Health;
						ScaleObj = default(Vector3);
						// The scale is taken directly from the table rather than multiplied, so
						// repeated calls do not compound it.
						ScaleObj = Vector3.one * CoinMobHelLev[Lev - 2].Scale;
						Debug.Log(RuntimeServices.op_Addition("Scale", ScaleObj));
						go.transform.localScale = ScaleObj;
						UnityRuntimeServices.Update(enumerator, go);
						MechMovMotor.walkingSpeed += CoinMobHelLev[Lev - 2].MovSpeed;
						MechMovMotor.turningSpeed += CoinMobHelLev[Lev - 2].TurnSpeed;
					}
					health.dead = false;
					yield return null;
				}
			}
		}
		// Only Lev 3 goes on to the step-3 list; Lev 2 finishes after its own loop.
		if (Lev != 3)
		{
			yield break;
		}
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(affected3);
		while (enumerator2.MoveNext())
		{
			object y2 = enumerator2.Current;
			if (!(y2 is GameObject))
			{
				y2 = RuntimeServices.Coerce(y2, typeof(GameObject));
			}
			GameObject go = (GameObject)y2;
			if ((bool)go)
			{
				Health health2 = go.GetComponent<Health>();
				UnityRuntimeServices.Update(enumerator2, go);
				MechMovementMotor MechMovMotor2 = go.GetComponent<MechMovementMotor>();
				UnityRuntimeServices.Update(enumerator2, go);
				health2.health = health2.maxHealth;
				Debug.Log(RuntimeServices.op_Addition("Scale - Lev3111", ScaleObj));
				if (health2.Name == "Helium")
				{
					// Lev 3 reads entry 1 of CoinMobHelLev, the same entry DestroySpwanMob(3)
					// later subtracts.
					health2.maxHealth += CoinMobHelLev[Lev - 2].Health;
					health2.health += CoinMobHelLev[Lev - 2].Health;
					Vector3 ScaleObjs = default(Vector3);
					ScaleObjs = Vector3.one * CoinMobHelLev[Lev - 2].Scale;
					Debug.Log(RuntimeServices.op_Addition("Scale - Lev3", ScaleObj));
					go.transform.localScale = ScaleObjs;
					UnityRuntimeServices.Update(enumerator2, go);
					MechMovMotor2.walkingSpeed += CoinMobHelLev[Lev - 2].MovSpeed;
					MechMovMotor2.turningSpeed += CoinMobHelLev[Lev - 2].TurnSpeed;
				}
				health2.dead = false;
				yield return null;
			}
		}
	}

	/// <summary>
	/// With false, deactivates the enemies of the step in CurCoinStep and each direct child of this
	/// object, yielding a frame after each object.
	/// </summary>
	public virtual IEnumerator ActivateAffected(bool state)
	{
		if (!state)
		{
			if (CurCoinStep == 1)
			{
				IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected);
				while (enumerator.MoveNext())
				{
					object y = enumerator.Current;
					if (!(y is GameObject))
					{
						y = RuntimeServices.Coerce(y, typeof(GameObject));
					}
					GameObject go = (GameObject)y;
					if ((bool)go)
					{
						go.SetActiveRecursively(state);
						UnityRuntimeServices.Update(enumerator, go);
						yield return null;
					}
				}
				IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(base.transform);
				while (enumerator2.MoveNext())
				{
					object y2 = enumerator2.Current;
					if (!(y2 is Transform))
					{
						y2 = RuntimeServices.Coerce(y2, typeof(Transform));
					}
					Transform tr = (Transform)y2;
					tr.gameObject.SetActiveRecursively(state);
					UnityRuntimeServices.Update(enumerator2, tr);
					yield return null;
				}
			}
			if (CurCoinStep == 2)
			{
				IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(affected2);
				while (enumerator3.MoveNext())
				{
					object y3 = enumerator3.Current;
					if (!(y3 is GameObject))
					{
						y3 = RuntimeServices.Coerce(y3, typeof(GameObject));
					}
					GameObject go = (GameObject)y3;
					if ((bool)go)
					{
						go.SetActiveRecursively(state);
						UnityRuntimeServices.Update(enumerator3, go);
						yield return null;
					}
				}
				IEnumerator enumerator4 = UnityRuntimeServices.GetEnumerator(base.transform);
				while (enumerator4.MoveNext())
				{
					object y4 = enumerator4.Current;
					if (!(y4 is Transform))
					{
						y4 = RuntimeServices.Coerce(y4, typeof(Transform));
					}
					Transform tr = (Transform)y4;
					tr.gameObject.SetActiveRecursively(state);
					UnityRuntimeServices.Update(enumerator4, tr);
					yield return null;
				}
			}
			if (CurCoinStep == 3)
			{
				IEnumerator enumerator5 = UnityRuntimeServices.GetEnumerator(affected3);
				while (enumerator5.MoveNext())
				{
					object y5 = enumerator5.Current;
					if (!(y5 is GameObject))
					{
						y5 = RuntimeServices.Coerce(y5, typeof(GameObject));
					}
					GameObject go = (GameObject)y5;
					if ((bool)go)
					{
						go.SetActiveRecursively(state);
						UnityRuntimeServices.Update(enumerator5, go);
						yield return null;
					}
				}
				IEnumerator enumerator6 = UnityRuntimeServices.GetEnumerator(base.transform);
				while (enumerator6.MoveNext())
				{
					object y6 = enumerator6.Current;
					if (!(y6 is Transform))
					{
						y6 = RuntimeServices.Coerce(y6, typeof(Transform));
					}
					Transform tr = (Transform)y6;
					tr.gameObject.SetActiveRecursively(state);
					UnityRuntimeServices.Update(enumerator6, tr);
					yield return null;
				}
			}
		}
	}

	/// <summary>
	/// Destroys each non-null entry of infomation.CreateDropList through Spawner.Destroy and resets
	/// CreateItemSize to 0. It is called whenever a step is continued or quit, so drops from one
	/// wave do not carry into the next.
	/// </summary>
	public virtual void DeleteDropItem()
	{
		int length = infomation.CreateDropList.GetLength(0);
		int num = 0;
		while (num < length)
		{
			if (infomation.CreateDropList[num] != null)
			{
				Spawner.Destroy(infomation.CreateDropList[num]);
			}
			num++;
		}
		infomation.CreateItemSize = 0;
	}

	/// <summary>
	/// Drives all event screens, but only while the player is in the event and invens.ChkInvenBtn
	/// is false. The checks run in order: crystal failure, the step 1, 2 and 3 clear sequences,
	/// then the countdown. More than one can draw in the same call.
	/// </summary>
	public virtual void OnGUI()
	{
		bool flag = true;
		if (!invens.ChkInvenBtn && MobAreaTrigger == flag)
		{
			// Failure path: the crystal object died while the run was active.
			if (CoinCrystal.bCoinDengeonChk == flag && CoinCrystalObjHealth.dead == flag)
			{
				bDisplayGui = false;
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgResultCoin);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 263.71f, Screen.height / 2 - 153.94f, 512f, 256f), BgPopupWnd);
				GUI.Label(new Rect(Screen.width / 2 - 30f, Screen.height / 2 - 102f, 200f, 100f), "Mission");
				GUI.Label(new Rect(Screen.width / 2 - 50.3f, Screen.height / 2 - 81.1f, 200f, 100f), "Mission Failed");
				GUI.Label(new Rect(Screen.width / 2 - 66.72f, Screen.height / 2 - 61.13f, 200f, 100f), "Return to the village.");
				if (GUI.Button(new Rect(Screen.width / 2 - 70f, Screen.height / 2 + 3f, 128f, 64f), string.Empty, OkinfoBtn))
				{
					// Turns the start time into elapsed seconds; the int copy truncates it to
					// whole seconds for the score.
					fClearTime = Time.time - fClearTime;
					int num = default(int);
					num = (int)fClearTime;
					// Score = step × 1000 − elapsed seconds + player health + crystal health. For
					// step 2 with 95.7 s, 80 and 40 this gives 2000 − 95 + 80 + 40 = 2025.
					playinven.RankScore = (int)(CurCoinStep * 1000 - num + PlayerHealth.health + CoinCrystalObjHealth.health);
					bDisplayGui = true;
					// Step 1 has no Helium boosts to remove, so DestroySpwanMob is only needed for
					// later steps.
					if (CurCoinStep > 1)
					{
						StartCoroutine_Auto(DestroySpwanMob(CurCoinStep));
					}
					// Removes the dungeon map object if one tagged CoinDengeon exists.
					LoadDestroyMap = GameObject.FindGameObjectWithTag("CoinDengeon");
					if ((bool)LoadDestroyMap)
					{
						UnityEngine.Object.Destroy(LoadDestroyMap);
					}
					NextUI = 0;
					CurCoinStep = 1;
					Time.timeScale = 1f;
					player.transform.position = new Vector3(48.98f, 0.3f, -23.03f);
					fTimeUI = 0f;
					CoinCrystal.bCoinDengeonChk = false;
				}
			}
			// Step 1 clear sequence, active once 15 enemies are missing or dead.
			if (KillCount == 15 && CurCoinStep == 1)
			{
				bDisplayGui = false;
				bCoinDengeonClear = true;
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgResultCoin);
				// Slows the game to a tenth while the panels show. Normal speed returns on
				// quitting, or when the next step's countdown ends.
				Time.timeScale = 0.1f;
				fTimeUI += 0.1f;
				fTimeUIAni += 0.2f;
				// The banner phase lasts until fTimeUI reaches 12, about 120 GUI calls. The reward
				// phase then starts with the counter reset.
				if (NextUI == 0 && fTimeUI < 12f)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 171 - fTimeUIAni, Screen.height / 2 - 202f, 350f, 125f), MissionClear);
				}
				else if (NextUI == 0)
				{
					NextUI = 1;
					fTimeUI = 0f;
				}
				if (NextUI == 1 && fTimeUI < 20f)
				{
					GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgReward);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 188.6f, Screen.height / 2 - 60.86f, 132f, 127f), BgRewardBox);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 151.38f, Screen.height / 2 - 8.91f, 32f, 32f), invens.ItemInvenUseItemIconSlot[1]);
				}
				else if (NextUI == 1)
				{
					NextUI = 2;
					fTimeUI = 0f;
					// Runs once, on the call that moves NextUI from 1 to 2, and grants one
					// consumable with item index 1. For slots [3,0,1,0] it finds slot 2 and
					// increments its size; for [3,0,2,0] it fills the first empty slot (slot 1)
					// with size 1. If there is neither a matching slot nor an empty slot, nothing
					// is granted.
					SizeUseItem = playinven.UseItemSlotIndex.GetLength(0);
					iFindItemIndex = 0;
					EmpFindSlot = -1;
					bFindItemIndex = false;
					InvenCount = 0;
					InvenCount = 0;
					while (InvenCount < SizeUseItem)
					{
						if (playinven.UseItemSlotIndex[InvenCount] == 0 && EmpFindSlot == -1)
						{
							EmpFindSlot = InvenCount;
						}
						if (playinven.UseItemSlotIndex[InvenCount] == 1)
						{
							bFindItemIndex = true;
							iFindItemIndex = InvenCount;
							break;
						}
						InvenCount++;
					}
					if (!bFindItemIndex && EmpFindSlot != -1)
					{
						iFindItemIndex = EmpFindSlot;
						playinven.UseItemSlotIndex[iFindItemIndex] = 1;
						playinven.UseItemSlotSize[iFindItemIndex] = 1;
					}
					else if (bFindItemIndex)
					{
						playinven.UseItemSlotSize[iFindItemIndex]++;
					}
				}
				if (NextUI == 2)
				{
					GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgNextQuest);
					GUI.DrawTexture(new Rect(285f, 80.67f, 512f, 256f), BgChildNextQuest);
					GUI.DrawTexture(new Rect(-31.48f, 80.96f, 512f, 256f), BgDengeonPreviewWin);
					GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), invens.ItemInvenIconSlot[1]);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgNextQuestinfo);
					GUI.Label(new Rect(Screen.width / 2 - 194.12f, Screen.height / 2 - 135.88f, 200f, 100f), "STEP 2");
					GUI.Label(new Rect(Screen.width / 2 + 26.14f, Screen.height / 2 - 102.35f, 200f, 100f), "Must destroy the enemy!");
					// Continue: moves the player to the step area, starts the countdown, hides the
					// step-1 wave and prepares the boosted step-2 wave. The time scale stays at
					// 0.1 until the countdown finishes.
					if (GUI.Button(new Rect(Screen.width / 2 - 176.96f, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, OkinfoBtn))
					{
						NextUI = 0;
						CurCoinStep = 2;
						player.transform.position = new Vector3(-72.09f, 1.23f, -125.56f);
						bStartTex = true;
						fTimeUI = 0f;
						CurKillMobCount = 0;
						StartCoroutine_Auto(DestroySpwanMob(1));
						StartCoroutine_Auto(ReSpwanMob(2));
						bCoinDengeonClear = false;
						bDisplayGui = true;
						DeleteDropItem();
					}
					// Quit after step 1: scores from the unrounded elapsed time, requests a save
					// and returns the player to town at normal speed.
					if (GUI.Button(new Rect(Screen.width / 2 - 44f, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, NoinfoBtn))
					{
						fClearTime = Time.time - fClearTime;
						playinven.RankScore = (int)(CurCoinStep * 1000 - fClearTime + PlayerHealth.health + CoinCrystalObjHealth.health);
						NextUI = 0;
						CurCoinStep = 1;
						Time.timeScale = 1f;
						player.transform.position = new Vector3(45.42f, 1.23f, -16f);
						fTimeUI = 0f;
						bCoinDengeonClear = false;
						bDisplayGui = true;
						invens.bGameSave = true;
						DeleteDropItem();
					}
				}
			}
			// Step 2 clear sequence, active once 26 enemies are missing or dead.
			if (KillCount == 26 && CurCoinStep == 2)
			{
				bDisplayGui = false;
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgResultCoin);
				bCoinDengeonClear = true;
				Time.timeScale = 0.1f;
				fTimeUI += 0.1f;
				// Unlike step 1, the banner offset grows by half of Time.time on each call, so the
				// slide speed depends on how long the game has been running.
				fTimeUIAni += Time.time * 0.5f;
				if (NextUI == 0 && fTimeUI < 7f)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 171 - fTimeUIAni, Screen.height / 2 - 202f, 350f, 125f), MissionClear);
				}
				else if (NextUI == 0)
				{
					NextUI = 1;
					fTimeUI = 0f;
				}
				// The weapon reward is item 1; its stats come from WeaponItemInfo[rewardItem - 1],
				// which is entry 0.
				int rewardItem = 1;
				if (NextUI == 1 && fTimeUI < 20f)
				{
					GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgReward);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 188.6f, Screen.height / 2 - 60.86f, 132f, 127f), BgRewardBox);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 151.38f, Screen.height / 2 - 8.91f, 32f, 32f), invens.ItemInvenIconSlot[rewardItem]);
				}
				else if (NextUI == 1)
				{
					NextUI = 2;
					fTimeUI = 0f;
					// Places the weapon in the first player slot whose ItemSlotIndex is 0 and
					// copies every listed stat into it. If no slot is 0, the weapon is not
					// granted.
					int length = invens.ItemSlotIndex.GetLength(0);
					Debug.Log(RuntimeServices.op_Addition("SizeWpnItem", length));
					int num = 0;
					while (num < length)
					{
						if (playinven.ItemSlotIndex[num] == 0)
						{
							Debug.Log(RuntimeServices.op_Addition("RewardItem", rewardItem));
							Debug.Log(RuntimeServices.op_Addition("InvenCount", num));
							playinven.ItemSlotIndex[num] = rewardItem;
							playinven.PlayerWeaponItemInfo[num].BulletCount = playinven.WeaponItemInfo[rewardItem - 1].BulletCount;
							playinven.PlayerWeaponItemInfo[num].BulletDist = playinven.WeaponItemInfo[rewardItem - 1].BulletDist;
							playinven.PlayerWeaponItemInfo[num].BulletLifeTime = playinven.WeaponItemInfo[rewardItem - 1].BulletLifeTime;
							playinven.PlayerWeaponItemInfo[num].BulletSpeed = playinven.WeaponItemInfo[rewardItem - 1].BulletSpeed;
							playinven.PlayerWeaponItemInfo[num].CombinLev = playinven.WeaponItemInfo[rewardItem - 1].CombinLev;
							playinven.PlayerWeaponItemInfo[num].Damage = playinven.WeaponItemInfo[rewardItem - 1].Damage;
							playinven.PlayerWeaponItemInfo[num].IconIndex = playinven.WeaponItemInfo[rewardItem - 1].IconIndex;
							playinven.PlayerWeaponItemInfo[num].Level = playinven.WeaponItemInfo[rewardItem - 1].Level;
							playinven.PlayerWeaponItemInfo[num].Money = playinven.WeaponItemInfo[rewardItem - 1].Money;
							playinven.PlayerWeaponItemInfo[num].ReLoad = playinven.WeaponItemInfo[rewardItem - 1].ReLoad;
							playinven.PlayerWeaponItemInfo[num].Name = playinven.WeaponItemInfo[rewardItem - 1].Name;
							break;
						}
						num++;
					}
				}
				if (NextUI == 2)
				{
					GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgNextQuest);
					GUI.DrawTexture(new Rect(285f, 80.67f, 512f, 256f), BgChildNextQuest);
					GUI.DrawTexture(new Rect(-31.48f, 80.96f, 512f, 256f), BgDengeonPreviewWin);
					GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), invens.ItemInvenUseItemIconSlot[17]);
					GUI.DrawTexture(new Rect(Screen.width / 2 + 109.78f, Screen.height / 2 + 8.819f, 64f, 64f), invens.ItemInvenUseItemIconSlot[1]);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgNextQuestinfo);
					GUI.Label(new Rect(Screen.width / 2 - 194.12f, Screen.height / 2 - 135.88f, 200f, 100f), "STEP 3");
					GUI.Label(new Rect(Screen.width / 2 + 26.14f, Screen.height / 2 - 102.35f, 200f, 100f), "Must destroy the enemy!");
					if (GUI.Button(new Rect(Screen.width / 2 - 176.96f, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, OkinfoBtn))
					{
						Debug.Log("NEXT-STAGE3");
						NextUI = 0;
						CurCoinStep = 3;
						player.transform.position = new Vector3(-72.09f, 1.23f, -125.56f);
						bStartTex = true;
						fTimeUI = 0f;
						CurKillMobCount = 0;
						// Removes step 2's boosts and hides its enemies before step 3's wave is
						// prepared with its own table entry.
						StartCoroutine_Auto(DestroySpwanMob(2));
						StartCoroutine_Auto(ReSpwanMob(3));
						bCoinDengeonClear = false;
						bDisplayGui = true;
						invens.bGameSave = true;
						DeleteDropItem();
					}
					if (GUI.Button(new Rect(Screen.width / 2 - 44f, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, NoinfoBtn))
					{
						fClearTime = Time.time - fClearTime;
						playinven.RankScore = (int)(CurCoinStep * 1000 - fClearTime + PlayerHealth.health + CoinCrystalObjHealth.health);
						NextUI = 0;
						CurCoinStep = 1;
						Time.timeScale = 1f;
						player.transform.position = new Vector3(45.42f, 1.23f, -16f);
						fTimeUI = 0f;
						// Quitting after step 2 also removes that step's Helium boosts, so the
						// enemies return to base stats.
						StartCoroutine_Auto(DestroySpwanMob(2));
						CurKillMobCount = 0;
						bCoinDengeonClear = false;
						bDisplayGui = true;
						DeleteDropItem();
					}
				}
			}
			// Countdown: each image grows for 20 calls (CountScale from 0 to 10 in steps of 0.5),
			// then the next of StartCountTex[0..3] shows. After the fourth image CountNum becomes
			// 4, and the start banner slides left until its offset passes 330. That ends the
			// overlay and restores time scale 1. StartCountTex needs at least four entries.
			if (bStartTex == flag)
			{
				if (CountScale < 10f)
				{
					CountScale += 0.5f;
				}
				else
				{
					CountScale = 0f;
					if (CountNum < 3)
					{
						CountNum++;
					}
					else
					{
						CountNum = 4;
					}
				}
				if (CountNum < 4)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 53f, Screen.height / 2 - 100.42f, 128f + CountScale, 128f + CountScale), StartCountTex[CountNum]);
				}
				if (CountNum == 4)
				{
					fTimeStartUIAni += Time.time * 0.4f;
					GUI.DrawTexture(new Rect(Screen.width / 2 - 171 - fTimeStartUIAni, Screen.height / 2 - 100.42f, 400f, 67f), StartCoinTex);
					if (fTimeStartUIAni > 330f)
					{
						bStartTex = false;
						fTimeStartUIAni = 1f;
						CountNum = 0;
						Time.timeScale = 1f;
					}
				}
			}
			// Step 3 clear sequence, active once 24 enemies are missing or dead.
			if (KillCount == 24 && CurCoinStep == 3)
			{
				bDisplayGui = false;
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgResultCoin);
				bCoinDengeonClear = true;
				Time.timeScale = 0.1f;
				fTimeUI += 0.1f;
				fTimeUIAni += Time.time * 0.5f;
				if (NextUI == 0 && fTimeUI < 7f)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 171 - fTimeUIAni, Screen.height / 2 - 202f, 350f, 125f), MissionClear);
				}
				else if (NextUI == 0)
				{
					NextUI = 1;
					fTimeUI = 0f;
				}
				if (NextUI == 1 && fTimeUI < 20f)
				{
					GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgReward);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 188.6f, Screen.height / 2 - 60.86f, 132f, 127f), BgRewardBox);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 151.38f, Screen.height / 2 - 8.91f, 32f, 32f), invens.ItemInvenUseItemIconSlot[17]);
				}
				else if (NextUI == 1)
				{
					NextUI = 2;
					fTimeUI = 0f;
					// Same slot search as in step 1, but for item index 17; an existing stack of
					// 17 is preferred over the first empty slot.
					SizeUseItem = playinven.UseItemSlotIndex.GetLength(0);
					iFindItemIndex = 0;
					EmpFindSlot = -1;
					bFindItemIndex = false;
					int num2 = 0;
					num2 = 0;
					while (num2 < SizeUseItem)
					{
						if (playinven.UseItemSlotIndex[num2] == 0 && EmpFindSlot == -1)
						{
							EmpFindSlot = num2;
						}
						if (playinven.UseItemSlotIndex[num2] == 17)
						{
							bFindItemIndex = true;
							iFindItemIndex = num2;
							break;
						}
						num2++;
					}
					if (!bFindItemIndex && EmpFindSlot != -1)
					{
						iFindItemIndex = EmpFindSlot;
						playinven.UseItemSlotIndex[iFindItemIndex] = 17;
						playinven.UseItemSlotSize[iFindItemIndex] = 1;
					}
					else if (bFindItemIndex)
					{
						playinven.UseItemSlotSize[iFindItemIndex]++;
					}
				}
				if (NextUI == 2)
				{
					GUI.DrawTexture(new Rect(156.9f, -26f, 512f, 512f), BgNextQuest);
					GUI.DrawTexture(new Rect(Screen.width / 2 - 167.29f, Screen.height / 2 - 106.63f, 215f, 165f), BgNextQuestinfo);
					GUI.Label(new Rect(Screen.width / 2 + 101.84f, Screen.height / 2 - 101.15f, 200f, 100f), "Mission");
					GUI.Label(new Rect(Screen.width / 2 - 155.7f, Screen.height / 2 - 131f, 200f, 100f), "Reward");
					GUI.Label(new Rect(Screen.width / 2 + 55.15f, Screen.height / 2 - 58.81f, 200f, 100f), "Mission Complete!");
					// Finishes the event: removes the step-3 boosts, requests a save, removes the
					// dungeon map, clears drops and returns the player to town at normal speed.
					if (GUI.Button(new Rect(Screen.width / 2 - 42f, Screen.height / 2 + 77f, 128f, 64f), string.Empty, OkinfoBtn))
					{
						NextUI = 0;
						CurCoinStep = 1;
						Time.timeScale = 1f;
						player.transform.position = new Vector3(48.42f, 1.23f, -23.13f);
						fTimeUI = 0f;
						StartCoroutine_Auto(DestroySpwanMob(3));
						CurKillMobCount = 0;
						invens.bGameSave = true;
						LoadDestroyMap = GameObject.FindGameObjectWithTag("CoinDengeon");
						if ((bool)LoadDestroyMap)
						{
							UnityEngine.Object.Destroy(LoadDestroyMap);
						}
						bCoinDengeonClear = false;
						bDisplayGui = true;
						DeleteDropItem();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs each frame for the active step. It adds one spawn slot whenever fDisTime has passed,
	/// then walks the first SpwanNum enemies. Any inactive enemy with health above 0 is activated,
	/// with a spawn effect destroyed after 1.7 s, and missing or dead enemies are counted into
	/// KillCount. Example: SpwanNum 5 with entries 1 and 3 at health 0 gives KillCount 2.
	/// </summary>
	public virtual void Update()
	{
		bool flag = true;
		if (CurCoinStep == 1 && MobAreaTrigger == flag)
		{
			if (Time.time > fOldTime + fDisTime && SpwanNum < MobMaxCount)
			{
				fOldTime = Time.time;
				SpwanNum++;
			}
			// KillCount is reset before counting, so it reflects only this frame's state.
			KillCount = 0;
			int num = 0;
			while (num < SpwanNum)
			{
				// Destroyed or null entries count as killed.
				if ((bool)affected[num])
				{
					Health component = affected[num].GetComponent<Health>();
					if (component.health > 0)
					{
						// Only inactive living enemies are activated, so an enemy that is already
						// out does not get a second spawn effect.
						if (!affected[num].active)
						{
							affected[num].SetActiveRecursively(true);
							SpwnPos = affected[num].transform.position;
							thisCreateObj = UnityEngine.Object.Instantiate(SpwanEffect, SpwnPos, base.transform.rotation) as GameObject;
							UnityEngine.Object.DestroyObject(thisCreateObj, 1.7f);
						}
					}
					else
					{
						KillCount++;
					}
				}
				else
				{
					KillCount++;
				}
				num++;
			}
		}
		// Step 2 uses the same spawn and count logic on affected2.
		if (CurCoinStep == 2 && MobAreaTrigger == flag)
		{
			if (Time.time > fOldTime + fDisTime && SpwanNum < MobMaxCount)
			{
				fOldTime = Time.time;
				SpwanNum++;
			}
			KillCount = 0;
			int num2 = 0;
			while (num2 < SpwanNum)
			{
				if ((bool)affected2[num2])
				{
					Health component2 = affected2[num2].GetComponent<Health>();
					if (component2.health > 0)
					{
						if (!affected2[num2].active)
						{
							affected2[num2].SetActiveRecursively(true);
							SpwnPos = affected2[num2].transform.position;
							thisCreateObj = UnityEngine.Object.Instantiate(SpwanEffect, SpwnPos, base.transform.rotation) as GameObject;
							UnityEngine.Object.DestroyObject(thisCreateObj, 1.7f);
						}
					}
					else
					{
						KillCount++;
					}
				}
				else
				{
					KillCount++;
				}
				num2++;
			}
		}
		// Step 3 uses the same spawn and count logic on affected3.
		if (CurCoinStep == 3 && MobAreaTrigger == flag)
		{
			if (Time.time > fOldTime + fDisTime && SpwanNum < MobMaxCount)
			{
				fOldTime = Time.time;
				SpwanNum++;
			}
			KillCount = 0;
			int num3 = 0;
			while (num3 < SpwanNum)
			{
				if ((bool)affected3[num3])
				{
					Health component3 = affected3[num3].GetComponent<Health>();
					if (component3.health > 0)
					{
						if (!affected3[num3].active)
						{
							affected3[num3].SetActiveRecursively(true);
							SpwnPos = affected3[num3].transform.position;
							thisCreateObj = UnityEngine.Object.Instantiate(SpwanEffect, SpwnPos, base.transform.rotation) as GameObject;
							UnityEngine.Object.DestroyObject(thisCreateObj, 1.7f);
						}
					}
					else
					{
						KillCount++;
					}
				}
				else
				{
					KillCount++;
				}
				num3++;
			}
		}
	}

	/// <summary>
	/// Deactivates the current step's enemies and children. CurCoinStep starts at 1, so on a fresh
	/// component this hides the step-1 wave.
	/// </summary>
	public virtual void Main()
	{
		StartCoroutine_Auto(ActivateAffected(false));
	}
}
