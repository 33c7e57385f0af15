/*
 * Works out which quest each of ten NPC dialogue components should offer next, using a quest table
 * read from XML data and the player's saved quest lists. Start sorts the table's quest IDs into
 * one array per NPC, in table order. On the first Update, the player's completed and in-progress
 * quest IDs are mapped back to table rows and counted per NPC. Every frame after that, each NPC's
 * bQuestEvent flag is consumed: the finished quest's slot is zeroed, the next slot becomes that
 * NPC's QuestNextID, and bQuestResiveEvent is raised. An NPC with no quest in progress is then
 * pointed at the slot given by its completed count, as long as its first slot is still nonzero.
 */
using UnityEngine;
using System.Xml.Serialization;


/// <summary>
/// NPC number k (1 to 10) is tied to QuestArray_NPCk and to index k-1 of MaxNpcQuestList,
/// NpcQuestCompleteCount and NpcQuestProgressCount. All references below are assigned outside this
/// class and are used without null checks.
/// </summary>
public class QuestManager : MonoBehaviour {

	/// <summary>
	/// _dataEntity.Words is the quest table. Update reads quest ID n from Words[n-1], and each
	/// row's NPCID picks which NPC the quest belongs to.
	/// </summary>
	public XmlFileReadWirte QuestData;
	/// <summary>
	/// Questinfo supplies the completed list (only the first QuestCompleteCount entries of
	/// QuestCompleteListID) and the in-progress list QuestProgressListID, both read once on the
	/// first Update.
	/// </summary>
	public playerInventoryList QuestPlayer;
	/// <summary>
	/// Each NPC component is used through four members: bQuestEvent and EventID are read, and
	/// QuestNextID and bQuestResiveEvent are written.
	/// </summary>
	public Talk_4 NPC01;
	public Talk_5 NPC02;
	public Talk_3 NPC03;
	public Talk_1 NPC04;
	public Talk_so1 NPC05;
	public Talk_so3 NPC06;
	public Talk_so4 NPC07;
	public Talk_so5 NPC08;
	public Talk_Filed1 NPC09;
	public Talk_Filed2 NPC10;
		

	/// <summary>
	/// Start fills each array with quest IDs, and a slot drops to 0 once its quest is completed.
	/// Each array needs room for every table row of its NPC, and Update may read up to
	/// MaxNpcQuestList[k] slots of it.
	/// </summary>
	public int[]	QuestArray_NPC01;
	public int[]	QuestArray_NPC02;
	public int[]	QuestArray_NPC03;
	public int[]	QuestArray_NPC04;
	public int[]	QuestArray_NPC05;
	public int[]	QuestArray_NPC06;
	public int[]	QuestArray_NPC07;
	public int[]	QuestArray_NPC08;
	public int[]	QuestArray_NPC09;
	public int[]	QuestArray_NPC10;
	
	/// <summary>
	/// Caps both the completion scan and the slot index used for QuestNextID. With 35, completed
	/// counts 0 to 34 select slots 0 to 34, and a count of 35 stops the assignment. Only indexes 0
	/// to 9 are read here.
	/// </summary>
	public int[]	MaxNpcQuestList = new int [12] {35,35,35,35,35,35,35,35,35,35,35,35};
	
	/// <summary>
	/// Counters sit at the NPC number minus one. The completed count starts from the saved list and
	/// rises by one for each bQuestEvent; the progress count is set only by the first-frame pass in
	/// this class.
	/// </summary>
	public int[]	NpcQuestCompleteCount = new int [13];
	public int[]	NpcQuestProgressCount = new int [13];
	
