/*
 * Keeps up to three character save slots as XML files in the app's persistent data folder and
 * passes loaded values to a CharicSelect component. Save and DelCharicSave fill the shared
 * UserSaveData instance field by field, serialize it into the _data string, then hand that string
 * to the slot's CreateXML method. Load runs the other way: a LoadXML method puts the file text
 * into _data, which is then deserialized and partly copied onto CharicSct. The slot id picks the
 * file name suffix, and ids other than 1, 2 or 3 read and write no file. UserSaveData is the
 * public-field record that XmlSerializer turns into and out of XML.
 */
using UnityEngine;
using System.Xml; 
using System.Xml.Serialization; 
using System.IO; 
using System.Text;


/// <summary>
/// Holds one UserSaveData and one XML string between steps, so each public call must finish its
/// serialize-then-write or read-then-deserialize pair before another call reuses _data.
/// </summary>
public class CharicSelectSaveLoad : MonoBehaviour {
	
	/// <summary>
	/// Receives the fields Load reads back; it must be assigned before Load runs, because Load
	/// writes to it without a null check.
	/// </summary>
	public CharicSelect CharicSct;
	/// <summary>
	/// Created in Start and replaced by the deserialized object in Load, so calling Save or
	/// DelCharicSave before Start runs dereferences null.
	/// </summary>
	private UserSaveData myData;	// Versions of the items it is saving
	/// <summary>
	/// Serialized XML text passed between the serialize helpers and the CreateXML and LoadXML file
	/// methods; it holds whatever was last written or read, from any slot.
	/// </summary>
	private string _data;
	
	void Start() {
		// A fresh instance carries the array lengths declared in UserSaveData, which the fixed
		// loop bounds in Save and DelCharicSave depend on.
		myData = new UserSaveData();
	}
	void Update () {
		
	}
	
