/*
 * Loads the game's information text from an XML TextAsset and hands part of it to the title
 * screen. Awake sets the language from the system language (0 for Korean, otherwise 1) and writes
 * it to the shared InitinfoCharic. It then loads the matching Resources asset and deserializes it
 * with XmlSerializer into InfoDataEntity. Finally it copies the Type 1 entries among the first 12
 * words into MainStart.info. InfoDataEntity and InfoWordEntity map the data, Gameinfo and word
 * element layout, with id, Type and Talk01 read as attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
public class XmlinfoRead : MonoBehaviour
{
	 
	public string fileName = "infoList.xml";
	public InfoDataEntity _dataEntity;

	public InfoWordEntity _currentWord;
	public InfoWordEntity _SelectWord;
	public float	TexPosX = 0;
	public float	TexPosY = 0;
	bool bSelectQuestDlg =false;
	
	public GUISkin UISkin;
	public InitinfoCharic other;
	/// <summary>
	/// A copy of other.Language taken before Awake resets the language from the system setting.
	/// </summary>
	public int    Languages;
	
	public StartMain	MainStart;
	

	public void Awake()
	{
		GameObject infoGameObject = GameObject.FindGameObjectWithTag("info");	
		if(infoGameObject != null)
		{
			other = (InitinfoCharic)infoGameObject.GetComponent("InitinfoCharic");	
			Languages = (int)other.Language;
		}
		
		// 한글 Default Check 
		int Language =1;
		// Here the language always follows the system setting, overriding whatever other.Language
		// held.
		string tempLang = Application.systemLanguage.ToString();
		if(tempLang == "Korean")	
		{
			Language = 0;
			if(other != null)
				other.Language= Language;
		}
		else
		{
			Language = 1;	
			if(other != null)
				other.Language= Language;
		}
		

		TextAsset xml;
		
		if(Language == 0)
		{
			// Resources.Load returns null if the asset is missing, and xml.text would then throw.
			xml = (TextAsset)Resources.Load("infoGame", typeof(TextAsset));		
		}
		else
		{
			xml = (TextAsset)Resources.Load("infoGame_En", typeof(TextAsset));
		}
		
		
  
		XmlSerializer serializer = new XmlSerializer(typeof(InfoDataEntity));
		 
		string text = xml.text;
		StringReader textreader = new StringReader(text);
		
		_dataEntity = serializer.Deserialize( textreader ) as InfoDataEntity;


		int Count =0;

		// Needs at least 12 words. Type 1 entries are packed into info in order: if word 3 is not
		// Type 1, word 4 goes to info[3].
		for(int i =0 ; i<12 ; ++i)
		{
			_SelectWord = GetInfo(i);
			
			if(_SelectWord != null && _SelectWord.Type == 1)
			{
				MainStart.info[Count] = _SelectWord.Talk01;
				Count++;
			}
		}
	}
 
	public InfoWordEntity SetInfo(int  ID)
	{
	 	// ID is treated as 1-based, with 0 also mapping to the first word. 0 and 1 both give
	 	// Words[0], and 5 gives Words[4]; the result is also kept in _currentWord.
	 	if(ID!=0){
		 ID--;
		}
		
	 	_currentWord = _dataEntity.Words[ID];
		
		return _currentWord;
	}
	

	/// <summary>
	/// Zero-based, unlike SetInfo.
	/// </summary>
	public InfoWordEntity GetInfo(int ID)
	{
		return _dataEntity.Words[ID];
	}		
	
	public int GetinfoID(int ID)
	{
		int ID_Return = _dataEntity.Words[ID].ID;
				
		return ID_Return;
	}
	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
	
	public void OnGUI()
	{
	}
}
 
[XmlRootAttribute("data")]
public class InfoDataEntity
{
	public List<InfoWordEntity> _words = new List<InfoWordEntity>();
	
	[XmlArray("Gameinfo"),XmlArrayItem("word")]
	public InfoWordEntity[] Words
	{
		// Each get builds a new array from _words, so edits to the returned array do not change
		// the list; the setter copies the given array into a new list.
		get { return _words.ToArray(); }
		set { _words = new List<InfoWordEntity>(value); }
	}
}

[XmlRootAttribute("word")]
public class InfoWordEntity
{
	public int	_id;
	public int	_Type;
	public string _Talk01;
	
	[XmlAttribute("id")]
	public int ID
	{
		get { return _id; }
		set { _id = value; }
	}
	
	[XmlAttribute("Type")]
	public int Type
	{
		get { return _Type; }
		set { _Type = value; }
	}
	
	[XmlAttribute("Talk01")]
	public string Talk01
	{
		get { return _Talk01; }
		set { _Talk01 = value; }
	}
}