	/// <summary>
	/// Stays false until Update has counted the saved lists, so that pass runs once.
	/// </summary>
	private bool initQuestData ;
	// Use this for initialization
	void Start () {
	
		int i ;
		int c1=0, c2=0, c3=0, c4=0, c5=0, c6=0, c7=0, c8=0, c9=0, c10=0 ;
		// Rows are handed out in table order, so each NPC's array keeps the relative order of its
		// quests. Rows whose NPCID is outside 1 to 10 are skipped.
		int QuestListMax = QuestData._dataEntity.Words.Length;


 
		// Example: rows 0 to 2 with NPCIDs 1, 2, 1 give QuestArray_NPC01 the IDs of rows 0 and 2
		// and QuestArray_NPC02 the ID of row 1. c1 to c10 hold the next free slot per NPC, and
		// slots never written keep their prior values.
		for(i=0 ; i < QuestListMax; i++)
		{
			if(QuestData._dataEntity.Words[i].NPCID == 1)
			{

				// A write past the array's length throws IndexOutOfRangeException, so the array
				// must be sized for this NPC's row count.
				QuestArray_NPC01[c1] = QuestData._dataEntity.Words[i].ID;
				c1++;

				Debug.Log("QuestList-NPC01" + QuestData._dataEntity.Words[i].ID);
			}
			if(QuestData._dataEntity.Words[i].NPCID == 2)
			{
				QuestArray_NPC02[c2] = QuestData._dataEntity.Words[i].ID;
				c2++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 3)
			{
				QuestArray_NPC03[c3] = QuestData._dataEntity.Words[i].ID;
				c3++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 4)
			{
				QuestArray_NPC04[c4] = QuestData._dataEntity.Words[i].ID;
				c4++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 5)
			{
				QuestArray_NPC05[c5] = QuestData._dataEntity.Words[i].ID;
				c5++;
				Debug.Log("QuestList-NPC05" + QuestData._dataEntity.Words[i].ID);
			}
			if(QuestData._dataEntity.Words[i].NPCID == 6)
			{
				QuestArray_NPC06[c6] = QuestData._dataEntity.Words[i].ID;
				c6++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 7)
			{
				QuestArray_NPC07[c7] = QuestData._dataEntity.Words[i].ID;
				c7++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 8)
			{
				QuestArray_NPC08[c8] = QuestData._dataEntity.Words[i].ID;
				c8++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 9)
			{
				QuestArray_NPC09[c9] = QuestData._dataEntity.Words[i].ID;
				c9++;
			}
			if(QuestData._dataEntity.Words[i].NPCID == 10)
			{
				QuestArray_NPC10[c10] = QuestData._dataEntity.Words[i].ID;
				c10++;
			}
		}
		
	}
	
	void FixedQuestUpdate()
	{
		
	}