	/// <summary>
	/// Empties a slot by overwriting its file with a blank record rather than deleting the file:
	/// level 0, empty name, zero counters and false quest flags, with equipment ids of 100. Because
	/// Load copies MyLevel straight onto CharicSct, a slot cleared here reads back with MyLevel 0,
	/// the same value Load sets when the file is missing. An id outside 1 to 3 still resets and
	/// serializes myData but writes nothing.
	/// </summary>
	public void DelCharicSave(int id) {
		myData.MyLevel		   = 0;
		myData.Name 			      = string.Empty;
		myData.Rebirth 	   = 0;
		myData.Exp 				   = 0;
		myData.SkillPoint  = 0;
		myData.Job 				   = 0;
		myData.GameMoney   = 0;
		myData.CashMoney   = 0;	
		myData.CurStartTownPos = 0;
		int i;
		// The bound 18 equals the length of all five slot arrays in UserSaveData; a larger bound
		// would throw IndexOutOfRangeException, and a smaller one would leave old values in the
		// tail.
		for(i=0; i<18; i++) {	// DB ItemSlot
			myData.ItemSlotIndex[i]              = 0;
			myData.JacketSlotIndex[i]            = 0;
			myData.UseItemSlotIndex[i]           = 0;
			myData.ItemSlotLvIndex[i] 	         = 0;
			myData.UseItemSlotSize[i]     = 0;
		}
		for(i=0; i<7; i++) {	//아이템을 착용하지 않았을 때 
			// All 7 entries get 100, not 0, matching the value Save writes for a new character.
			myData.EqItemIdList[i]               = 100; //아이템을 착용하지 않았을 때 
		}
		
		for(i=0; i<11; i++) {	// DB SkillTree
			myData.SkillTreeLv[i]                = 0;
		}
		for(i=0; i<3;  i++) {	// DB Still
			myData.StillEqList[i] = 0;
		}
		for(i=0; i<3;  i++) {	// DB StillEqPos
			// SkillEqPosList holds Vector2 structs, and an array element is itself a variable, so
			// setting x and y here changes the stored entry rather than a copy.
			myData.SkillEqPosList[i].x           = 0;
			myData.SkillEqPosList[i].y           = 0;
		}
			
			// 퀘스트 처리상황 저장
		myData.bQuestHelMobKillCount			    = false;
		myData.bQuestOreMobKillCount			    = false;			
		myData.bQuestBossHelMobKillCount			= false;
		myData.bQuestBetMobKillCount			    = false;
		myData.bQuestbotdariMobKillCount			= false;
		myData.bQuestmoiMobKillCount			    = false;
		myData.bQuestKelterMobKillCount			    = false;
		myData.bQuestCombinLv				    = false;
		myData.bQuestResultCombinLv				    = false;
		myData.QuestCombinLvType			    = 0;
		myData.QuestCombinLvItem				    = 0;	
		myData.bQuestCombinCryStalLv			    = false;
		myData.bQuestResultCrytalCombinLv		    = false;
		myData.QuestCombinCryStalLvType		        = 0;
		myData.QuestCombinCryStalLvItem		        = 0;
		myData.bQuestDeliver					    = false;
		myData.bQuestResultDeliver			        = false;
		myData.DecDeliverNpcID				        = 0;
		myData.SrcDeliverNpcID				        = 0;
		myData.bQuestSell						    = false;
		myData.bQuestResultSell				        = false;
		myData.QuestSellId					        = 0;	
		myData.QuestSellType				        = 0;
		myData.bQuestSkillLearn				        = false;
		myData.bQuestResultSkillLearn			    = false;
		myData.bStageClear					        = false;
		myData.bResultStageClear				    = false;
		myData.StageClearID					        = 0;
		myData.StageClearLv					        = 0;
		myData.StageClearRebirth				    = 0;
		myData.bQuestItemCollection			        = false;
		myData.QuestDropMob					        = 0;
		myData.QuestItemCollectionID			    = 0;
		myData.QuestItemCollectionCount		        = 0;
		myData.QuestBossMobKillCount			    = 0;
		myData.QuestHelMobKillCount			        = 0;
		myData.QuestOreMobKillCount			        = 0;						
		myData.QuestBossHelMobKillCount		        = 0;
		myData.QuestBetMobKillCount			        = 0;
		myData.QuestbotdariMobKillCount		        = 0;
		myData.QuestmoiMobKillCount			        = 0;
		myData.QuestKelterMobKillCount			    = 0;
		myData.QuestHelMobKillStage			        = 0;
		myData.QuestHelMobKillDengeon			    = 0;
		myData.QuestOreMobKillStage			        = 0;
		myData.QuestOreMobKillDengeon			    = 0;
		myData.QuestHelBossMobKillStage		        = 0;
		myData.QuestHelBossMobKillDengeon		    = 0;
		myData.QuestBetMobKillStage			        = 0;
		myData.QuestBetMobKillDengeon			    = 0;
		myData.QuestBotdariMobKillStage		        = 0;
		myData.QuestBotdariMobKillDengeon		    = 0;
		myData.QuestKelterMobKillStage		        = 0;
		myData.QuestKelterMobKillDengeon		    = 0;
		myData.QuestMoiMobKillStage			        = 0;
		myData.QuestMoiMobKillDengeon			    = 0;
		
		myData.QuestProgressCount				    = 0;// 현재 진행중인 퀘스트 갯수
		// Indexes 0 through 29 cover the whole 30-element QuestID array.
		myData.QuestID[0]					        = 0;// 진행중인 퀘스트 ID
		myData.QuestID[1]					        = 0;
		myData.QuestID[2]					        = 0;
		myData.QuestID[3]					        = 0;
		myData.QuestID[4]					        = 0;
		myData.QuestID[5]					        = 0;				
		myData.QuestID[6]					        = 0;
		myData.QuestID[7]					        = 0;
		myData.QuestID[8]					        = 0;
		myData.QuestID[9]					        = 0;					
		myData.QuestID[10]					        = 0;
		myData.QuestID[11]					        = 0;
		myData.QuestID[12]					        = 0;
		myData.QuestID[13]					        = 0;
		myData.QuestID[14]					        = 0;
		myData.QuestID[15]					        = 0;
		myData.QuestID[16]					        = 0;
		myData.QuestID[17]					        = 0;
		myData.QuestID[18]					        = 0;
		myData.QuestID[19]					        = 0;
		myData.QuestID[20]					        = 0;
		myData.QuestID[21]					        = 0;
		myData.QuestID[22]					        = 0;				
		myData.QuestID[23]					        = 0;
		myData.QuestID[24]					        = 0;
		myData.QuestID[25]					        = 0;
		myData.QuestID[26]					        = 0;
		myData.QuestID[27]					        = 0;
		myData.QuestID[28]					        = 0;				
		myData.QuestID[29]					        = 0;
		
		
		myData.QuestCompleteCount				    = 0;// 완료된 진행중인 퀘스트 갯수
		// Indexes 0 through 69 cover the whole 70-element QuestCompleteID array.
		myData.QuestCompleteID[0]				    = 0;// 완료된 퀘스트 ID
		myData.QuestCompleteID[1]				    = 0;
		myData.QuestCompleteID[2]				    = 0;				
		myData.QuestCompleteID[3]				    = 0;
		myData.QuestCompleteID[4]				    = 0;
		myData.QuestCompleteID[5]				    = 0;
		myData.QuestCompleteID[6]				    = 0;
		myData.QuestCompleteID[7]				    = 0;
		myData.QuestCompleteID[8]				    = 0;
		myData.QuestCompleteID[9]				    = 0;				
		myData.QuestCompleteID[10]			        = 0;
		myData.QuestCompleteID[11]			        = 0;
		myData.QuestCompleteID[12]			        = 0;				
		myData.QuestCompleteID[13]			        = 0;
		myData.QuestCompleteID[14]			        = 0;
		myData.QuestCompleteID[15]			        = 0;
		myData.QuestCompleteID[16]			        = 0;
		myData.QuestCompleteID[17]			        = 0;
		myData.QuestCompleteID[18]			        = 0;
		myData.QuestCompleteID[19]			        = 0;				
		myData.QuestCompleteID[20]			        = 0;
		myData.QuestCompleteID[21]			        = 0;
		myData.QuestCompleteID[22]			        = 0;
		myData.QuestCompleteID[23]			        = 0;
		myData.QuestCompleteID[24]			        = 0;				
		myData.QuestCompleteID[25]			        = 0;
		myData.QuestCompleteID[26]			        = 0;
		myData.QuestCompleteID[27]			        = 0;
		myData.QuestCompleteID[28]			        = 0;
		myData.QuestCompleteID[29]			        = 0;				
		myData.QuestCompleteID[30]			        = 0;
		myData.QuestCompleteID[31]			        = 0;
		myData.QuestCompleteID[32]			        = 0;
		myData.QuestCompleteID[33]			        = 0;				
		myData.QuestCompleteID[34]			        = 0;
		myData.QuestCompleteID[35]			        = 0;
		myData.QuestCompleteID[36]			        = 0;
		myData.QuestCompleteID[37]			        = 0;				
		myData.QuestCompleteID[38]			        = 0;
		myData.QuestCompleteID[39]			        = 0;
		myData.QuestCompleteID[40]			        = 0;
		myData.QuestCompleteID[41]			        = 0;				
		myData.QuestCompleteID[42]			        = 0;
		myData.QuestCompleteID[43]			        = 0;
		myData.QuestCompleteID[44]			        = 0;
		myData.QuestCompleteID[45]			        = 0;				
		myData.QuestCompleteID[46]			        = 0;
		myData.QuestCompleteID[47]			        = 0;
		myData.QuestCompleteID[48]			        = 0;
		myData.QuestCompleteID[49]			        = 0;				
		myData.QuestCompleteID[50]			        = 0;
		myData.QuestCompleteID[51]			        = 0;
		myData.QuestCompleteID[52]			        = 0;
		myData.QuestCompleteID[53]			        = 0;				
		myData.QuestCompleteID[54]			        = 0;
		myData.QuestCompleteID[55]			        = 0;
		myData.QuestCompleteID[56]			        = 0;
		myData.QuestCompleteID[57]			        = 0;				
		myData.QuestCompleteID[58]			        = 0;
		myData.QuestCompleteID[59]			        = 0;
		myData.QuestCompleteID[60]			        = 0;
		myData.QuestCompleteID[61]			        = 0;				
		myData.QuestCompleteID[62]			        = 0;
		myData.QuestCompleteID[63]			        = 0;
		myData.QuestCompleteID[64]			        = 0;
		myData.QuestCompleteID[65]			        = 0;				
		myData.QuestCompleteID[66]			        = 0;
		myData.QuestCompleteID[67]			        = 0;
		myData.QuestCompleteID[68]			        = 0;
		myData.QuestCompleteID[69]			        = 0;		
		
		// Serialization must come before the file write, because the CreateXML methods take no
		// argument and write whatever _data holds at that moment.
		_data    = SerializeObject(myData);
		
		// Id 1, 2 and 3 map to WriteLines1.xml, WriteLines2.xml and WriteLines3.xml; any other id
		// leaves the disk untouched.
		if(id == 1) CreateXML1();
		else if(id == 2) CreateXML2();
		else if(id == 3) CreateXML3();
	}
		/// <summary>
		/// Starts a new character in the given slot with level 1, rebirth 10, 1 skill point, job 1
		/// and 5000 game money, plus the same empty inventory, skill and quest state that
		/// DelCharicSave writes, then saves. For example, Save(2, "Hero") replaces WriteLines2.xml
		/// with a record whose Name is Hero and MyLevel is 1, whatever that slot held before. The
		/// name is stored exactly as given.
		/// </summary>
		public void Save(int id, string Name) {
		myData.MyLevel		    = 1;
		myData.Name 			= Name;
		myData.Rebirth 	        = 10;
		myData.Exp 				= 0;
		myData.SkillPoint       = 1;
		myData.Job 				= 1;
		myData.GameMoney        = 5000;
		myData.CashMoney        = 0;
		myData.CurStartTownPos  = 0;
		
		int i;
		// Same fixed bounds as in DelCharicSave; they must stay equal to the array lengths in
		// UserSaveData.
		for(i=0; i<18; i++) {	// DB ItemSlot
			myData.ItemSlotIndex[i]      = 0;
			myData.JacketSlotIndex[i]    = 0;
			myData.UseItemSlotIndex[i]   = 0;
			myData.ItemSlotLvIndex[i]    = 0;
			myData.UseItemSlotSize[i]    = 0;
		}
		for(i=0; i<7; i++) {	//아이템을 착용하지 않았을 때 
			// 100 fills each of the 7 equipment entries, as in DelCharicSave.
			myData.EqItemIdList[i]       = 100;
		}
		for(i=0; i<11; i++) {	// DB SkillTree
			myData.SkillTreeLv[i]        = 0;
		}
		for(i=0; i<3;  i++) {	// DB Still
			myData.StillEqList[i]        = 0;
		}
		for(i=0; i<3;  i++) {	// DB StillEqPos
			// Each Vector2 entry is changed in place through the array element, as in
			// DelCharicSave.
			myData.SkillEqPosList[i].x   = 0;
			myData.SkillEqPosList[i].y   = 0;
		}
			
		// 퀘스트 처리상황 저장
		myData.bQuestHelMobKillCount			= false;
		myData.bQuestOreMobKillCount			= false;			
		myData.bQuestBossHelMobKillCount		= false;
		myData.bQuestBetMobKillCount			= false;
		myData.bQuestbotdariMobKillCount			= false;
		myData.bQuestmoiMobKillCount			= false;
		myData.bQuestKelterMobKillCount			= false;
		myData.bQuestCombinLv				= false;
		myData.bQuestResultCombinLv			= false;
		myData.QuestCombinLvType			= 0;
		myData.QuestCombinLvItem			= 0;	
		myData.bQuestCombinCryStalLv			= false;
		myData.bQuestResultCrytalCombinLv		= false;
		myData.QuestCombinCryStalLvType			= 0;
		myData.QuestCombinCryStalLvItem			= 0;
		myData.bQuestDeliver				= false;
		myData.bQuestResultDeliver			= false;
		myData.DecDeliverNpcID				= 0;
		myData.SrcDeliverNpcID				= 0;
		myData.bQuestSell				= false;
		myData.bQuestResultSell				= false;
		myData.QuestSellId				= 0;	
		myData.QuestSellType				= 0;
		myData.bQuestSkillLearn				= false;
		myData.bQuestResultSkillLearn			= false;
		myData.bStageClear				= false;
		myData.bResultStageClear			= false;
		myData.StageClearID				= 0;
		myData.StageClearLv				= 0;
		myData.StageClearRebirth			= 0;
		myData.bQuestItemCollection			= false;
		myData.QuestDropMob				= 0;
		myData.QuestItemCollectionID			= 0;
		myData.QuestItemCollectionCount			= 0;
		myData.QuestBossMobKillCount			= 0;
		myData.QuestHelMobKillCount			= 0;
		myData.QuestOreMobKillCount			= 0;						
		myData.QuestBossHelMobKillCount			= 0;
		myData.QuestBetMobKillCount			= 0;
		myData.QuestbotdariMobKillCount			= 0;
		myData.QuestmoiMobKillCount			= 0;
		myData.QuestKelterMobKillCount			= 0;
		myData.QuestHelMobKillStage			= 0;
		myData.QuestHelMobKillDengeon			= 0;
		myData.QuestOreMobKillStage			= 0;
		myData.QuestOreMobKillDengeon			= 0;
		myData.QuestHelBossMobKillStage			= 0;
		myData.QuestHelBossMobKillDengeon		= 0;
		myData.QuestBetMobKillStage			= 0;
		myData.QuestBetMobKillDengeon			= 0;
		myData.QuestBotdariMobKillStage			= 0;
		myData.QuestBotdariMobKillDengeon		= 0;
		myData.QuestKelterMobKillStage			= 0;
		myData.QuestKelterMobKillDengeon		= 0;
		myData.QuestMoiMobKillStage			= 0;
		myData.QuestMoiMobKillDengeon			= 0;
		
		myData.QuestProgressCount			= 0;// 현재 진행중인 퀘스트 갯수
		myData.QuestID[0]				= 0;// 진행중인 퀘스트 ID
		myData.QuestID[1]				= 0;
		myData.QuestID[2]				= 0;
		myData.QuestID[3]				= 0;
		myData.QuestID[4]				= 0;
		myData.QuestID[5]				= 0;				
		myData.QuestID[6]				= 0;
		myData.QuestID[7]				= 0;
		myData.QuestID[8]				= 0;
		myData.QuestID[9]				= 0;					
		myData.QuestID[10]				= 0;
		myData.QuestID[11]				= 0;
		myData.QuestID[12]				= 0;
		myData.QuestID[13]				= 0;
		myData.QuestID[14]				= 0;
		myData.QuestID[15]				= 0;
		myData.QuestID[16]				= 0;
		myData.QuestID[17]				= 0;
		myData.QuestID[18]				= 0;
		myData.QuestID[19]				= 0;
		myData.QuestID[20]				= 0;
		myData.QuestID[21]				= 0;
		myData.QuestID[22]				= 0;				
		myData.QuestID[23]				= 0;
		myData.QuestID[24]				= 0;
		myData.QuestID[25]				= 0;
		myData.QuestID[26]				= 0;
		myData.QuestID[27]				= 0;
		myData.QuestID[28]				= 0;				
		myData.QuestID[29]				= 0;
		
		
		myData.QuestCompleteCount			= 0;// 완료된 진행중인 퀘스트 갯수
		myData.QuestCompleteID[0]			= 0;// 완료된 퀘스트 ID
		myData.QuestCompleteID[1]			= 0;
		myData.QuestCompleteID[2]			= 0;				
		myData.QuestCompleteID[3]			= 0;
		myData.QuestCompleteID[4]			= 0;
		myData.QuestCompleteID[5]			= 0;
		myData.QuestCompleteID[6]			= 0;
		myData.QuestCompleteID[7]			= 0;
		myData.QuestCompleteID[8]			= 0;
		myData.QuestCompleteID[9]			= 0;				
		myData.QuestCompleteID[10]			= 0;
		myData.QuestCompleteID[11]			= 0;
		myData.QuestCompleteID[12]			= 0;				
		myData.QuestCompleteID[13]			= 0;
		myData.QuestCompleteID[14]			= 0;
		myData.QuestCompleteID[15]			= 0;
		myData.QuestCompleteID[16]			= 0;
		myData.QuestCompleteID[17]			= 0;
		myData.QuestCompleteID[18]			= 0;
		myData.QuestCompleteID[19]			= 0;				
		myData.QuestCompleteID[20]			= 0;
		myData.QuestCompleteID[21]			= 0;
		myData.QuestCompleteID[22]			= 0;
		myData.QuestCompleteID[23]			= 0;
		myData.QuestCompleteID[24]			= 0;				
		myData.QuestCompleteID[25]			= 0;
		myData.QuestCompleteID[26]			= 0;
		myData.QuestCompleteID[27]			= 0;
		myData.QuestCompleteID[28]			= 0;
		myData.QuestCompleteID[29]			= 0;				
		myData.QuestCompleteID[30]			= 0;
		myData.QuestCompleteID[31]			= 0;
		myData.QuestCompleteID[32]			= 0;
		myData.QuestCompleteID[33]			= 0;				
		myData.QuestCompleteID[34]			= 0;
		myData.QuestCompleteID[35]			= 0;
		myData.QuestCompleteID[36]			= 0;
		myData.QuestCompleteID[37]			= 0;				
		myData.QuestCompleteID[38]			= 0;
		myData.QuestCompleteID[39]			= 0;
		myData.QuestCompleteID[40]			= 0;
		myData.QuestCompleteID[41]			= 0;				
		myData.QuestCompleteID[42]			= 0;
		myData.QuestCompleteID[43]			= 0;
		myData.QuestCompleteID[44]			= 0;
		myData.QuestCompleteID[45]			= 0;				
		myData.QuestCompleteID[46]			= 0;
		myData.QuestCompleteID[47]			= 0;
		myData.QuestCompleteID[48]			= 0;
		myData.QuestCompleteID[49]			= 0;				
		myData.QuestCompleteID[50]			= 0;
		myData.QuestCompleteID[51]			= 0;
		myData.QuestCompleteID[52]			= 0;
		myData.QuestCompleteID[53]			= 0;				
		myData.QuestCompleteID[54]			= 0;
		myData.QuestCompleteID[55]			= 0;
		myData.QuestCompleteID[56]			= 0;
		myData.QuestCompleteID[57]			= 0;				
		myData.QuestCompleteID[58]			= 0;
		myData.QuestCompleteID[59]			= 0;
		myData.QuestCompleteID[60]			= 0;
		myData.QuestCompleteID[61]			= 0;				
		myData.QuestCompleteID[62]			= 0;
		myData.QuestCompleteID[63]			= 0;
		myData.QuestCompleteID[64]			= 0;
		myData.QuestCompleteID[65]			= 0;				
		myData.QuestCompleteID[66]			= 0;
		myData.QuestCompleteID[67]			= 0;
		myData.QuestCompleteID[68]			= 0;
		myData.QuestCompleteID[69]			= 0;			
		
		// The CreateXML call below writes this string, so it has to be refreshed first or the
		// previous record would be written.
		_data    = SerializeObject(myData);
		
		// Only ids 1 to 3 reach a file; other ids end here with nothing saved.
		if(id == 1) CreateXML1();
		else if(id == 2) CreateXML2();
		else if(id == 3) CreateXML3();
	}
	/// <summary>
	/// Reads the slot's file into _data, deserializes it into a new UserSaveData that replaces
	/// myData, and copies level, name, rebirth, experience, both money values and the start town
	/// onto CharicSct. Only these seven values reach CharicSct; skill, inventory and quest data
	/// stay in myData. If the file is absent or id is not 1 to 3, CharicSct.MyLevel becomes 0 and
	/// its other fields keep their previous values.
	/// </summary>
	public void Load(int id) {
		bool load = false;
		if(id == 1) load = LoadXML1();
		else if(id == 2) load = LoadXML2();
		else if(id == 3) load = LoadXML3();
		
		if(load) {
			// Deserializes the text the LoadXML call above just put into _data; malformed XML
			// makes XmlSerializer throw InvalidOperationException, which propagates to the caller.
			myData = (UserSaveData)DeserializeObject(_data);
			
			CharicSct.MyLevel             = myData.MyLevel;
			CharicSct.CharicterName       = myData.Name;
			CharicSct.Rebirth    = myData.Rebirth;
			CharicSct.MyExp               = myData.Exp;
			CharicSct.GameMoney           = myData.GameMoney;
			CharicSct.CashMoney           = myData.CashMoney;
			CharicSct.CurStartTownPos     = myData.CurStartTownPos;
		}
		else {
			// 0 is also the level a slot cleared by DelCharicSave loads with, so a missing file
			// and an emptied slot both reach CharicSct as MyLevel 0.
			CharicSct.MyLevel             = 0;
		}
	}
	
