/*
 * A trigger volume that manages a list of enemy GameObjects for one dungeon area. When the player
 * enters, it destroys the drops recorded on the player-info component, moves each listed enemy
 * back to its start position and rebuilds its health from a per-stage, per-level bonus table. Each
 * enemy is counted so that Update can release them one at a time on a timer. While the player
 * stays inside, Update keeps released full-health enemies active and tallies the rest. When the
 * player leaves, the enemies and this object's children are deactivated and their dead flags
 * cleared, spread over frames by coroutines that run alongside Update.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// MobMaxCount, set on entry, caps SpwanNum, which Update raises over time. Update only touches the
/// first SpwanNum entries of affected, so list order is release order.
/// </summary>
[System.Serializable]
public class EnemyArea_Dengeon_Attack : MonoBehaviour
{
	/// <summary>
	/// Unity may overwrite these public defaults with serialized inspector values after
	/// construction. The private base health values of 2 cannot be set that way; for example, an
	/// Ore enemy with an AddOreHpMax of 5 ends at 2 + 5 = 7.
	/// </summary>
	public EnemyArea_Dengeon_Attack()
	{
         // fTimeAttack is not read anywhere in this class.
         fTimeAttack = (float) 30;
         // With 12 seconds between releases, a list of 4 enemies needs at least 36 seconds after
         // the first release before all are out.
         fDisTime = (float) 12;
         affected = new List<GameObject>();
         HelimHp = 2;
         OreHp = 2;
         DekerHp = 2;
         BetHp = 2;
         botdariHp = 2;
	}

	/// <summary>
	/// Runs once before any trigger callback. It caches the player-info component that both trigger
	/// handlers read for drops, dungeon level and stage. If no object carries the PlayerMain tag,
	/// FindWithTag returns null and the GetComponent call throws.
	/// </summary>
	public virtual new void Awake()
	{
        DengeonLvInfo = ((infomation_pc) GameObject.FindWithTag("PlayerMain").GetComponent(typeof(infomation_pc)));
	}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator. It yields one frame per
	/// enemy, so MobMaxCount grows frame by frame, and Update can already release enemies before
	/// every health reset has finished.
	/// </summary>
	public virtual  IEnumerator OnTriggerEnter( Collider other)
	{
		if (UnityRuntimeServices.Equals(other.tag, "Player"))
		{
			// ActivateAffected only does work when passed false, so this call ends at once and
			// enemies are switched on later by Update.
			StartCoroutine_Auto(ActivateAffected(true));
			// Setting this flag is what lets Update start releasing enemies. OnTriggerExit clears
			// it again.
			MobAreaTrigger = true;
			NextDengeonFlag = false;
			// GetLength(0) is the array's first-dimension length. Every non-null drop is passed to
			// Spawner.Destroy, and then the item count on the player-info component is zeroed.
			int DropSize = (int) DengeonLvInfo.CreateDropList.GetLength(0);
			int Num = (int) 0;
			while (Num < DropSize)
			{
				if (DengeonLvInfo.CreateDropList[Num] != null)
				{
					Spawner.Destroy(DengeonLvInfo.CreateDropList[Num]);
				}
				Num = (int) (Num + 1);
			}
			DengeonLvInfo.CreateItemSize = (int) 0;
			// Recounted from zero below, one per non-null entry. With 5 slots of which one is
			// null, MobMaxCount ends at 4.
			MobMaxCount = (int) 0;
			// The enumerator walks affected in list order. The UnityRuntimeServices.Update calls
			// hand the current element back to it after each use.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected);
			while (enumerator.MoveNext())
			{
				GameObject go = (GameObject) RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));
				// Null slots are skipped without yielding or counting.
				if (go == null)
				{
					;
				}
				else
				{
					// Each enemy must carry a Health component, or the InitPos read below throws.
					Health health = ((Health) go.GetComponent(typeof(Health)));
					UnityRuntimeServices.Update(enumerator, go);
					// Puts the enemy back at its recorded start point, so a re-entered area begins
					// from the same layout each time.
					go.transform.position = health.InitPos;
					UnityRuntimeServices.Update(enumerator, go);
					// The tables are indexed by SelectDengeon - 1, so level 1 reads entry 0. At
					// level 0 or below, health is left untouched, and it keeps whatever value it
					// had from the last visit.
					if (DengeonLvInfo.SelectDengeon > 0)
					{
						// The first maxHealth seen for each Health is cached and restored on every
						// entry, so table bonuses never stack across visits. For example, a base
						// of 50 plus an AddMobAHpMax of 10 gives 60 on each entry, never 70. Named
						// enemies overwrite this restored value with their fixed base anyway.
						if (!mobBaseMaxHealth.ContainsKey(health))
						{
							mobBaseMaxHealth[health] = (int) health.maxHealth;
						}
						health.maxHealth = mobBaseMaxHealth[health];
						// SelectStage picks the table: 1 to 4 use One, Two, Three and Four, and 5
						// to 8 use SoOne, SoTwo, SoThree and SoFour. Any other stage falls through
						// to a flat 100.
						if (DengeonLvInfo.SelectStage == 1)
						{
							// Name checks are exact string matches. Five names start from their
							// own fixed base, and everything else starts from the cached maxHealth
							// with the AddMobAHpMax bonus.
							if (UnityRuntimeServices.Equals(health.Name, "Helium"))
							{
								health.health = (int) this.HelimHp;
								health.maxHealth = (int) this.HelimHp;
								// Current health is set from maxHealth before maxHealth itself
								// grows, so both end at the same total. For example, 2 + an
								// AddHelHpMax of 8 gives health 10 and maxHealth 10. Swapping the
								// two lines would make maxHealth 10 but health 18.
								health.health = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
								health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
							}
							else
							{
								// Same pattern as Helium, using OreHp and the AddOreHpMax bonus.
								if (UnityRuntimeServices.Equals(health.Name, "Ore"))
								{
									health.health = (int) this.OreHp;
									health.maxHealth = (int) this.OreHp;
									health.health = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
									health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
								}
								else
								{
									// The Deker branch reads the AddDarkerHpMax field.
									if (UnityRuntimeServices.Equals(health.Name, "Deker"))
									{
										health.health = (int) this.DekerHp;
										health.maxHealth = (int) this.DekerHp;
										health.health = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
										health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
									}
									else
									{
										if (UnityRuntimeServices.Equals(health.Name, "Bet"))
										{
											health.health = (int) this.BetHp;
											health.maxHealth = (int) this.BetHp;
											health.health = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
											health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
										}
										else
										{
											// This name match is lower-case, and it uses botdariHp
											// with AddBotdariHpMax.
											if (UnityRuntimeServices.Equals(health.Name, "botdari"))
											{
												health.health = (int) this.botdariHp;
												health.maxHealth = (int) this.botdariHp;
												health.health = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
												health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
											}
											else
											{
												// Unnamed enemies keep the cached base from above.
												// For example, a base of 40 plus an AddMobAHpMax of
												// 15 gives 55 for both values.
												health.health = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
												health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.OneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
											}
										}
									}
								}
							}
						}
						else
						{
							// Stage 2 repeats the stage 1 rules, reading TwoDengeonLvRateList.
							if (DengeonLvInfo.SelectStage == 2)
							{
								if (UnityRuntimeServices.Equals(health.Name, "Helium"))
								{
									health.health = (int) this.HelimHp;
									health.maxHealth = (int) this.HelimHp;
									health.health = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
									health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
								}
								else
								{
									if (UnityRuntimeServices.Equals(health.Name, "Ore"))
									{
										health.health = (int) this.OreHp;
										health.maxHealth = (int) this.OreHp;
										health.health = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
										health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
									}
									else
									{
										if (UnityRuntimeServices.Equals(health.Name, "Deker"))
										{
											health.health = (int) this.DekerHp;
											health.maxHealth = (int) this.DekerHp;
											health.health = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
											health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
										}
										else
										{
											if (UnityRuntimeServices.Equals(health.Name, "Bet"))
											{
												health.health = (int) this.BetHp;
												health.maxHealth = (int) this.BetHp;
												health.health = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
												health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
											}
											else
											{
												if (UnityRuntimeServices.Equals(health.Name, "botdari"))
												{
													health.health = (int) this.botdariHp;
													health.maxHealth = (int) this.botdariHp;
													health.health = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
													health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
												}
												else
												{
													health.health = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
													health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.TwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
												}
											}
										}
									}
								}
							}
							else
							{
								// Stage 3 repeats the same rules with ThreeDengeonLvRateList.
								if (DengeonLvInfo.SelectStage == 3)
								{
									if (UnityRuntimeServices.Equals(health.Name, "Helium"))
									{
										health.health = (int) this.HelimHp;
										health.maxHealth = (int) this.HelimHp;
										health.health = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
										health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
									}
									else
									{
										if (UnityRuntimeServices.Equals(health.Name, "Ore"))
										{
											health.health = (int) this.OreHp;
											health.maxHealth = (int) this.OreHp;
											health.health = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
											health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
										}
										else
										{
											if (UnityRuntimeServices.Equals(health.Name, "Deker"))
											{
												health.health = (int) this.DekerHp;
												health.maxHealth = (int) this.DekerHp;
												health.health = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
												health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
											}
											else
											{
												if (UnityRuntimeServices.Equals(health.Name, "Bet"))
												{
													health.health = (int) this.BetHp;
													health.maxHealth = (int) this.BetHp;
													health.health = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
													health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
												}
												else
												{
													if (UnityRuntimeServices.Equals(health.Name, "botdari"))
													{
														health.health = (int) this.botdariHp;
														health.maxHealth = (int) this.botdariHp;
														health.health = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
														health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
													}
													else
													{
														health.health = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
														health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.ThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
													}
												}
											}
										}
									}
								}
								else
								{
									// Stage 4 repeats the same rules with FourDengeonLvRateList.
									if (DengeonLvInfo.SelectStage == 4)
									{
										if (UnityRuntimeServices.Equals(health.Name, "Helium"))
										{
											health.health = (int) this.HelimHp;
											health.maxHealth = (int) this.HelimHp;
											health.health = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
											health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
										}
										else
										{
											if (UnityRuntimeServices.Equals(health.Name, "Ore"))
											{
												health.health = (int) this.OreHp;
												health.maxHealth = (int) this.OreHp;
												health.health = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
												health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
											}
											else
											{
												if (UnityRuntimeServices.Equals(health.Name, "Deker"))
												{
													health.health = (int) this.DekerHp;
													health.maxHealth = (int) this.DekerHp;
													health.health = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
													health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
												}
												else
												{
													if (UnityRuntimeServices.Equals(health.Name, "Bet"))
													{
														health.health = (int) this.BetHp;
														health.maxHealth = (int) this.BetHp;
														health.health = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
														health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
													}
													else
													{
														if (UnityRuntimeServices.Equals(health.Name, "botdari"))
														{
															health.health = (int) this.botdariHp;
															health.maxHealth = (int) this.botdariHp;
															health.health = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
															health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
														}
														else
														{
															health.health = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
															health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.FourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
														}
													}
												}
											}
										}
									}
									else
									{
										// Stage 5 repeats the same rules with
										// SoOneDengeonLvRateList.
										if (DengeonLvInfo.SelectStage == 5)
										{
											if (UnityRuntimeServices.Equals(health.Name, "Helium"))
											{
												health.health = (int) this.HelimHp;
												health.maxHealth = (int) this.HelimHp;
												health.health = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
												health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
											}
											else
											{
												if (UnityRuntimeServices.Equals(health.Name, "Ore"))
												{
													health.health = (int) this.OreHp;
													health.maxHealth = (int) this.OreHp;
													health.health = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
													health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
												}
												else
												{
													if (UnityRuntimeServices.Equals(health.Name, "Deker"))
													{
														health.health = (int) this.DekerHp;
														health.maxHealth = (int) this.DekerHp;
														health.health = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
														health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
													}
													else
													{
														if (UnityRuntimeServices.Equals(health.Name, "Bet"))
														{
															health.health = (int) this.BetHp;
															health.maxHealth = (int) this.BetHp;
															health.health = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
															health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
														}
														else
														{
															if (UnityRuntimeServices.Equals(health.Name, "botdari"))
															{
																health.health = (int) this.botdariHp;
																health.maxHealth = (int) this.botdariHp;
																health.health = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
															}
															else
															{
																health.health = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoOneDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
															}
														}
													}
												}
											}
										}
										else
										{
											// Stage 6 repeats the same rules with
											// SoTwoDengeonLvRateList.
											if (DengeonLvInfo.SelectStage == 6)
											{
												if (UnityRuntimeServices.Equals(health.Name, "Helium"))
												{
													health.health = (int) this.HelimHp;
													health.maxHealth = (int) this.HelimHp;
													health.health = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
													health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
												}
												else
												{
													if (UnityRuntimeServices.Equals(health.Name, "Ore"))
													{
														health.health = (int) this.OreHp;
														health.maxHealth = (int) this.OreHp;
														health.health = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
														health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
													}
													else
													{
														if (UnityRuntimeServices.Equals(health.Name, "Deker"))
														{
															health.health = (int) this.DekerHp;
															health.maxHealth = (int) this.DekerHp;
															health.health = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
															health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
														}
														else
														{
															if (UnityRuntimeServices.Equals(health.Name, "Bet"))
															{
																health.health = (int) this.BetHp;
																health.maxHealth = (int) this.BetHp;
																health.health = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
																health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
															}
															else
															{
																if (UnityRuntimeServices.Equals(health.Name, "botdari"))
																{
																	health.health = (int) this.botdariHp;
																	health.maxHealth = (int) this.botdariHp;
																	health.health = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																	health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																}
																else
																{
																	health.health = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																	health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoTwoDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																}
															}
														}
													}
												}
											}
											else
											{
												// Stage 7 repeats the same rules with
												// SoThreeDengeonLvRateList.
												if (DengeonLvInfo.SelectStage == 7)
												{
													if (UnityRuntimeServices.Equals(health.Name, "Helium"))
													{
														health.health = (int) this.HelimHp;
														health.maxHealth = (int) this.HelimHp;
														health.health = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
														health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
													}
													else
													{
														if (UnityRuntimeServices.Equals(health.Name, "Ore"))
														{
															health.health = (int) this.OreHp;
															health.maxHealth = (int) this.OreHp;
															health.health = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
															health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
														}
														else
														{
															if (UnityRuntimeServices.Equals(health.Name, "Deker"))
															{
																health.health = (int) this.DekerHp;
																health.maxHealth = (int) this.DekerHp;
																health.health = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
																health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
															}
															else
															{
																if (UnityRuntimeServices.Equals(health.Name, "Bet"))
																{
																	health.health = (int) this.BetHp;
																	health.maxHealth = (int) this.BetHp;
																	health.health = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
																	health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
																}
																else
																{
																	if (UnityRuntimeServices.Equals(health.Name, "botdari"))
																	{
																		health.health = (int) this.botdariHp;
																		health.maxHealth = (int) this.botdariHp;
																		health.health = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																		health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																	}
																	else
																	{
																		health.health = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																		health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoThreeDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																	}
																}
															}
														}
													}
												}
												else
												{
													// Stage 8 repeats the same rules with
													// SoFourDengeonLvRateList.
													if (DengeonLvInfo.SelectStage == 8)
													{
														if (UnityRuntimeServices.Equals(health.Name, "Helium"))
														{
															health.health = (int) this.HelimHp;
															health.maxHealth = (int) this.HelimHp;
															health.health = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
															health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddHelHpMax);
														}
														else
														{
															if (UnityRuntimeServices.Equals(health.Name, "Ore"))
															{
																health.health = (int) this.OreHp;
																health.maxHealth = (int) this.OreHp;
																health.health = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
																health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddOreHpMax);
															}
															else
															{
																if (UnityRuntimeServices.Equals(health.Name, "Deker"))
																{
																	health.health = (int) this.DekerHp;
																	health.maxHealth = (int) this.DekerHp;
																	health.health = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
																	health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddDarkerHpMax);
																}
																else
																{
																	if (UnityRuntimeServices.Equals(health.Name, "Bet"))
																	{
																		health.health = (int) this.BetHp;
																		health.maxHealth = (int) this.BetHp;
																		health.health = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
																		health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBetHpMax);
																	}
																	else
																	{
																		if (UnityRuntimeServices.Equals(health.Name, "botdari"))
																		{
																			health.health = (int) this.botdariHp;
																			health.maxHealth = (int) this.botdariHp;
																			health.health = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																			health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddBotdariHpMax);
																		}
																		else
																		{
																			health.health = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																			health.maxHealth = (int) (health.maxHealth + DengeonLvInfo.SoFourDengeonLvRateList[DengeonLvInfo.SelectDengeon - 1].AddMobAHpMax);
																		}
																	}
																}
															}
														}
													}
													else
													{
														// A stage outside 1 to 8 sets every enemy to 100
														// regardless of name or level, ignoring both the
														// fixed bases and the cached base.
														health.health = (int) 100;
														health.maxHealth = (int) 100;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// Every non-null enemy is counted, including those whose health was left alone
					// because SelectDengeon was 0 or below.
					MobMaxCount = (int) (MobMaxCount + 1);
					// Yields one frame per enemy, so a list of 10 spreads the reset over 10
					// frames.
					yield return null;
				}
			}
		}
	}

	/// <summary>
	/// Clears MobAreaTrigger, which stops Update's release loop. The dead flag on each non-null
	/// enemy is then reset one per frame, while ActivateAffected deactivates objects in parallel.
	/// </summary>
	public virtual  IEnumerator OnTriggerExit( Collider other)
	{
		if (UnityRuntimeServices.Equals(other.tag, "Player"))
		{
			// Runs alongside the loop below. Both walk the same list and yield once per element.
			StartCoroutine_Auto(ActivateAffected(false));
			MobAreaTrigger = false;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected);
			while (enumerator.MoveNext())
			{
				GameObject go = (GameObject) RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));
				if (go == null)
				{
					;
				}
				else
				{
					// As on entry, a missing Health component here throws when the dead flag is
					// written.
					Health health = ((Health) go.GetComponent(typeof(Health)));
					UnityRuntimeServices.Update(enumerator, go);
					health.dead = (bool) false;
					yield return null;
				}
			}
		}
		// This line sits outside the tag check, so any collider leaving the volume, not only the
		// player, resets the release count to zero.
		SpwanNum = (int) 0;
	}

	/// <summary>
	/// Passing true does nothing. Passing false deactivates every non-null enemy and then every
	/// direct child of this transform, one object per frame. SetActiveRecursively also switches off
	/// each object's own children.
	/// </summary>
	public virtual  IEnumerator ActivateAffected(bool state)
	{
		if (!state)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(affected);
			while (enumerator.MoveNext())
			{
				GameObject go = (GameObject) RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));
				if (go == null)
				{
					;
				}
				else
				{
					go.SetActiveRecursively(state);
					UnityRuntimeServices.Update(enumerator, go);
					yield return null;
				}
			}
			// Enumerating a Transform yields its direct children only. Deeper descendants are
			// covered by the recursive deactivation of each child.
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(transform);
			while (enumerator2.MoveNext())
			{
				Transform tr = (Transform) RuntimeServices.Coerce(enumerator2.Current, typeof(Transform));
				tr.gameObject.SetActiveRecursively(state);
				UnityRuntimeServices.Update(enumerator2, tr);
				yield return null;
			}
		}
	}

	public virtual  void OnGUI()
	{
	}

	/// <summary>
	/// Runs every frame, but only does work while the player is inside and fewer than MobMaxCount
	/// enemies have been released. Once SpwanNum reaches MobMaxCount, the loop stops, so
	/// reactivation and KillCount freeze at their last values.
	/// </summary>
	public virtual  void Update()
	{
		bool flag = (bool) true;
		// flag is always true here, so this tests MobAreaTrigger directly.
		if (MobAreaTrigger == flag && SpwanNum < MobMaxCount)
		{
			// fOldTime persists across visits and starts at 0. At a Time.time of 40 with a gap of
			// 12, the first release is immediate, the next comes after 52, and so on.
			if (Time.time > fOldTime + fDisTime)
			{
				fOldTime = (float) Time.time;
				SpwanNum = (int) (SpwanNum + 1);
			}
			// KillCount is rebuilt from zero on every frame, counting only the released slots.
			KillCount = (int) 0;
			int i = (int) 0;
			while (i < SpwanNum)
			{
				// i stays below SpwanNum, which never exceeds MobMaxCount. Null slots count as
				// kills.
				if (affected[i] != null)
				{
					Health health = ((Health) affected[i].GetComponent(typeof(Health)));
					// Only an exact match with maxHealth counts as untouched. Any other value,
					// lower or higher, counts as a kill, and that enemy is not reactivated.
					if (health.health == health.maxHealth)
					{
						// Repeated every frame, so a full-health enemy switched off elsewhere is
						// switched back on while the area is active.
						affected[i].SetActiveRecursively(flag);
					}
					else
					{
						KillCount = (int) (KillCount + 1);
					}
				}
				else
				{
					KillCount = (int) (KillCount + 1);
				}
				i = (int) (i + 1);
			}
		}
	}

	/// <summary>
	/// Deactivates all enemies and child objects through the same frame-spread coroutine that the
	/// exit handler uses.
	/// </summary>
	public virtual  void Main()
	{
		StartCoroutine_Auto(ActivateAffected(false));
	}

	public float fTimeAttack;

	/// <summary>
	/// Seconds between releases, compared against Time.time in Update.
	/// </summary>
	public float fDisTime;

	/// <summary>
	/// The Time.time of the last release. It is never reset on exit, so the gap timer carries over
	/// between visits.
	/// </summary>
	public float fOldTime;

	/// <summary>
	/// The number of leading entries of affected that Update has released. It rises by one per
	/// interval up to MobMaxCount and returns to 0 when any collider exits.
	/// </summary>
	public int SpwanNum;

	/// <summary>
	/// Set by the player entering and cleared by the player leaving. It gates all of Update's work.
	/// </summary>
	public bool MobAreaTrigger;

	/// <summary>
	/// Cleared on player entry and not read elsewhere in this class.
	/// </summary>
	public bool NextDengeonFlag;

	/// <summary>
	/// Ordered list of enemies for this area. Each non-null entry needs a Health component. Null
	/// entries are skipped by the coroutines but count as kills in Update.
	/// </summary>
	public List<GameObject> affected;

	public int A;

	public int B;

	/// <summary>
	/// The number of released slots that are null or not at full health, as of the last frame
	/// Update's loop ran.
	/// </summary>
	public int KillCount;

	/// <summary>
	/// The number of non-null enemies counted during the last player entry, and the upper bound for
	/// SpwanNum.
	/// </summary>
	public int MobMaxCount;

	public int Dengeonid;

	public int DengeonLv;

	/// <summary>
	/// Assigned in Awake and shared by both trigger handlers for drops, the item count, the
	/// selected level and the stage.
	/// </summary>
	public infomation_pc DengeonLvInfo;

	/// <summary>
	/// Fixed base health for Helium enemies, before the stage table bonus is added.
	/// </summary>
	private int HelimHp;

	/// <summary>
	/// Fixed base health for Ore enemies, before the stage table bonus is added.
	/// </summary>
	private int OreHp;

	/// <summary>
	/// Fixed base health for Deker enemies, before the stage table bonus is added.
	/// </summary>
	private int DekerHp;

	/// <summary>
	/// Fixed base health for Bet enemies, before the stage table bonus is added.
	/// </summary>
	private int BetHp;

	/// <summary>
	/// Fixed base health for botdari enemies, before the stage table bonus is added.
	/// </summary>
	private int botdariHp;

	/// <summary>
	/// Holds the first maxHealth recorded for each enemy, keyed by its Health component. Entries
	/// are never removed, so the cached value stays the base for the life of this component.
	/// </summary>
	private Dictionary<Health, int> mobBaseMaxHealth = new Dictionary<Health, int>();
}