	// Update is called once per frame
	void Update () {
	
			
		// Runs on the first frame, after Start has built the per-NPC arrays.
		if(!initQuestData)
		{
			int j,jj ;
			int QuestCompleteListCreat = QuestPlayer.Questinfo.QuestCompleteCount;
			int QuestClearNPCID ;
			
			for(j=0; j < QuestCompleteListCreat; j++)
			{
				QuestClearNPCID = QuestPlayer.Questinfo.QuestCompleteListID[j] ;
				// Turns a 1-based quest ID into a table index, so ID 7 reads Words[6]. An entry of
				// 0 stays 0, reads Words[0], and counts toward that row's NPC.
				if(QuestClearNPCID !=0)
				{
					QuestClearNPCID -- ;
				}
				
				// Each row adds to at most one NPC's counter, and an NPCID outside 1 to 10 adds
				// nothing.
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 1)
				{
					NpcQuestCompleteCount[0] ++ ;
				}
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 2)
				{
					NpcQuestCompleteCount[1] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 3)
				{
					NpcQuestCompleteCount[2] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 4)
				{
					NpcQuestCompleteCount[3] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 5)
				{
					NpcQuestCompleteCount[4] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 6)
				{
					NpcQuestCompleteCount[5] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 7)
				{
					NpcQuestCompleteCount[6] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 8)
				{
					NpcQuestCompleteCount[7] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 9)
				{
					NpcQuestCompleteCount[8] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 10)
				{
					NpcQuestCompleteCount[9] ++ ;
				}
			}
			
			
			
			
			// The whole in-progress array is scanned and zero entries are skipped as empty,
			// whereas the completed list is bounded by its count.
			for(jj=0; jj < QuestPlayer.Questinfo.QuestProgressListID.Length; jj++)
			{
				QuestClearNPCID = QuestPlayer.Questinfo.QuestProgressListID[jj] ;
				if(QuestClearNPCID == 0) continue;
				if(QuestClearNPCID !=0)
				{
					QuestClearNPCID -- ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 1)
				{
					NpcQuestProgressCount[0] ++ ;
				}
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 2)
				{
					NpcQuestProgressCount[1] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 3)
				{
					NpcQuestProgressCount[2] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 4)
				{
					NpcQuestProgressCount[3] ++ ;
				}
				 
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 5)
				{
					NpcQuestProgressCount[4] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 6)
				{
					NpcQuestProgressCount[5] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 7)
				{
					NpcQuestProgressCount[6] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 8)
				{
					NpcQuestProgressCount[7] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 9)
				{
					NpcQuestProgressCount[8] ++ ;
				}
				
				if(QuestData._dataEntity.Words[QuestClearNPCID].NPCID == 10)
				{
					NpcQuestProgressCount[9] ++ ;
				}
			}
			// Set after both counting passes so they are never added twice.
			initQuestData = true ;
		}
		
		
		
		// A set bQuestEvent means quest EventID has finished. This block handles it before the
		// fallback below, so the raised count is seen in the same frame.
		if(NPC01.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC01.EventID ;
				
			// Scans at most 35 slots for the ID. Completing the quest in slot 3 offers slot 4,
			// while a match in slot 34 offers 0.
			for(j=0; j < MaxNpcQuestList[0]; j++)
			{
				if(QuestArray_NPC01[j] == ClearQuestID)
				{
					QuestArray_NPC01[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[0])
					{
						NPC01.QuestNextID = QuestArray_NPC01[j+1] ;
					}
					else
					{
						NPC01.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			// The count rises even when EventID is not in the array, and in that case the scan
			// leaves QuestNextID unchanged.
			NpcQuestCompleteCount[0]++ ;
			NPC01.bQuestEvent = false ;
			// Clearing bQuestEvent makes each completion count once, and bQuestResiveEvent tells
			// the NPC component the result is ready.
			NPC01.bQuestResiveEvent = true ;
		}

		// Both branches come down to one rule: with no quest in progress, QuestNextID is set to
		// slot NpcQuestCompleteCount[0], again every frame. Once slot 0's quest completes, slot 0
		// is zeroed and this assignment stops, keeping the value the scan set.
		if((NpcQuestCompleteCount[0] == 0 && NpcQuestProgressCount[0] == 0)
			)
		{
			if(NpcQuestCompleteCount[0] < MaxNpcQuestList[0] && QuestArray_NPC01[0] != 0)
			{
				// Example: with slots [101, 102, 103] and counts 0/0, QuestNextID is 101. After
				// 101 completes, slot 0 becomes 0, the count becomes 1, and QuestNextID keeps 102
				// from the scan.
				NPC01.QuestNextID = QuestArray_NPC01[NpcQuestCompleteCount[0]] ;
			}
		}
		else
		{
			// While the progress count is nonzero, this fallback stays off and only the completion
			// scan changes QuestNextID; the progress count is not lowered in this class.
			if(NpcQuestProgressCount[0] == 0 && NpcQuestCompleteCount[0] < MaxNpcQuestList[0] && QuestArray_NPC01[0] != 0)
			{
				NPC01.QuestNextID = QuestArray_NPC01[NpcQuestCompleteCount[0]] ;
			}
		}


		
			
		// NPC02 follows the same steps as NPC01, using index 1 of every per-NPC array.
		if(NPC02.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC02.EventID ;
				
			for(j=0; j < MaxNpcQuestList[1]; j++)
			{
				if(QuestArray_NPC02[j] == ClearQuestID)
				{
					QuestArray_NPC02[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[1])
					{
						NPC02.QuestNextID = QuestArray_NPC02[j+1] ;
					}
					else
					{
						NPC02.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[1]++ ;
			NPC02.bQuestEvent = false ;
			NPC02.bQuestResiveEvent = true ;
		}
		
		// Example: a save with 2 completed quests and none in progress leaves every slot filled,
		// so QuestNextID is QuestArray_NPC02[2] every frame.
		if((NpcQuestCompleteCount[1] == 0 && NpcQuestProgressCount[1] == 0)
			)
		{
			if(NpcQuestCompleteCount[1] < MaxNpcQuestList[1] && QuestArray_NPC02[0] != 0)
			{
				NPC02.QuestNextID = QuestArray_NPC02[NpcQuestCompleteCount[1]] ;
			}
		}
		else
		{
			if(NpcQuestProgressCount[1] == 0 && NpcQuestCompleteCount[1] < MaxNpcQuestList[1] && QuestArray_NPC02[0] != 0)
			{
				NPC02.QuestNextID = QuestArray_NPC02[NpcQuestCompleteCount[1]] ;
			}
		}
		
		
		
		// NPC03 uses index 2.
		if(NPC03.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC03.EventID ;
				
			for(j=0; j < MaxNpcQuestList[2]; j++)
			{
				if(QuestArray_NPC03[j] == ClearQuestID)
				{
					QuestArray_NPC03[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[2])
					{
						NPC03.QuestNextID = QuestArray_NPC03[j+1] ;
					}
					else
					{
						NPC03.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[2]++ ;
			NPC03.bQuestEvent = false ;
			NPC03.bQuestResiveEvent = true ;
		}
		
		if((NpcQuestCompleteCount[2] == 0 && NpcQuestProgressCount[2] == 0)
			)
		{
			if(NpcQuestCompleteCount[2] < MaxNpcQuestList[2] && QuestArray_NPC03[0] != 0)
			{
				NPC03.QuestNextID = QuestArray_NPC03[NpcQuestCompleteCount[2]] ;
				Debug.Log("initQuest_npc03" +NPC03.QuestNextID);
			}
		}
		else
		{
			if(NpcQuestProgressCount[2] == 0 && NpcQuestCompleteCount[2] < MaxNpcQuestList[2] && QuestArray_NPC03[0] != 0)
			{
				NPC03.QuestNextID = QuestArray_NPC03[NpcQuestCompleteCount[2]] ;
			}
		}
		
		
		
		// NPC04 uses index 3.
		if(NPC04.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC04.EventID ;
				
			for(j=0; j < MaxNpcQuestList[3]; j++)
			{
				if(QuestArray_NPC04[j] == ClearQuestID)
				{
					QuestArray_NPC04[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[3])
					{
						NPC04.QuestNextID = QuestArray_NPC04[j+1] ;
					}
					else
					{
						NPC04.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[3]++ ;
			NPC04.bQuestEvent = false ;
			NPC04.bQuestResiveEvent = true ;
		}
		
		if((NpcQuestCompleteCount[3] == 0 && NpcQuestProgressCount[3] == 0)
			)
		{
			if(NpcQuestCompleteCount[3] < MaxNpcQuestList[3] && QuestArray_NPC04[0] != 0)
			{
				NPC04.QuestNextID = QuestArray_NPC04[NpcQuestCompleteCount[3]] ;
				Debug.Log("initQuest_npc03" +NPC04.QuestNextID);
			}
		}
		else
		{
			if(NpcQuestProgressCount[3] == 0 && NpcQuestCompleteCount[3] < MaxNpcQuestList[3] && QuestArray_NPC04[0] != 0)
			{
				NPC04.QuestNextID = QuestArray_NPC04[NpcQuestCompleteCount[3]] ;
			}
		}
		
		
		// NPC05 uses index 4.
		if(NPC05.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC05.EventID ;
				
			for(j=0; j < MaxNpcQuestList[4]; j++)
			{
				if(QuestArray_NPC05[j] == ClearQuestID)
				{
					QuestArray_NPC05[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[4])
					{
						NPC05.QuestNextID = QuestArray_NPC05[j+1] ;
					}
					else
					{
						NPC05.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[4]++ ;
			NPC05.bQuestEvent = false ;
			NPC05.bQuestResiveEvent = true ;
		}

		if((NpcQuestCompleteCount[4] == 0 && NpcQuestProgressCount[4] == 0)
			)
		{
			if(NpcQuestCompleteCount[4] < MaxNpcQuestList[4] && QuestArray_NPC05[0] != 0)
			{
				// Here the completed count is 0, so this always reads slot 0.
				NPC05.QuestNextID = QuestArray_NPC05[NpcQuestCompleteCount[4]] ;
			}
		}
		else
		{
			if(NpcQuestProgressCount[4] == 0 && NpcQuestCompleteCount[4] < MaxNpcQuestList[4] && QuestArray_NPC05[0] != 0)
			{
				NPC05.QuestNextID = QuestArray_NPC05[NpcQuestCompleteCount[4]] ;
			}
		}


		
		
		// NPC06 uses index 5.
		if(NPC06.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC06.EventID ;
				
			for(j=0; j < MaxNpcQuestList[5]; j++)
			{
				if(QuestArray_NPC06[j] == ClearQuestID)
				{
					QuestArray_NPC06[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[5])
					{
						NPC06.QuestNextID = QuestArray_NPC06[j+1] ;
					}
					else
					{
						NPC06.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[5]++ ;
			NPC06.bQuestEvent = false ;
			NPC06.bQuestResiveEvent = true ;
		}

		if((NpcQuestCompleteCount[5] == 0 && NpcQuestProgressCount[5] == 0)
			)
		{
			if(NpcQuestCompleteCount[5] < MaxNpcQuestList[5] && QuestArray_NPC06[0] != 0)
			{
				NPC06.QuestNextID = QuestArray_NPC06[NpcQuestCompleteCount[5]] ;
			}
		}
		else
		{
			if(NpcQuestProgressCount[5] == 0 && NpcQuestCompleteCount[5] < MaxNpcQuestList[5] && QuestArray_NPC06[0] != 0)
			{
				NPC06.QuestNextID = QuestArray_NPC06[NpcQuestCompleteCount[5]] ;
			}
		}
		

		
		// NPC07 uses index 6.
		if(NPC07.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC07.EventID ;
				
			for(j=0; j < MaxNpcQuestList[6]; j++)
			{
				if(QuestArray_NPC07[j] == ClearQuestID)
				{
					QuestArray_NPC07[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[6])
					{
						NPC07.QuestNextID = QuestArray_NPC07[j+1] ;
					}
					else
					{
						NPC07.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[6]++ ;
			NPC07.bQuestEvent = false ;
			NPC07.bQuestResiveEvent = true ;
		}

		if((NpcQuestCompleteCount[6] == 0 && NpcQuestProgressCount[6] == 0)
			)
		{
			if(NpcQuestCompleteCount[6] < MaxNpcQuestList[6] && QuestArray_NPC07[0] != 0)
			{
				NPC07.QuestNextID = QuestArray_NPC07[NpcQuestCompleteCount[6]] ;
				Debug.Log("initQuest_npc07" +NPC07.QuestNextID);
			}
		}
		else
		{
			if(NpcQuestProgressCount[6] == 0 && NpcQuestCompleteCount[6] < MaxNpcQuestList[6] && QuestArray_NPC07[0] != 0)
			{
				NPC07.QuestNextID = QuestArray_NPC07[NpcQuestCompleteCount[6]] ;
			}
		}
		

		// NPC08 uses index 7.
		if(NPC08.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC08.EventID ;
				
			for(j=0; j < MaxNpcQuestList[7]; j++)
			{
				if(QuestArray_NPC08[j] == ClearQuestID)
				{
					QuestArray_NPC08[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[7])
					{
						NPC08.QuestNextID = QuestArray_NPC08[j+1] ;
					}
					else
					{
						NPC08.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[7]++ ;
			NPC08.bQuestEvent = false ;
			NPC08.bQuestResiveEvent = true ;
		}

		if((NpcQuestCompleteCount[7] == 0 && NpcQuestProgressCount[7] == 0)
			)
		{
			if(NpcQuestCompleteCount[7] < MaxNpcQuestList[7] && QuestArray_NPC08[0] != 0)
			{
				NPC08.QuestNextID = QuestArray_NPC08[NpcQuestCompleteCount[7]] ;
				Debug.Log("initQuest_npc08" +NPC08.QuestNextID);
			}
		}
		else
		{
			if(NpcQuestProgressCount[7] == 0 && NpcQuestCompleteCount[7] < MaxNpcQuestList[7] && QuestArray_NPC08[0] != 0)
			{
				NPC08.QuestNextID = QuestArray_NPC08[NpcQuestCompleteCount[7]] ;
			}
		}
		
		
		
		// NPC09 uses index 8.
		if(NPC09.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC09.EventID ;
				
			for(j=0; j < MaxNpcQuestList[8]; j++)
			{
				if(QuestArray_NPC09[j] == ClearQuestID)
				{
					QuestArray_NPC09[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[8])
					{
						NPC09.QuestNextID = QuestArray_NPC09[j+1] ;
					}
					else
					{
						NPC09.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[8]++ ;
			NPC09.bQuestEvent = false ;
			NPC09.bQuestResiveEvent = true ;
		}

		if((NpcQuestCompleteCount[8] == 0 && NpcQuestProgressCount[8] == 0)
			)
		{
			if(NpcQuestCompleteCount[8] < MaxNpcQuestList[8] && QuestArray_NPC09[0] != 0)
			{
				NPC09.QuestNextID = QuestArray_NPC09[NpcQuestCompleteCount[8]] ;
				Debug.Log("initQuest_npc09" +NPC09.QuestNextID);
			}
		}
		else
		{
			if(NpcQuestProgressCount[8] == 0 && NpcQuestCompleteCount[8] < MaxNpcQuestList[8] && QuestArray_NPC09[0] != 0)
			{
				NPC09.QuestNextID = QuestArray_NPC09[NpcQuestCompleteCount[8]] ;
			}
		}
		
		
		// NPC10 uses index 9, the last counter read here.
		if(NPC10.bQuestEvent)
		{
			int j;
			int ClearQuestID = NPC10.EventID ;
				
			for(j=0; j < MaxNpcQuestList[9]; j++)
			{
				// If an ID appears twice, the break means only its first occurrence is zeroed.
				if(QuestArray_NPC10[j] == ClearQuestID)
				{
					QuestArray_NPC10[j] = 0 ;
					if(j + 1 < MaxNpcQuestList[9])
					{
						NPC10.QuestNextID = QuestArray_NPC10[j+1] ;
					}
					else
					{
						NPC10.QuestNextID = 0 ;
					}
					break;
				}
			}
			
			NpcQuestCompleteCount[9]++ ;
			NPC10.bQuestEvent = false ;
			NPC10.bQuestResiveEvent = true ;
		}

		if((NpcQuestCompleteCount[9] == 0 && NpcQuestProgressCount[9] == 0)
			)
		{
			// Once NpcQuestCompleteCount[9] reaches 35, the guard skips the read and QuestNextID
			// keeps its last value.
			if(NpcQuestCompleteCount[9] < MaxNpcQuestList[9] && QuestArray_NPC10[0] != 0)
			{
				NPC10.QuestNextID = QuestArray_NPC10[NpcQuestCompleteCount[9]] ;
				Debug.Log("initQuest_npc10" +NPC10.QuestNextID);
			}
		}
		else
		{
			if(NpcQuestProgressCount[9] == 0 && NpcQuestCompleteCount[9] < MaxNpcQuestList[9] && QuestArray_NPC10[0] != 0)
			{
				NPC10.QuestNextID = QuestArray_NPC10[NpcQuestCompleteCount[9]] ;
			}
		}
	}
}