	/// <summary>
	/// Decodes the serialized bytes as UTF-8 into the string that SerializeObject returns.
	/// </summary>
	private string UTF8ByteArrayToString(byte[] characters) {
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}
	/// <summary>
	/// Encodes stored XML text back into UTF-8 bytes so DeserializeObject can read it from a
	/// MemoryStream.
	/// </summary>
	private byte[] StringToUTF8ByteArray(string pXmlString) {
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	/// <summary>
	/// Builds the XML in memory: XmlSerializer writes the object through an XmlTextWriter into a
	/// MemoryStream using UTF-8, and the stream's bytes are decoded back into a string. The
	/// serializer is created for UserSaveData whatever the parameter's declared type, so pObject
	/// must be a UserSaveData or Serialize throws.
	/// </summary>
	private string SerializeObject(object pObject) {
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(UserSaveData));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		// BaseStream is the MemoryStream given to the writer, so ToArray below returns the bytes
		// just serialized.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
	/// <summary>
	/// Reverses SerializeObject: the string becomes UTF-8 bytes in a MemoryStream and XmlSerializer
	/// reads a UserSaveData from them, returned as object for Load to cast.
	/// </summary>
	private object DeserializeObject(string pXmlizedString) {
		XmlSerializer xs = new XmlSerializer(typeof(UserSaveData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		return xs.Deserialize(memoryStream);
	}
	/// <summary>
	/// Writes _data to WriteLines1.xml in Application.persistentDataPath, a folder Unity keeps
	/// between runs. An existing file is deleted first, so the file ends up holding only the new
	/// text.
	/// </summary>
	private void CreateXML1() {
		string savefile = Application.persistentDataPath + "/WriteLines1.xml";
		StreamWriter writer; 
		FileInfo t = new FileInfo(savefile); 
		if(!t.Exists) {
			writer = t.CreateText();
		}else {
			t.Delete();
			writer = t.CreateText();
		}
		writer.Write(_data);//wriiting Line
		// Close flushes the StreamWriter's buffer to disk and releases the file so LoadXML1 can
		// open it later.
		writer.Close();
		Debug.Log("File written.");
	}
	/// <summary>
	/// Same as CreateXML1 but for slot 2, writing WriteLines2.xml.
	/// </summary>
	private void CreateXML2() {
		string savefile = Application.persistentDataPath + "/WriteLines2.xml";
		StreamWriter writer; 
		FileInfo t = new FileInfo(savefile); 
		if(!t.Exists) {
			writer = t.CreateText();
		}else {
			t.Delete();
			writer = t.CreateText();
		}
		writer.Write(_data);//wriiting Line
		writer.Close();
		Debug.Log("File written.");
	}
	/// <summary>
	/// Same as CreateXML1 but for slot 3, writing WriteLines3.xml.
	/// </summary>
	private void CreateXML3() {
		string savefile = Application.persistentDataPath + "/WriteLines3.xml";
		StreamWriter writer; 
		FileInfo t = new FileInfo(savefile); 
		if(!t.Exists) {
			writer = t.CreateText();
		}else {
			t.Delete();
			writer = t.CreateText();
		}
		writer.Write(_data);//wriiting Line
		writer.Close();
		Debug.Log("File written.");
	}
	/// <summary>
	/// Reads WriteLines1.xml into _data and returns true, or returns false without touching _data
	/// when the file is absent. Load deserializes only after a true result, since a false result
	/// leaves the text from some earlier call in _data.
	/// </summary>
	private bool LoadXML1() {
		string savefile = Application.persistentDataPath + "/WriteLines1.xml"; 
		StreamReader r; 
		FileInfo t = new FileInfo(savefile);
		if(t.Exists) {
			try {
				r = File.OpenText(savefile); 
			}catch(FileNotFoundException ) { 
				Debug.Log("File sssss");
				return false;
			}
			string _info = r.ReadToEnd(); 
			r.Close(); 
			// Storing into the shared field is how the text reaches DeserializeObject in Load; the
			// method itself returns only a success flag.
			_data = _info;
			
			return true;
		}else return false;
	}
	/// <summary>
	/// Same as LoadXML1 but for slot 2, reading WriteLines2.xml.
	/// </summary>
	private bool LoadXML2() {
		string savefile = Application.persistentDataPath + "/WriteLines2.xml"; 
		StreamReader r; 
		FileInfo t = new FileInfo(savefile);
		if(t.Exists) {
			try {
				r = File.OpenText(savefile); 
			}catch(FileNotFoundException ) { 
				Debug.Log("File sssss");
				return false;
			}
			string _info = r.ReadToEnd(); 
			r.Close(); 
			_data = _info;
			
			return true;
		}else return false;
	}
	/// <summary>
	/// Same as LoadXML1 but for slot 3, reading WriteLines3.xml.
	/// </summary>
	private bool LoadXML3() {
		string savefile = Application.persistentDataPath + "/WriteLines3.xml"; 
		StreamReader r; 
		FileInfo t = new FileInfo(savefile);
		if(t.Exists) {
			try {
				r = File.OpenText(savefile); 
			}catch(FileNotFoundException ) { 
				Debug.Log("File sssss");
				return false;
			}
			string _info = r.ReadToEnd(); 
			r.Close(); 
			_data = _info;
			
			return true;
		}else return false;
	}
}
/// <summary>
/// Flat record read and written by XmlSerializer; every member is a public field so it appears in
/// the XML, and the implicit parameterless constructor lets the serializer create instances. The
/// array fields start at fixed lengths that the loops in CharicSelectSaveLoad assume.
/// </summary>
public class UserSaveData {
    public int MyLevel;
    public string Name;
    public int Rebirth;
    public float Exp;
    public int SkillPoint;
    public int Job;
    public int GameMoney;
    public int CashMoney;	
    public int CurStartTownPos;

	/// <summary>
	/// Five 18-entry inventory arrays, all cleared together by one loop in Save and DelCharicSave.
	/// </summary>
	public int[] ItemSlotIndex     = new int[18];
	public int[] JacketSlotIndex   = new int[18];
	public int[] UseItemSlotIndex  = new int[18];
	public int[] ItemSlotLvIndex  = new int[18];
	public int[] UseItemSlotSize  = new int[18];

	/// <summary>
	/// 11 entries, matching the loop bound used when Save and DelCharicSave reset it.
	/// </summary>
	public int[] SkillTreeLv       = new int[11];	// 게임에서 스킬의 개수가 11개이다.
	public int[] StillEqList       = new int[3];	// 무공목록을 담을 공간
	/// <summary>
	/// Three positions whose x and y Save and DelCharicSave set to 0 one by one.
	/// </summary>
	public Vector2[] SkillEqPosList = new Vector2[3];
	public int[] EqItemIdList       = new int[7];	// 착용중인 아이템ID 담을 공간

	// 퀘스트 처리상황 저장
	public bool bQuestHelMobKillCount;
	public bool bQuestOreMobKillCount;			// 석두 몬스터 퀘스트 100마리 테스트 완료
	public bool bQuestBossHelMobKillCount;
	public bool bQuestBetMobKillCount;
	public bool bQuestbotdariMobKillCount;
	public bool bQuestmoiMobKillCount;
	public bool bQuestKelterMobKillCount;

	/// <summary>
	/// QuestBossMobKillCount has no matching bool in the flag group above; Save and DelCharicSave
	/// still reset it to 0 with the other counters.
	/// </summary>
	public int QuestBossMobKillCount;
	public int QuestHelMobKillCount;
	public int QuestOreMobKillCount;						// 석두 몬스터 퀘스트 100마리 테스트 완료
	public int QuestBossHelMobKillCount;
	public int QuestBetMobKillCount;
	public int QuestbotdariMobKillCount;
	public int QuestmoiMobKillCount;
	public int QuestKelterMobKillCount;

	/// <summary>
	/// Stage and dungeon pairs, one pair per monster type, all reset to 0 by Save and
	/// DelCharicSave.
	/// </summary>
	public int QuestHelMobKillStage;
	public int QuestHelMobKillDengeon;
	public int QuestOreMobKillStage;
	public int QuestOreMobKillDengeon;
	public int QuestHelBossMobKillStage;
	public int QuestHelBossMobKillDengeon;
	public int QuestBetMobKillStage;
	public int QuestBetMobKillDengeon;
	public int QuestBotdariMobKillStage;
	public int QuestBotdariMobKillDengeon;
	public int QuestKelterMobKillStage;
	public int QuestKelterMobKillDengeon;
	public int QuestMoiMobKillStage;
	public int QuestMoiMobKillDengeon;

	/// <summary>
	/// A fixed 30 slots regardless of QuestProgressCount; Save and DelCharicSave zero every slot
	/// along with the count.
	/// </summary>
	public int[] QuestID = new int[30];			// 진행중인 퀘스트 ID
	public int QuestProgressCount;				// 현재 진행중인 퀘스트 갯수
	public int QuestCompleteCount;				// 완료된 진행중인 퀘스트 갯수
	/// <summary>
	/// A fixed 70 slots regardless of QuestCompleteCount; Save and DelCharicSave zero every slot
	/// along with the count.
	/// </summary>
	public int[] QuestCompleteID = new int[70];				// 완료된 퀘스트 ID
	public bool bQuestCombinLv;
	public bool bQuestResultCombinLv;
	public int QuestCombinLvType;
	public int QuestCombinLvItem;
	public bool bQuestCombinCryStalLv;
	public bool bQuestResultCrytalCombinLv;
	public int QuestCombinCryStalLvType;
	public int QuestCombinCryStalLvItem;
	public bool bQuestDeliver;					// 지원이 왔다갔다 퀘스트
	public bool bQuestResultDeliver;			// 지원이 왔다갔다 퀘스트
	/// <summary>
	/// Save and DelCharicSave reset both NPC ids to 0 together with the delivery flags.
	/// </summary>
	public int DecDeliverNpcID;
	public int SrcDeliverNpcID;
	public bool bQuestSell;
	public bool bQuestResultSell;
	public int QuestSellId;
	public int QuestSellType;//0:크리스탈, 1:장비, 2:없음
	public bool bQuestSkillLearn;				// 스킬배우기 퀘스트
	public bool bQuestResultSkillLearn;			// 스킬배우기 퀘스트
	public bool bStageClear;
	public bool bResultStageClear;
	/// <summary>
	/// Save and DelCharicSave reset these three values to 0 together with both stage flags.
	/// </summary>
	public int StageClearID;
	public int StageClearLv;
	public int StageClearRebirth;
	public bool bQuestItemCollection;			// 아이템 채집
	public int QuestDropMob;
	public int QuestItemCollectionID;
	public int QuestItemCollectionCount;
}
