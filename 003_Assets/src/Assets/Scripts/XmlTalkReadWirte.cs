/*
 * Loads the talk table from an XML text resource chosen by language and copies talk lines into the
 * inventory window. Awake also passes the language value on to Invens, then copies Talk01 of each
 * Type 1 row among the first 56 rows into Invens.TalkList, packed from index 0 in table order.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;   // <= using system.xml libs

//XML 序列化
public class XmlTalkReadWirte : MonoBehaviour {
	public string fileName = "talkTable.xml";		// <= input file names
 	public TalkDataEntity _dataEntity;
	public TalkWordEntity _currentWord;
	public TalkWordEntity _SelectWord;				
	
	
	public InventoryWin Invens;
	
	public float TexPosX = 0;
	public float TexPosY = 0;
	private bool bSelectQuestDlg = false;
		
	public GUISkin UISkin;
	
	public InitinfoCharic other;
	public int Languages = 0;
	
	void Awake() {	//프로그램 실행후 제일 먼처 실행되는 부분
		
		GameObject tempObj = GameObject.FindGameObjectWithTag("info");
		if(tempObj != null){
			other = tempObj.GetComponent("InitinfoCharic") as InitinfoCharic;
			Languages = other.Language;
			// Set only when the info object exists; otherwise Invens keeps its own value.
			Invens.Languages = Languages;
		}
		XmlSerializer serializer = new XmlSerializer(typeof(TalkDataEntity));	// <= call XMLSerializer
		
		TextAsset textXml;
		if(Languages == 0){
			textXml = (TextAsset)Resources.Load("talkTable", typeof(TextAsset));			// Resources 파일에서 읽어 들이고 
		}else{
			textXml = (TextAsset)Resources.Load("talkTable_En", typeof(TextAsset));			// Resources 파일에서 읽어 들이고 
		}
		
		
		string xmlData = textXml.text; 					// <= create input text data from file 
		StringReader reader = new StringReader(xmlData);	
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(reader, settings);
		_dataEntity = serializer.Deserialize(xmlReader) as TalkDataEntity; // <= deserion file
		
		
		int iCountQuestList = 0;
		// Reads exactly 56 rows, so the table needs at least that many or GetInfo throws, and
		// TalkList needs one slot per Type 1 row among them. If rows 0, 3 and 4 are Type 1, they
		// fill TalkList[0] to TalkList[2].
		for(int questCheck = 0; questCheck < 56; questCheck++){
		_SelectWord = GetInfo(questCheck);
		if(_SelectWord != null && _SelectWord.Type == 1){
			Invens.TalkList[iCountQuestList] = _SelectWord.Talk01;
			iCountQuestList += 1;
		}
		}
	
	}
	
	void Start () {					//초기화함수,클래스를 객체화 할때 실행
		
	}
	
	// Update is called once per frame
	void Update () {				//프레임마다 호출
	}
	
	/// <summary>
	/// 1-based lookup that caches the row; IDs 0 and 1 both return the first row.
	/// </summary>
	public TalkWordEntity SetInfo(int ID){
		if(ID != 0){
		ID -= 1;
		}
		_currentWord = _dataEntity.Words[ID];
		return _currentWord;
	}
	
	/// <summary>
	/// Takes a 0-based index, unlike SetInfo.
	/// </summary>
	public TalkWordEntity GetInfo(int ID){
		return _dataEntity.Words[ID];
	}
	
	public int GetinfoID(int ID){
		int IDCheck = _dataEntity.Words[ID].ID;
		
		return IDCheck;
	}
	
	
	void OnGUI() {
		
		
	}
}

/// <summary>
/// Root &lt;data&gt; element with a &lt;talkinfo&gt; list of &lt;word&gt; rows.
/// </summary>
[XmlRootAttribute("data")]
public class TalkDataEntity{
	public List<TalkWordEntity> _words = new List<TalkWordEntity>();
	
	[XmlArray("talkinfo")]
	[XmlArrayItem("word")]
	public TalkWordEntity[] Words
	{
		get{ return _words.ToArray();}
		set{ _words = new List<TalkWordEntity>(value);}
	}
	
}

[XmlRootAttribute("word")]
public class TalkWordEntity{
	
	public int _id;
	[XmlAttribute("id")]
	public int ID
	{
		get{ return _id;}
		set{ _id = value;}
	}
	
	public int _Type;
	[XmlAttribute("Type")]
	public int Type
	{	
		get{ return _Type;}
		set{ _Type = value;}
	}
	
	public string _Talk01;
	[XmlAttribute("Talk01")]
	public string Talk01
	{	
		get{ return _Talk01;}
		set{ _Talk01 = value;}
	}
	
}
