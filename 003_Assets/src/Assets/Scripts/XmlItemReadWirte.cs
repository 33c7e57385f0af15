/*
 * Loads the item table from an XML text resource chosen by language, then copies names and
 * descriptions from it into the item arrays of PlayerInvenList. The table rows are read in four
 * consecutive blocks, each sized by the array it fills: use items, cash items, SteamTongItem1,
 * then WeaponItemInfo. Each block accepts only rows of Type 1, 2, 3 and 4 respectively. All of
 * this happens in Awake, so PlayerInvenList must already be assigned, and the table must hold at
 * least as many rows as the four arrays together.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;   // <= using system.xml libs

//XML 序列化
public class XmlItemReadWirte : MonoBehaviour {
	public string fileName = "itemtable.xml";		// <= input file names
 	public ItemDataEntity _dataEntity;
	public ItemWordEntity _currentWord;
	public ItemWordEntity _SelectWord;				
	
	public playerInventoryList PlayerInvenList;
	
		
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
		}
		
		XmlSerializer serializer = new XmlSerializer(typeof(ItemDataEntity));	// <= call XMLSerializer
		
		TextAsset textXml;
		if(Languages == 0){
			textXml = (TextAsset)Resources.Load("itemtable", typeof(TextAsset));				
		}else{
			textXml = (TextAsset)Resources.Load("itemtable_En", typeof(TextAsset));				
		}
		
		string xmlData = textXml.text; 					// <= create input text data from file 
		StringReader reader = new StringReader(xmlData);	
		XmlReaderSettings settings = new XmlReaderSettings();
		// A null resolver keeps the reader from fetching external DTDs or entities.
		settings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(reader, settings);
		_dataEntity = serializer.Deserialize(xmlReader) as ItemDataEntity; // <= deserion file
	
		// Use-item rows match by position: row Num fills UseIteminfo[Num] only when its Type is 1
		// and its ItemID equals that slot's ID. Otherwise the slot keeps its old text.
		int itemIconSize = PlayerInvenList.UseIteminfo.GetLength(0);
		Debug.Log("ItemSize" + itemIconSize );
		
		for(int Num = 0; Num < itemIconSize; Num++){
			_SelectWord = GetInfo(Num);
			if(_SelectWord != null){
			Debug.Log("PlayerInvenList.UseIteminfo[Num].ID == " + PlayerInvenList.UseIteminfo[Num].ID + "_SelectWord.ItemID" + _SelectWord.ItemID);
				if(_SelectWord.Type == 1){
					if(PlayerInvenList.UseIteminfo[Num].ID == _SelectWord.ItemID){
						PlayerInvenList.UseIteminfo[Num].Name = _SelectWord.name;
						PlayerInvenList.UseIteminfo[Num].info = _SelectWord.info;
					}
				}
			}		
		}
		
		// Cash rows start right after the use-item block, so with 10 use items and 5 cash items,
		// rows 10 to 14 are read. CashnumCount advances only on a match, so a Type 2 row whose
		// ItemID differs is skipped and the next row is tried against the same slot.
		int CashIconSize = PlayerInvenList.CashMoneyIteminfoData.GetLength(0);
		int CashnumCount = 0;
		Debug.Log("UseSize == " + itemIconSize + "CashSize == " + CashIconSize );
		for(int Num = itemIconSize; Num < (itemIconSize + CashIconSize); Num++){
			Debug.Log("Cash-Nums == " + Num);
			_SelectWord = GetInfo(Num);
			if(_SelectWord != null){
			if(_SelectWord.Type == 2){
			Debug.Log("_SelectWord.ItemID(CashMoney) == " + _SelectWord.ItemID);
				if(PlayerInvenList.CashMoneyIteminfoData[CashnumCount].ID == _SelectWord.ItemID){
					PlayerInvenList.CashMoneyIteminfoData[CashnumCount].Name = _SelectWord.name;
					PlayerInvenList.CashMoneyIteminfoData[CashnumCount].info = _SelectWord.info;
					CashnumCount += 1;					
				}
			}		
			
			}
		}
	
	
	
		// The SteamTongItem1 block starts at itemIconSize + CashIconSize and matches on Iconid,
		// with the same advance-on-match counter.
		int TopIconSize = PlayerInvenList.SteamTongItem1.GetLength(0);
		int TOpTitNumCount = 0;
		for(int Num = (itemIconSize + CashIconSize); Num < (itemIconSize + CashIconSize + TopIconSize); Num++){
			Debug.Log("_SelectWord.ItemID(UpperCount) == " + Num);
			_SelectWord = GetInfo(Num);
			if(_SelectWord != null){
			if(_SelectWord.Type == 3){
			Debug.Log("_SelectWord.ItemID(Upper) == " + _SelectWord.ItemID+ "UperListCount" + TOpTitNumCount);
				if(PlayerInvenList.SteamTongItem1[TOpTitNumCount].Iconid == _SelectWord.ItemID){
					PlayerInvenList.SteamTongItem1[TOpTitNumCount].Name = _SelectWord.name;
					PlayerInvenList.SteamTongItem1[TOpTitNumCount].info = _SelectWord.info;
					TOpTitNumCount += 1;					
				}
			}		
			
			}
		}
	
	
		// The weapon block comes last; it matches on IconIndex and copies only the name.
		int WpnIconSize = PlayerInvenList.WeaponItemInfo.GetLength(0);
		int WpnTitNumCount = 0;
		for(int Num = (itemIconSize + CashIconSize + TopIconSize); Num < (itemIconSize + CashIconSize + TopIconSize + WpnIconSize); Num++){
			Debug.Log("_SelectWord.ItemID(UpperCount) == " + Num);
			_SelectWord = GetInfo(Num);
			if(_SelectWord != null){
			if(_SelectWord.Type == 4){
			Debug.Log("_SelectWord.ItemID(Wpn) == " + _SelectWord.ItemID + "WpnListCount" + WpnTitNumCount);
				if(PlayerInvenList.WeaponItemInfo[WpnTitNumCount].IconIndex == _SelectWord.ItemID){
					PlayerInvenList.WeaponItemInfo[WpnTitNumCount].Name = _SelectWord.name;
					WpnTitNumCount += 1;					
				}
			}		
			
			}
		}
	
	}
	
	void Start () {					//초기화함수,클래스를 객체화 할때 실행
		
		
	}
	
	// Update is called once per frame
	void Update () {				//프레임마다 호출
	}
	
	/// <summary>
	/// 1-based lookup that caches the row in _currentWord; IDs 0 and 1 both give the first row.
	/// </summary>
	public ItemWordEntity SetInfo(int ID){
		if(ID != 0){
		ID -= 1;
		}
		_currentWord = _dataEntity.Words[ID];
		return _currentWord;
	}
	
	/// <summary>
	/// Takes the 0-based row index directly, as the loops in Awake need; out-of-range indexes throw
	/// IndexOutOfRangeException.
	/// </summary>
	public ItemWordEntity GetInfo(int ID){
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
/// Root &lt;data&gt; element with an &lt;Iteminfo&gt; list of &lt;word&gt; rows. Each get of Words
/// copies _words into a new array.
/// </summary>
[XmlRootAttribute("data")]
public class ItemDataEntity{
	public List<ItemWordEntity> _words = new List<ItemWordEntity>();
	
	[XmlArray("Iteminfo")]
	[XmlArrayItem("word")]
	public ItemWordEntity[] Words
	{
		get{ return _words.ToArray();}
		set{ _words = new List<ItemWordEntity>(value);}
	}
	
}

[XmlRootAttribute("word")]
public class ItemWordEntity{
	
	public int _id;
	
	[XmlAttribute("id")]
	public int ID
	{
		get{ return _id;}
		set{ _id = value;}
	}
	
	/// <summary>
	/// Compared against the slot's ID, Iconid or IconIndex, depending on the block.
	/// </summary>
	public int _ItemID;
	[XmlAttribute("ItemID")]
	public int ItemID
	{
		get{ return _ItemID;}
		set{ _ItemID = value;}
	}
	/// <summary>
	/// Names the inventory block this row belongs to: 1 use, 2 cash, 3 SteamTongItem1, 4 weapon, as
	/// matched in Awake.
	/// </summary>
	public int _Type;
	[XmlAttribute("Type")]
	public int Type
	{	
		get{ return _Type;}
		set{ _Type = value;}
	}
	
	public string _name;
	[XmlAttribute("name")]
	public string name
	{	
		get{ return _name;}
		set{ _name = value;}
	}
	
	public string _info;
	[XmlAttribute("info")]
	public string info
	{	
		get{ return _info;}
		set{ _info = value;}
	}
	
	public int _Flag;
	[XmlAttribute("Flag")]
	public int Flag
	{	
		get{ return _Flag;}
		set{ _Flag = value;}
	}
}
