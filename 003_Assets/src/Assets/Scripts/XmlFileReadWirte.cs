/*
 * Loads the quest table from an XML text resource at startup and draws the quest pages of the
 * inventory window with Unity's immediate-mode GUI. Awake picks the resource by the language read
 * from the object tagged "info" and deserializes it into _dataEntity, whose Words array is indexed
 * by quest ID minus one. OnGUI draws only while invens.ChkInvenBtn is set and invens.SelectMenu is
 * 3. It lists the player's in-progress or completed quest IDs from QuestPlayer as buttons on a
 * scrolled strip, and a clicked title becomes _SelectWord, whose text and objective progress fill
 * the detail panel. Flags on invens are read on every GUI pass, and the two reset flags are
 * cleared here once handled.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;   // <= using system.xml libs

//XML 序列化
public class XmlFileReadWirte : MonoBehaviour {
	public string fileName = "testdoc.xml";		// <= input file names
 	public DataEntity _dataEntity;
	public WordEntity _currentWord;
	public WordEntity _SelectWord;
	
	public InventoryWin invens;
	public playerInventoryList QuestPlayer;
	
	public GUIStyle QuestLeft;
	public GUIStyle QuestRight;
	public GUIStyle QuestBoxBtn;
	
	public float TexPosX = 0;
	public float TexPosY = 0;
	/// <summary>
	/// True while the detail panel for _SelectWord is shown. Clicking a quest title or the
	/// progress-tab reset sets it; the complete-tab reset clears it, and so does any pass where the
	/// inventory button flag is off.
	/// </summary>
	private bool bSelectQuestDlg = false;
		
	public GUISkin UISkin;
	
	/// <summary>
	/// Paging state for the completed-quest list. PageNumber and MaxNumber index invens.NumberIcon
	/// to draw "page / max", and WindowsScrollX is the horizontal offset in steps of -260, one
	/// column width, from 0 down to -780.
	/// </summary>
	private int PageNumber = 1;
	private int WindowsScrollX = 0;
	private int MaxNumber = 4;
	
	/// <summary>
	/// The same paging state, kept separately for the in-progress list so each tab keeps its own
	/// page.
	/// </summary>
	int  ProgressPageNumber = 1;
	int  ProgressWindowsScrollX = 0;
	int  ProgressPageMaxNumber = 4;
	
	public InitinfoCharic other;
	/// <summary>
	/// 0 picks the default tables and any other value picks the _En resources; it stays 0 when no
	/// object tagged info exists.
	/// </summary>
	public int Languages = 0;
	
	public Texture[] MobinfoFaceTex;
	
	/// <summary>
	/// Awake runs before any Start, so the table is ready for other components that call SetInfo or
	/// GetInfo from their Start.
	/// </summary>
	void Awake() {	//프로그램 실행후 제일 먼처 실행되는 부분
		
		GameObject tempObj = GameObject.FindGameObjectWithTag("info");
		if(tempObj != null){
			other = tempObj.GetComponent("InitinfoCharic") as InitinfoCharic;
			Languages = other.Language;
		}
		
		XmlSerializer serializer = new XmlSerializer(typeof(DataEntity));	// <= call XMLSerializer
		
		TextAsset textXml;
		if(Languages == 0){
			textXml = (TextAsset)Resources.Load("testdoc", typeof(TextAsset));				// 파일명은 testdoc으로 한다.
		}else{
			textXml = (TextAsset)Resources.Load("testdoc_En", typeof(TextAsset));
		}
		
		
		// Resources.Load returns null when no resource has that name, so a missing table fails
		// here with a NullReferenceException.
		string xmlData = textXml.text; 					// <= create input text data from file 
		StringReader reader = new StringReader(xmlData);	
		XmlReaderSettings settings = new XmlReaderSettings();
		// A null resolver keeps the reader from fetching any external DTD or entity the text
		// refers to, so only the embedded resource text is parsed.
		settings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(reader, settings);
		_dataEntity = serializer.Deserialize(xmlReader) as DataEntity; // <= deserion file
	}
	
	void Start () {					//초기화함수,클래스를 객체화 할때 실행
		
	}
	
	// Update is called once per frame
	void Update () {				//프레임마다 호출
	}
	
	/// <summary>
	/// Maps a 1-based quest ID to its array index and caches the row in _currentWord: ID 5 reads
	/// Words[4]. ID 0 is left as is, so 0 and 1 both return the first row, and IDs past the table
	/// size throw IndexOutOfRangeException.
	/// </summary>
	public WordEntity SetInfo(int ID){
		if(ID != 0){
		ID -= 1;
		}
		_currentWord = _dataEntity.Words[ID];
		return _currentWord;
	}
	
	/// <summary>
	/// Same lookup as SetInfo, but _currentWord is left untouched.
	/// </summary>
	public WordEntity GetInfo(int ID){
		if(ID != 0){
		ID -= 1;
		}
		return _dataEntity.Words[ID];
	}
	
	/// <summary>
	/// Unlike SetInfo and GetInfo, this takes a 0-based index and returns the id attribute stored
	/// in that row.
	/// </summary>
	public int GetinfoID(int ID){
		int IDCheck = _dataEntity.Words[ID].ID;
		
		return IDCheck;
	}
	
	
	/// <summary>
	/// Unity may call OnGUI several times per frame, once per GUI event, so the reset flags below
	/// are consumed by the first call that sees them.
	/// </summary>
	void OnGUI() {
		
		
		if(invens.ChkInvenBtn){
		if(invens.SelectMenu == 3){
		Debug.Log("invens.SelectMenusssssss" + invens.SelectMenu + "invens.bInitBtnChk" + invens.bInitBtnChk);
		
		if(invens.bQuestInitBtnChk){		// 퀘스트창 초기화 버튼 일때 ; 
			
			invens.bQuestInitBtnChk = false;
			bSelectQuestDlg = false;
			// Selects the first in-progress quest so the panel opens with content. With
			// QuestProgressListID starting {0, 0, 7, ...}, the loop stops at slot 2 and selects
			// Words[6].
			for(int progressList = 0; progressList < 30; progressList++){
				
				int playerQuestID = QuestPlayer.Questinfo.QuestProgressListID[progressList];
				if(playerQuestID > 0){
					Debug.Log("playerQuestID" + playerQuestID);
					playerQuestID = playerQuestID - 1;
				_currentWord = _dataEntity.Words[playerQuestID];
				_SelectWord = _currentWord;
				break;
				}
				
			}
			invens.bBtnProgress = true;
			// If no slot holds a positive ID, _SelectWord keeps whatever it held before, so the
			// panel opens only if some quest has been selected earlier.
			bSelectQuestDlg = (_SelectWord != null);
			
		}
		
		GUI.skin = UISkin;
		// Progress tab: draws the "page / max" counter from number icons, then the two scroll
		// buttons.
		if(invens.bBtnProgress){
		GUI.DrawTexture(new Rect(Screen.width/2-281.64f,Screen.height / 2+119.05f,23,30), invens.NumberIcon[ProgressPageNumber]);
		GUI.DrawTexture(new Rect(Screen.width/2-258.74f,Screen.height / 2+119.05f,23,30), invens.EtcNumberIcon[2]); // '/' 구분 이미지
		GUI.DrawTexture(new Rect(Screen.width/2-234.71f,Screen.height / 2+119.05f,23,30), invens.NumberIcon[ProgressPageMaxNumber]);
		if(GUI.Button(new Rect(Screen.width/2-361.26f,Screen.height / 2+102.56f,64,64), string.Empty, QuestLeft)){
			// Left steps back one column; on the first page it snaps to offset 0 and page 1
			// instead of going positive.
			if(ProgressWindowsScrollX <= -260){
				ProgressWindowsScrollX += 260;
				ProgressPageNumber -= 1;
			}else{
				ProgressWindowsScrollX = 0;
				ProgressPageNumber = 1;
			}
		}
		if(GUI.Button(new Rect(Screen.width/2-196.17f,Screen.height / 2+102.56f,64,64), string.Empty, QuestRight)){
			// Right stops at -780. From 0, three presses reach -780 and page 4, and a fourth press
			// does nothing.
			if(ProgressWindowsScrollX>-780){
				ProgressWindowsScrollX -= 260;
				ProgressPageNumber += 1;
			}
		}
		
		// The group clips its content to 250 pixels wide, and columns sit 260 apart, so only the
		// column the scroll offset moves to x 0 is visible.
		GUI.BeginGroup(new Rect(25.86f,143.19f,250,266.57f));
		
		int ProgressListcnt = 0;
		// Lays out 30 slots as 5 columns of 6 rows, and ProgressListcnt walks QuestProgressListID
		// in that order, so slot 7 is column 1, row 1. IDs of 0 or less are empty slots and draw
		// nothing.
		for(int windows=0; windows<5; windows++){
		for(int i=0; i<6; i++){
			
			int playerQuestID = QuestPlayer.Questinfo.QuestProgressListID[ProgressListcnt];
			if(playerQuestID > 0){
			// Stored quest IDs are 1-based, so one is subtracted to index Words.
			playerQuestID = playerQuestID - 1;
				// quest의 title 을 적는다.
				_currentWord = _dataEntity.Words[playerQuestID];
				if(GUI.Button(new Rect(windows*260+ProgressWindowsScrollX,i*36.3f,256,32), _currentWord.QuestName, QuestBoxBtn)){
					bSelectQuestDlg = true;
					Debug.Log("bSelectQuestDlg" + bSelectQuestDlg);
					_SelectWord = _currentWord;
				}
			}
			ProgressListcnt += 1;
			}
			
		}
		GUI.EndGroup();
		}
		
		
		// The completed tab mirrors the progress tab, using its own paging state and
		// QuestCompleteListID.
		if(invens.bBtnComplete){
		// This count is only written to the log.
		int playerQuestCompleteCheck = QuestPlayer.Questinfo.QuestCompleteCount;
		Debug.Log("bSelectQuestCompleteDlg" + playerQuestCompleteCheck);
		GUI.DrawTexture(new Rect(Screen.width/2-281.64f,Screen.height / 2+119.05f,23,30), invens.NumberIcon[PageNumber]);
		GUI.DrawTexture(new Rect(Screen.width/2-258.74f,Screen.height / 2+119.05f,23,30), invens.EtcNumberIcon[2]); // '/' 구분 이미지
		GUI.DrawTexture(new Rect(Screen.width/2-234.71f,Screen.height / 2+119.05f,23,30), invens.NumberIcon[MaxNumber]);
		if(GUI.Button(new Rect(Screen.width/2-361.26f,Screen.height / 2+102.56f,64,64), string.Empty, QuestLeft)){
			if(WindowsScrollX <= -260){
				WindowsScrollX += 260;
				PageNumber -= 1;
			}else{
				WindowsScrollX = 0;
				PageNumber = 1;
			}
		}
		if(GUI.Button(new Rect(Screen.width/2-196.17f,Screen.height / 2+102.56f,64,64), string.Empty, QuestRight)){
			if(WindowsScrollX>-780){
				WindowsScrollX -= 260;
				PageNumber += 1;
			}
		}
		
		
		
		GUI.BeginGroup(new Rect(25.86f,143.19f,250,266.57f));
		
		int ListCount = 0;
		for(int windows=0; windows<5; windows++){
		for(int i=0; i<6; i++){
			
			int playerNPCQuestID = QuestPlayer.Questinfo.QuestCompleteListID[ListCount];
			if(playerNPCQuestID > 0){
			playerNPCQuestID = playerNPCQuestID - 1;
				// quest의 title 을 적는다.
				_currentWord = _dataEntity.Words[playerNPCQuestID];
				if(GUI.Button(new Rect(windows*260+WindowsScrollX,i*36.3f,256,32), _currentWord.QuestName, QuestBoxBtn)){
					bSelectQuestDlg = true;
					Debug.Log("bSelectQuestDlg" + bSelectQuestDlg);
					_SelectWord = _currentWord;
				}
			}
			ListCount += 1;
			}
			
		}
		GUI.EndGroup();
		}
		
		
		Debug.Log("testsssssssssssss" + bSelectQuestDlg);
		// The complete-tab reset closes the panel and consumes its flag.
		if(invens.bInitCompleteBtnChk){
			bSelectQuestDlg = false;
			invens.bInitCompleteBtnChk = false;
		}
			
		// Detail panel for _SelectWord: its info text is always drawn, and objective progress is
		// drawn only on the progress tab.
		if(bSelectQuestDlg){
		GUI.Label(new Rect(Screen.width/2+77.55f,Screen.height/2-92, 240, 100), "For the mission");
		GUI.Label(new Rect(Screen.width/2+10,Screen.height/2 - 46.55f, 240,100),_SelectWord.QuestInfo);
		if(invens.bBtnProgress){
			// Flag01 picks the objective kind, and _Flag02 holds the target count shown after the
			// slash. Each count line appears only when the matching flag in QuestPlayer.Questinfo
			// is set.
			if(_SelectWord.Flag01 == 1){ //helm monster kill confirm
				
				GUI.DrawTexture(new Rect(Screen.width/2+190,Screen.height/2, 80, 80), MobinfoFaceTex[0]);
		   		if(QuestPlayer.Questinfo.bQuestHelMobKillCount){
					GUI.Label(new Rect(Screen.width/2-38.37f,Screen.height/2 + 66.33f, 240,100), "The number of mobs killed :");
		   			string SelectQuestMobCount = Convert.ToString(_SelectWord._Flag02);
					string PlayerMobKillCount = Convert.ToString(QuestPlayer.Questinfo.QuestHelMobKillCount);
					Debug.Log("KillCount-Hel" + PlayerMobKillCount);
					GUI.Label(new Rect(Screen.width/2+209.22f,Screen.height/2 + 66.33f, 50,60),PlayerMobKillCount);
					GUI.Label(new Rect(Screen.width/2+229.22f,Screen.height/2 + 66.33f, 50,60), "/   " + SelectQuestMobCount);
				
				}	
			}		
				
			if(_SelectWord.Flag01 == 2){ //ore monster kill confirm
				
				GUI.DrawTexture(new Rect(Screen.width/2+190,Screen.height/2, 80, 80), MobinfoFaceTex[1]);
		   		if(QuestPlayer.Questinfo.bQuestOreMobKillCount){
					GUI.Label(new Rect(Screen.width/2-38.37f,Screen.height/2 + 66.33f, 240,100), "The number of mobs killed :");
					string SelectQuestMobCount = Convert.ToString(_SelectWord._Flag02);
					string PlayerMobKillCount = Convert.ToString(QuestPlayer.Questinfo.QuestOreMobKillCount);
					
					Debug.Log("KillCount-Ore" + PlayerMobKillCount);
					GUI.Label(new Rect(Screen.width/2+209.22f,Screen.height/2 + 66.33f, 50,60),PlayerMobKillCount);
		   			GUI.Label(new Rect(Screen.width/2+229.22f,Screen.height/2 + 66.33f, 50,60), "/   " + SelectQuestMobCount);
				}		
						
			}
				// Kind 3 draws no face texture, only the count.
				if(_SelectWord.Flag01 == 3){ //boss helm monster kill confirm
				
					if(QuestPlayer.Questinfo.bQuestBossHelMobKillCount){
						GUI.Label(new Rect(Screen.width/2-38.37f,Screen.height/2 + 66.33f, 240,100), "The number of Bossmobs killed :");
						string SelectQuestMobCount = Convert.ToString(_SelectWord._Flag02);
						string PlayerMobKillCount = Convert.ToString(QuestPlayer.Questinfo.QuestBossHelMobKillCount);
						Debug.Log("KillCount-BossHel" + PlayerMobKillCount);
						GUI.Label(new Rect(Screen.width/2+209.22f,Screen.height/2 + 66.33f, 50,60),PlayerMobKillCount);
						GUI.Label(new Rect(Screen.width/2+229.22f,Screen.height/2 + 66.33f, 50,60), "/   " + SelectQuestMobCount);
					}	
				}
				
			// Kind 10 shows the combination result as True or False instead of a count.
			if(_SelectWord.Flag01 == 10){ //combin confirm
				if(QuestPlayer.Questinfo.bQuestCombinLv){
					GUI.Label(new Rect(Screen.width/2-38.37f,Screen.height/2 + 66.33f, 240,100), "Successful combination :");
						if(QuestPlayer.Questinfo.bQuestResultCombinLv){
							GUI.Label(new Rect(Screen.width/2+209.22f,Screen.height/2 + 66.33f, 50,60), "True");
					}else{
						GUI.Label(new Rect(Screen.width/2+209.22f,Screen.height/2 + 66.33f, 50,60), "False");
					}
				}		
			}		
		}	
	}
		
		
		}else{
			// With the inventory button flag off, the panel is closed, so it starts hidden the
			// next time the quest menu is opened.
			Debug.Log("playerQuestIDbSelectQuestDlg" + bSelectQuestDlg);
			bSelectQuestDlg = false;
		}
		}
	}
}

/// <summary>
/// Root &lt;data&gt; element holding a &lt;Quest_sosoris_npc01&gt; list of &lt;word&gt; rows, one
/// per quest.
/// </summary>
[XmlRootAttribute("data")]
public class DataEntity{
	public List<WordEntity> _words = new List<WordEntity>();
	
	
	
	[XmlArray("Quest_sosoris_npc01")]
	[XmlArrayItem("word")]
	public WordEntity[] Words
	{
		// Each get copies _words into a new array, so writes to the returned array don't reach the
		// list, and every Words lookup in OnGUI builds a fresh array.
		get{ return _words.ToArray();}
		// Replaces the list with a copy of the assigned array.
		set{ _words = new List<WordEntity>(value);}
	}
	
}

/// <summary>
/// One quest row; each value comes from the XML attribute named in its XmlAttribute.
/// </summary>
[XmlRootAttribute("word")]
public class WordEntity{
	public int _id;
	[XmlAttribute("id")]
	public int ID
	{
		get{ return _id;}
		set{ _id = value;}
	}
	
	public int _npcid;
	[XmlAttribute("npcid")]
	public int NPCID
	{
		get{ return _npcid;}
		set{ _npcid = value;}
	}
	
	
	public string _QuestName;
	[XmlAttribute("name")]
	public string QuestName
	{
		get{ return _QuestName;}
		set{ _QuestName = value;}
	}
	public string _QuestInfo;
	[XmlAttribute("info")]
	public string QuestInfo
	{	
		get{ return _QuestInfo;}
		set{ _QuestInfo = value;}
	}
	
	public string _QuestTalk01;
	[XmlAttribute("QuestTalk01")]
	public string QuestTalk01
	{	
		get{ return _QuestTalk01;}
		set{ _QuestTalk01 = value;}
	}
	
	public string _QuestTalk02;
	[XmlAttribute("QuestTalk02")]
	public string QuestTalk02
	{	
		get{ return _QuestTalk02;}
		set{ _QuestTalk02 = value;}
	}
	public string _QuestTalk03;
	[XmlAttribute("QuestTalk03")]
	public string QuestTalk03
	{	
		get{ return _QuestTalk03;}
		set{ _QuestTalk03 = value;}
	}
	public string _QuestTalk04;
	[XmlAttribute("QuestTalk04")]
	public string QuestTalk04
	{	
		get{ return _QuestTalk04;}
		set{ _QuestTalk04 = value;}
	}
	
	public int _QuestTalkSize;
	[XmlAttribute("QuestTalkSize")]
	public int QuestTalkSize
	{	
		get{ return _QuestTalkSize;}
		set{ _QuestTalkSize = value;}
	}
	
		
	/// <summary>
	/// Objective kind read by OnGUI: 1, 2 and 3 are kill counts, and 10 is a combination result.
	/// </summary>
	public int _Flag01;
	[XmlAttribute("Flag01")]
	public int Flag01
	{	
		get{ return _Flag01;}
		set{ _Flag01 = value;}
	}
	
	
	/// <summary>
	/// Target count for kill objectives. OnGUI reads the _Flag02 field directly, which holds the
	/// same value.
	/// </summary>
	public int _Flag02;
	[XmlAttribute("Flag02")]
	public int Flag02
	{	
		get{ return _Flag02;}
		set{ _Flag02 = value;}
	}
	
	public int _Flag03;
	[XmlAttribute("Flag03")]
	public int Flag03
	{	
		get{ return _Flag03;}
		set{ _Flag03 = value;}
	}
	
	public int _Flag04;
	[XmlAttribute("Flag04")]
	public int Flag04
	{	
		get{ return _Flag04;}
		set{ _Flag04 = value;}
	}
	
	public float _Flag05;
	[XmlAttribute("Flag05")]
	public float Flag05
	{	
		get{ return _Flag05;}
		set{ _Flag05 = value;}
	}
	
	public int _Compensation;
	[XmlAttribute("Compensation")]
	public int Compensation
	{	
		get{ return _Compensation;}
		set{ _Compensation = value;}
	}//보상 코인 cashMoney
	
	
	public int _itemID;
	[XmlAttribute("itemID")]
	public int itemID
	{	
		get{ return _itemID;}
		set{ _itemID = value;}
	}
		
	public int _CompensationItemID;
	[XmlAttribute("CompensationItemID")]
	public int CompensationItemID
	{	
		get{ return _CompensationItemID;}
		set{ _CompensationItemID = value;}
	}
	
	public int _Exp;
	[XmlAttribute("Exp")]
	public int Exp
	{	
		get{ return _Exp;}
		set{ _Exp = value;}
	}//경험치 
	
	
}
