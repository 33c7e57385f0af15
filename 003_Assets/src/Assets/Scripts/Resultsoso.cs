/*
 * Same result screen as the three-dungeon version, but for a box whose stage indices 1 to 4 select
 * the Four to Seven tables. After Potal reports a boss kill, every GUI pass draws counts, a rank,
 * money and experience as digit textures. Potal.ResultInit resets the guards so that money and
 * stage experience are granted once per result. It also marks the quest clear, refills health and
 * mana, and requests a save.
 */
using UnityEngine;

public class Resultsoso : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// bChkExpAdd starts false, so stage experience waits for Potal.ResultInit.
		RebirthMax = 1;
		KillMobMax = 15;
		ClearTimeMax = 100.0f;
		RndValue = 0;
		bChkExpAdd = false;
	}
	
	
	/// <summary>
	/// Acts as the payment guard. It is 0 until the reward is paid, then holds a value from 100 to
	/// 999.
	/// </summary>
	private int RndValue = 0;
	public PotalBoxsoso Potal = null;
	public Health playerHealth = null;
	public playerInventoryList PlayerInven;
	
	public Texture BgResultLeft;
	public Texture BgResultRight;
	
	public float TexPosX = 0;
	public float TexPosY = 0;
	
	// 랭킹 넘버 , 랭킹 별
	public Texture[] NumberIcon;
	public Texture[] NumberLevIcon;
	public Texture[] RankIcon;
	public int RebirthMax = 0;
	public int KillMobMax = 0;
	public float ClearTimeMax = 0;
	/// <summary>
	/// This and the clear-time and stage-experience arrays are indexed by Potal.SelectLevel, so
	/// each needs an entry for every selectable level.
	/// </summary>
	public int[] StageLevel;
	/// <summary>
	/// Its first three entries are rank thresholds, in percentage points below 100.
	/// </summary>
	public int[] RankRateList;
	public float[] FourDengeonClearTime;
	public float[] FiveDengeonClearTime;
	public float[] SixDengeonClearTime;
	public float[] SevenDengeonClearTime;
	private int ChgNumber = 0;
	public playerInventoryList QuestPlayer;

	public float[] StageFour;
	public float[] StageFive;
	public float[] StageSix;
	public float[] StageSeven;
	private bool bChkExpAdd = false;
	private float StageAdd = 0.0f;


	public InventoryWin invens;
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		if(Potal.bBossKill) 
		{
			
			Debug.Log("StageId =" + QuestPlayer.Questinfo.StageClearID + "StageLv =" + QuestPlayer.Questinfo.StageClearLv
			          + "GameStageId =" + Potal.SelectStageIndex + "GameStageLv =" + Potal.SelectLevel);
			// Sets bResultStageClear only when the quest's stage and level equal this run's and
			// the rebirth limit is met. A limit of 0 means any number of rebirths is accepted.
			if(QuestPlayer.Questinfo.bStageClear && QuestPlayer.Questinfo.StageClearID == Potal.SelectStageIndex 
			   && QuestPlayer.Questinfo.StageClearLv == Potal.SelectLevel)
			{
				if(
					QuestPlayer.Questinfo.StageClearRebirth >= playerHealth.DengeonPlayerRebirth || 
					QuestPlayer.Questinfo.StageClearRebirth == 0
			  		)
				{
					QuestPlayer.Questinfo.bResultStageClear = true;
				}
			}
			
			// Consuming ResultInit here turns it into a one-shot reset of both guards.
			if(Potal.ResultInit)
			{
				Potal.ResultInit = false;
				bChkExpAdd = true;
				StageAdd = 0.0f;
				RndValue = 0;
			}
			
			GUI.DrawTexture(new Rect((Screen.width/2)-399.77f,(Screen.height/2)-208.68f,293,400), BgResultLeft);
			GUI.DrawTexture(new Rect((Screen.width/2)+106.28f,(Screen.height/2)-208.68f,293,400), BgResultRight);
			
			////Mob Max
			int KillValue = playerHealth.DengeonMobKillCount;
			int KillMob = 0;
			
			// Three digit textures for the kill count: 58 gives 0, 5 and 8. Indices stay within 0
			// to 9 only for counts under 1000.
			ChgNumber = (int)KillValue/100;
			KillMob = KillValue%100;
			GUI.DrawTexture(new Rect((Screen.width/2) - 301.58f, (Screen.height/2) - 101.21f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/10;
			GUI.DrawTexture(new Rect((Screen.width/2) - 286.58f, (Screen.height/2) - 101.21f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob%10;
			GUI.DrawTexture(new Rect((Screen.width/2) - 271.58f, (Screen.height/2) - 101.21f,23,30), NumberIcon[ChgNumber]);
			
			
			////Rebirth Max
			int RebirthMob = playerHealth.DengeonPlayerRebirth;
			ChgNumber = (int)RebirthMob/10;
			// Draws a single digit for rebirth counts under 10.
			if(ChgNumber != 0)
			{
				GUI.DrawTexture(new Rect((Screen.width/2) - 271.28f, (Screen.height/2) - 62.13f ,23,30), NumberIcon[ChgNumber]);
			}
			
			
			ChgNumber = (int)RebirthMob%10;
			GUI.DrawTexture(new Rect((Screen.width/2) - 256.28f, (Screen.height/2) - 62.13f ,23,30), NumberIcon[ChgNumber]);
			
			
			int NewMyRating = 80;
			int RankIndex = 0;
			float TotalRate = 0;
			int DropPerValue = 0;

			
			if(Potal.SelectStageIndex == 1)
			{
				// Reference time over the player's time, times 100: 45 over 50 gives 90. An index
				// outside 1 to 4 leaves it 0. A time of 0 with a positive reference gives
				// infinity, which takes the top rank.
				TotalRate = (FourDengeonClearTime[Potal.SelectLevel]/Potal.UserClearTime) * 100.0f;
			}
			else if(Potal.SelectStageIndex == 2)
			{
				TotalRate = (FiveDengeonClearTime[Potal.SelectLevel]/Potal.UserClearTime) * 100.0f;
			}
			else if(Potal.SelectStageIndex == 3)
			{
				TotalRate = (SixDengeonClearTime[Potal.SelectLevel]/Potal.UserClearTime) * 100.0f;
			}
			else if(Potal.SelectStageIndex == 4)
			{
				TotalRate = (SevenDengeonClearTime[Potal.SelectLevel]/Potal.UserClearTime) * 100.0f;
			}
			
			//패널티
			int PenalyRate = 10;
			if(playerHealth.MyLevel >= StageLevel[Potal.SelectLevel])
			{
			}
			else
			{
				// Being under the stage's level requirement subtracts 10, so 90 becomes 80.
				TotalRate -= 10.0f;
			}
			
			// A better rate selects a smaller divisor. Say RankRateList holds 15, 30 and 45: 80 is
			// not above 85 but is above 70, which gives rank 1 and divisor 4.
			if(TotalRate >= 100)
			{
				RankIndex = 6;
				PenalyRate =1;
			}
			else if(TotalRate > 100 - RankRateList[0])
			{
				RankIndex = 0;
				PenalyRate = 2;
			}
			else if(TotalRate > 100 - RankRateList[1])
			{
				RankIndex = 1;
				PenalyRate = 4;
			}
			else if(TotalRate > 100 - RankRateList[2])
			{
				RankIndex = 2;
				PenalyRate = 5;
			}
			else
			{
				RankIndex = 3;
				PenalyRate = 5;
			}

			// CurSelectStage indexes TotalDropMoneyTable directly. The entry is cast to int before
			// division: 3000 divided by 4 gives 750.
			int ItemDropPer = (int)PlayerInven.TotalDropMoneyTable[PlayerInven.CurSelectStage] / PenalyRate;
			// Pays once per result. Random.Range(100, 1000) returns 100 to 999, so RndValue never
			// returns to 0 until ResultInit resets it.
			if(RndValue == 0)
			{
				RndValue = Random.Range(100, 1000);
				PlayerInven.GameMoney+=ItemDropPer;
			}
			
			int Lv = (KillValue * 17) + RndValue - (RebirthMob * 100);
		
			// Four digits: 750 gives 0, 7, 5 and 0.
			ChgNumber = (int)ItemDropPer/1000;
			KillMob = ItemDropPer%1000;
			GUI.DrawTexture(new Rect((Screen.width/2)-312.91f,(Screen.height/2)+37.47f,33,40), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/100;
			KillMob = KillMob%100;
			GUI.DrawTexture(new Rect((Screen.width/2)-287.91f,(Screen.height/2)+37.47f,33,40), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/10;
			GUI.DrawTexture(new Rect((Screen.width/2)-262.91f,(Screen.height/2)+37.47f,33,40), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob%10;
			GUI.DrawTexture(new Rect((Screen.width/2)-237.91f,(Screen.height/2)+37.47f,33,40), NumberIcon[ChgNumber]);
			
			//트로피 경험치
			int Tro = KillValue * 17;        
			ChgNumber = (int)Tro/1000;
			KillMob = Tro%1000;
			GUI.DrawTexture(new Rect((Screen.width/2)-228.53f,(Screen.height/2)+134.76f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/100;
			KillMob = KillMob%100;
			GUI.DrawTexture(new Rect((Screen.width/2)-213.53f,(Screen.height/2)+134.76f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/10;
			GUI.DrawTexture(new Rect((Screen.width/2)-198.53f,(Screen.height/2)+134.76f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob%10;
			GUI.DrawTexture(new Rect((Screen.width/2)-183.53f,(Screen.height/2)+134.76f,23,30), NumberIcon[ChgNumber]);
			
			
			GUI.DrawTexture(new Rect((Screen.width/2)+245.43f,(Screen.height/2)-139.32f,120,120), RankIcon[RankIndex]);
			
			// Adds the bonus once and keeps it in StageAdd for the displayed total. An unmatched
			// index adds nothing but still clears the flag.
			if(bChkExpAdd)
			{
				if(Potal.SelectStageIndex == 1)
				{
					playerHealth.MyExp += StageFour[Potal.SelectLevel];
					StageAdd = StageFour[Potal.SelectLevel];
				}
				if(Potal.SelectStageIndex == 2)
				{
					playerHealth.MyExp += StageFive[Potal.SelectLevel];
					StageAdd = StageFive[Potal.SelectLevel];
				}
				if(Potal.SelectStageIndex == 3)
				{
					playerHealth.MyExp += StageSix[Potal.SelectLevel];
					StageAdd = StageSix[Potal.SelectLevel];
				}
				if(Potal.SelectStageIndex == 4)
				{
					playerHealth.MyExp += StageSeven[Potal.SelectLevel];
					StageAdd = StageSeven[Potal.SelectLevel];
				}
				bChkExpAdd = false;
			}
			
			
			//트로피 경험치
			int ExpTotal = ((int)playerHealth.ExpAddDengeon) + ((int)StageAdd);        
			ChgNumber = (int)ExpTotal/1000;
			KillMob = ExpTotal%1000;
			GUI.DrawTexture(new Rect((Screen.width/2)+298.19f,(Screen.height/2)+74.94f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/100;
			KillMob = KillMob%100;
			GUI.DrawTexture(new Rect((Screen.width/2)+313.19f,(Screen.height/2)+74.94f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob/10;
			GUI.DrawTexture(new Rect((Screen.width/2)+328.19f,(Screen.height/2)+74.94f,23,30), NumberIcon[ChgNumber]);
			
			ChgNumber = KillMob%10;
			GUI.DrawTexture(new Rect((Screen.width/2)+343.19f,(Screen.height/2)+74.94f,23,30), NumberIcon[ChgNumber]);
			
			
			// Runs on every pass while bBossKill stays set, not just the first.
			playerHealth.health = playerHealth.maxHealth;
			playerHealth.Mana = playerHealth.maxMana;
            invens.bGameSave = true;

		}
	}
}
