/*
 * Stores each character slot as an XML file MainPlayer1.xml to MainPlayer3.xml under
 * Application.persistentDataPath, with a Player root holding eight child elements. Every method
 * finds the CharicSelect on the object tagged "Charic". The Save1 to Save3 methods serialize that
 * component's current fields, Save(slot, name) writes a fresh character with fixed starting
 * values, and Load parses a file back into the same fields. Ckeck copies only names into
 * CharicName, and DelCharicSave removes a slot file. Writer and reader match elements by tag name,
 * including the spelling "Jop", so any rename must change both sides.
 */
using UnityEngine;
using System.IO;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

public class CharicSelectSaveLoad : MonoBehaviour {
	#region 저장
	/// <summary>
	/// Writes the CharicSelect's current values to slot 1; Save2 and Save3 differ only in the file
	/// name.
	/// </summary>
	public void Save1() // Save에 관한 함수
	{
		CharicSelect Charic;
		GameObject go = GameObject.FindGameObjectWithTag("Charic");
		// Throws if no object carries the "Charic" tag, since go is dereferenced without a check.
		Charic = (CharicSelect)go.GetComponent("CharicSelect");

		XmlDocument xmlDoc = new XmlDocument();

		// Child order is fixed here, but Load finds each value by tag name, so order is not relied
		// on when reading.
		XmlNode Player = xmlDoc.CreateElement("Player");

		XmlNode CharactorName = xmlDoc.CreateElement("CharactorName");
		CharactorName.InnerText = Charic.CharicterName;

		XmlNode Lv = xmlDoc.CreateElement("Level"); //Lv
		Lv.InnerText = Charic.MyLevel.ToString();

		XmlNode expUi = xmlDoc.CreateElement("expUI");
		// float.ToString uses the current culture, and Load parses with Convert.ToSingle under the
		// current culture. A file written where the decimal separator is a comma therefore parses
		// back correctly only under a culture with the same separator.
		expUi.InnerText = Charic.MyExp.ToString();

		XmlNode Rebirth = xmlDoc.CreateElement("Rebirth");
		Rebirth.InnerText = Charic.Rebirth.ToString();

		XmlNode Job = xmlDoc.CreateElement("Jop");
		Job.InnerText = Charic.Job.ToString();

		XmlNode Gmoney = xmlDoc.CreateElement("GameMoney");
		Gmoney.InnerText = Charic.GameMoney.ToString();

		XmlNode Cmoney = xmlDoc.CreateElement("CashMoney");
		Cmoney.InnerText = Charic.CashMoney.ToString();

		XmlNode CurTownPos = xmlDoc.CreateElement("CurTownPos");
		CurTownPos.InnerText = Charic.CurStartTownPos.ToString();

		// The Player element becomes the single document root; the children are attached to it
		// afterwards.
		xmlDoc.AppendChild(Player);
		Player.AppendChild(CharactorName);
		Player.AppendChild(Lv);
		Player.AppendChild(expUi);
		Player.AppendChild(Rebirth);
		Player.AppendChild(Job);
		Player.AppendChild(Gmoney);
		Player.AppendChild(Cmoney);
		Player.AppendChild(CurTownPos);
		
		// Overwrites any existing slot 1 file in full.
		xmlDoc.Save(Application.persistentDataPath + "/MainPlayer1.xml");
	}
	public void Save2() // Save에 관한 함수
	{
		CharicSelect Charic;
		GameObject go = GameObject.FindGameObjectWithTag("Charic");
		Charic = (CharicSelect)go.GetComponent("CharicSelect");
		
		XmlDocument xmlDoc = new XmlDocument();
		
		XmlNode Player = xmlDoc.CreateElement("Player");
		
		XmlNode CharactorName = xmlDoc.CreateElement("CharactorName");
		CharactorName.InnerText = Charic.CharicterName;
		
		XmlNode Lv = xmlDoc.CreateElement("Level"); //Lv
		Lv.InnerText = Charic.MyLevel.ToString();
		
		XmlNode expUi = xmlDoc.CreateElement("expUI");
		expUi.InnerText = Charic.MyExp.ToString();
		
		XmlNode Rebirth = xmlDoc.CreateElement("Rebirth");
		Rebirth.InnerText = Charic.Rebirth.ToString();
		
		XmlNode Job = xmlDoc.CreateElement("Jop");
		Job.InnerText = Charic.Job.ToString();
		
		XmlNode Gmoney = xmlDoc.CreateElement("GameMoney");
		Gmoney.InnerText = Charic.GameMoney.ToString();
		
		XmlNode Cmoney = xmlDoc.CreateElement("CashMoney");
		Cmoney.InnerText = Charic.CashMoney.ToString();

		XmlNode CurTownPos = xmlDoc.CreateElement("CurTownPos");
		CurTownPos.InnerText = Charic.CurStartTownPos.ToString();
		
		xmlDoc.AppendChild(Player);
		Player.AppendChild(CharactorName);
		Player.AppendChild(Lv);
		Player.AppendChild(expUi);
		Player.AppendChild(Rebirth);
		Player.AppendChild(Job);
		Player.AppendChild(Gmoney);
		Player.AppendChild(Cmoney);
		Player.AppendChild(CurTownPos);
		
		xmlDoc.Save(Application.persistentDataPath + "/MainPlayer2.xml");
	}
	public void Save3() // Save에 관한 함수
	{
		CharicSelect Charic;
		GameObject go = GameObject.FindGameObjectWithTag("Charic");
		Charic = (CharicSelect)go.GetComponent("CharicSelect");
		
		XmlDocument xmlDoc = new XmlDocument();
		
		XmlNode Player = xmlDoc.CreateElement("Player");
		
		XmlNode CharactorName = xmlDoc.CreateElement("CharactorName");
		CharactorName.InnerText = Charic.CharicterName;
		
		XmlNode Lv = xmlDoc.CreateElement("Level"); //Lv
		Lv.InnerText = Charic.MyLevel.ToString();
		
		XmlNode expUi = xmlDoc.CreateElement("expUI");
		expUi.InnerText = Charic.MyExp.ToString();
		
		XmlNode Rebirth = xmlDoc.CreateElement("Rebirth");
		Rebirth.InnerText = Charic.Rebirth.ToString();
		
		XmlNode Job = xmlDoc.CreateElement("Jop");
		Job.InnerText = Charic.Job.ToString();
		
		XmlNode Gmoney = xmlDoc.CreateElement("GameMoney");
		Gmoney.InnerText = Charic.GameMoney.ToString();
		
		XmlNode Cmoney = xmlDoc.CreateElement("CashMoney");
		Cmoney.InnerText = Charic.CashMoney.ToString();

		XmlNode CurTownPos = xmlDoc.CreateElement("CurTownPos");
		CurTownPos.InnerText = Charic.CurStartTownPos.ToString();
		
		xmlDoc.AppendChild(Player);
		Player.AppendChild(CharactorName);
		Player.AppendChild(Lv);
		Player.AppendChild(expUi);
		Player.AppendChild(Rebirth);
		Player.AppendChild(Job);
		Player.AppendChild(Gmoney);
		Player.AppendChild(Cmoney);
		Player.AppendChild(CurTownPos);
		
		xmlDoc.Save(Application.persistentDataPath + "/MainPlayer3.xml");
	}
	/// <summary>
	/// Creates a new character in slot 1 to 3 with the given name and fixed starting values; any
	/// other slot number writes nothing. Level "1" is what makes CharicSelect.Start count the slot
	/// as occupied, because Start tests MyLevel &gt; 0.
	/// </summary>
	public void Save(int Slot,string CharicName)
	{
		switch(Slot)
		{
		case 1:
		{
			CharicSelect Charic;
			GameObject go = GameObject.FindGameObjectWithTag("Charic");
			Charic = (CharicSelect)go.GetComponent("CharicSelect");
			
			XmlDocument xmlDoc = new XmlDocument();
			
			XmlNode Player = xmlDoc.CreateElement("Player");
			
			XmlNode CharactorName = xmlDoc.CreateElement("CharactorName");
			CharactorName.InnerText = CharicName;
			
			XmlNode Lv = xmlDoc.CreateElement("Level"); //Lv
			Lv.InnerText = "1";
			
			XmlNode expUi = xmlDoc.CreateElement("expUI");
			expUi.InnerText = "0";
			
			XmlNode Rebirth = xmlDoc.CreateElement("Rebirth");
			Rebirth.InnerText = "0";
			
			XmlNode Job = xmlDoc.CreateElement("Jop");
			Job.InnerText = "0";
			
			XmlNode Gmoney = xmlDoc.CreateElement("GameMoney");
			// Starting game money; CharicSelect shows it as the five digit icons 5, 0, 0, 0, 0.
			Gmoney.InnerText = "50000";
			
			XmlNode Cmoney = xmlDoc.CreateElement("CashMoney");
			Cmoney.InnerText = "0";
			
			XmlNode CurTownPos = xmlDoc.CreateElement("CurTownPos");
			// New characters start at town position 1.
			CurTownPos.InnerText = "1";
			
			xmlDoc.AppendChild(Player);
			Player.AppendChild(CharactorName);
			Player.AppendChild(Lv);
			Player.AppendChild(expUi);
			Player.AppendChild(Rebirth);
			Player.AppendChild(Job);
			Player.AppendChild(Gmoney);
			Player.AppendChild(Cmoney);
			Player.AppendChild(CurTownPos);
			
			// Replaces whatever character was saved in slot 1 before.
			xmlDoc.Save(Application.persistentDataPath + "/MainPlayer1.xml");
		}
			break;
		case 2:
		{
			CharicSelect Charic;
			GameObject go = GameObject.FindGameObjectWithTag("Charic");
			Charic = (CharicSelect)go.GetComponent("CharicSelect");
			
			XmlDocument xmlDoc = new XmlDocument();
			
			XmlNode Player = xmlDoc.CreateElement("Player");
			
			XmlNode CharactorName = xmlDoc.CreateElement("CharactorName");
			CharactorName.InnerText = CharicName;
			
			XmlNode Lv = xmlDoc.CreateElement("Level"); //Lv
			Lv.InnerText = "1";
			
			XmlNode expUi = xmlDoc.CreateElement("expUI");
			expUi.InnerText = "0";
			
			XmlNode Rebirth = xmlDoc.CreateElement("Rebirth");
			Rebirth.InnerText = "0";
			
			XmlNode Job = xmlDoc.CreateElement("Jop");
			Job.InnerText = "0";
			
			XmlNode Gmoney = xmlDoc.CreateElement("GameMoney");
			Gmoney.InnerText = "50000";
			
			XmlNode Cmoney = xmlDoc.CreateElement("CashMoney");
			Cmoney.InnerText = "0";
			
			XmlNode CurTownPos = xmlDoc.CreateElement("CurTownPos");
			CurTownPos.InnerText = "1";
			
			xmlDoc.AppendChild(Player);
			Player.AppendChild(CharactorName);
			Player.AppendChild(Lv);
			Player.AppendChild(expUi);
			Player.AppendChild(Rebirth);
			Player.AppendChild(Job);
			Player.AppendChild(Gmoney);
			Player.AppendChild(Cmoney);
			Player.AppendChild(CurTownPos);
			
			xmlDoc.Save(Application.persistentDataPath + "/MainPlayer2.xml");
		}
			break;
		case 3:
		{
			CharicSelect Charic;
			GameObject go = GameObject.FindGameObjectWithTag("Charic");
			Charic = (CharicSelect)go.GetComponent("CharicSelect");
			
			XmlDocument xmlDoc = new XmlDocument();
			
			XmlNode Player = xmlDoc.CreateElement("Player");
			
			XmlNode CharactorName = xmlDoc.CreateElement("CharactorName");
			CharactorName.InnerText = CharicName;
			
			XmlNode Lv = xmlDoc.CreateElement("Level"); //Lv
			Lv.InnerText = "1";
			
			XmlNode expUi = xmlDoc.CreateElement("expUI");
			expUi.InnerText = "0";
			
			XmlNode Rebirth = xmlDoc.CreateElement("Rebirth");
			Rebirth.InnerText = "0";
			
			XmlNode Job = xmlDoc.CreateElement("Jop");
			Job.InnerText = "0";
			
			XmlNode Gmoney = xmlDoc.CreateElement("GameMoney");
			Gmoney.InnerText = "50000";
			
			XmlNode Cmoney = xmlDoc.CreateElement("CashMoney");
			Cmoney.InnerText = "0";
			
			XmlNode CurTownPos = xmlDoc.CreateElement("CurTownPos");
			CurTownPos.InnerText = "1";
			
			xmlDoc.AppendChild(Player);
			Player.AppendChild(CharactorName);
			Player.AppendChild(Lv);
			Player.AppendChild(expUi);
			Player.AppendChild(Rebirth);
			Player.AppendChild(Job);
			Player.AppendChild(Gmoney);
			Player.AppendChild(Cmoney);
			Player.AppendChild(CurTownPos);
			
			xmlDoc.Save(Application.persistentDataPath + "/MainPlayer3.xml");
		}
			break;
		}

	}
	#endregion
	#region 로딩
	/// <summary>
	/// Fills the CharicSelect fields from slot 1 to 3. When the file is missing, or the slot number
	/// is out of range, no field changes, which is why callers reset MyLevel beforehand.
	/// </summary>
	public void Load(int Slot)
	{
		switch(Slot)
		{
		case 1:
		{
			CharicSelect Charic;
			GameObject go = GameObject.FindGameObjectWithTag("Charic");
			Charic = (CharicSelect)go.GetComponent("CharicSelect");

			if(File.Exists(Application.persistentDataPath+"/MainPlayer1.xml"))
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, DTDs and external entities referenced by the file are not
				// fetched while it loads.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(Application.persistentDataPath+"/MainPlayer1.xml");
				
				// Each lookup takes the first matching element anywhere in the file. If an element
				// is absent, indexing [0] yields null and the InnerText access throws.
				XmlNodeList CharactorName = xmlDoc.GetElementsByTagName("CharactorName");
			
				XmlNodeList levelN = xmlDoc.GetElementsByTagName("Level");
				XmlNodeList expUiN = xmlDoc.GetElementsByTagName("expUI");
				XmlNodeList RebirthN = xmlDoc.GetElementsByTagName("Rebirth");
				XmlNodeList JobN = xmlDoc.GetElementsByTagName("Jop");
				XmlNodeList GmoneyN = xmlDoc.GetElementsByTagName("GameMoney");
				XmlNodeList CmoneyN = xmlDoc.GetElementsByTagName("CashMoney");
				XmlNodeList CurTownPos = xmlDoc.GetElementsByTagName("CurTownPos");
				
				Charic.CharicterName =CharactorName[0].InnerText;
				// Convert.ToInt32 throws on text that is not an integer or that overflows Int32,
				// so a hand-edited file can stop the load partway through with earlier fields
				// already assigned.
				Charic.MyLevel = Convert.ToInt32(levelN[0].InnerText);
				Charic.MyExp = Convert.ToSingle(expUiN[0].InnerText);
				Charic.Rebirth = Convert.ToInt32(RebirthN[0].InnerText);
				Charic.GameMoney = Convert.ToInt32(GmoneyN[0].InnerText);
				Charic.CashMoney = Convert.ToInt32(CmoneyN[0].InnerText);
				Charic.Job = Convert.ToInt32(JobN[0].InnerText);
				Charic.CurStartTownPos = Convert.ToInt32(CurTownPos[0].InnerText);
			}
		}
			break;
		case 2:
		{
			CharicSelect Charic;
			GameObject go = GameObject.FindGameObjectWithTag("Charic");
			Charic = (CharicSelect)go.GetComponent("CharicSelect");
			
			if(File.Exists(Application.persistentDataPath+"/MainPlayer2.xml"))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				// Same parse as slot 1, reading MainPlayer2.xml.
				xmlDoc.Load(Application.persistentDataPath+"/MainPlayer2.xml");
				
				XmlNodeList CharactorName = xmlDoc.GetElementsByTagName("CharactorName");
				
				XmlNodeList levelN = xmlDoc.GetElementsByTagName("Level");
				XmlNodeList expUiN = xmlDoc.GetElementsByTagName("expUI");
				XmlNodeList RebirthN = xmlDoc.GetElementsByTagName("Rebirth");
				XmlNodeList JobN = xmlDoc.GetElementsByTagName("Jop");
				XmlNodeList GmoneyN = xmlDoc.GetElementsByTagName("GameMoney");
				XmlNodeList CmoneyN = xmlDoc.GetElementsByTagName("CashMoney");
				XmlNodeList CurTownPos = xmlDoc.GetElementsByTagName("CurTownPos");
				
				Charic.CharicterName =CharactorName[0].InnerText;
				Charic.MyLevel = Convert.ToInt32(levelN[0].InnerText);
				Charic.MyExp = Convert.ToSingle(expUiN[0].InnerText);
				Charic.Rebirth = Convert.ToInt32(RebirthN[0].InnerText);
				Charic.GameMoney = Convert.ToInt32(GmoneyN[0].InnerText);
				Charic.CashMoney = Convert.ToInt32(CmoneyN[0].InnerText);
				Charic.Job = Convert.ToInt32(JobN[0].InnerText);
				Charic.CurStartTownPos = Convert.ToInt32(CurTownPos[0].InnerText);
			}
		}
			break;
		case 3:
		{
			CharicSelect Charic;
			GameObject go = GameObject.FindGameObjectWithTag("Charic");
			Charic = (CharicSelect)go.GetComponent("CharicSelect");
			
			if(File.Exists(Application.persistentDataPath+"/MainPlayer3.xml"))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				// Same parse as slot 1, reading MainPlayer3.xml.
				xmlDoc.Load(Application.persistentDataPath+"/MainPlayer3.xml");
				
				XmlNodeList CharactorName = xmlDoc.GetElementsByTagName("CharactorName");
				
				XmlNodeList levelN = xmlDoc.GetElementsByTagName("Level");
				XmlNodeList expUiN = xmlDoc.GetElementsByTagName("expUI");
				XmlNodeList RebirthN = xmlDoc.GetElementsByTagName("Rebirth");
				XmlNodeList JobN = xmlDoc.GetElementsByTagName("Jop");
				XmlNodeList GmoneyN = xmlDoc.GetElementsByTagName("GameMoney");
				XmlNodeList CmoneyN = xmlDoc.GetElementsByTagName("CashMoney");
				XmlNodeList CurTownPos = xmlDoc.GetElementsByTagName("CurTownPos");
				
				Charic.CharicterName =CharactorName[0].InnerText;
				Charic.MyLevel = Convert.ToInt32(levelN[0].InnerText);
				Charic.MyExp = Convert.ToSingle(expUiN[0].InnerText);
				Charic.Rebirth = Convert.ToInt32(RebirthN[0].InnerText);
				Charic.GameMoney = Convert.ToInt32(GmoneyN[0].InnerText);
				Charic.CashMoney = Convert.ToInt32(CmoneyN[0].InnerText);
				Charic.Job = Convert.ToInt32(JobN[0].InnerText);
				Charic.CurStartTownPos = Convert.ToInt32(CurTownPos[0].InnerText);
			}
		}
			break;
		}
	}
	#endregion
	#region 검사
	/// <summary>
	/// Copies only the saved name of each existing slot file into CharicName[0..2]; entries for
	/// missing files keep their previous value. The three cases are identical because each builds
	/// its path from i+1, and the default branch is never reached while i runs from 0 to 2.
	/// </summary>
	public void Ckeck()
	{
		CharicSelect Charic;
		GameObject go = GameObject.FindGameObjectWithTag("Charic");
		Charic = (CharicSelect)go.GetComponent("CharicSelect");
		for(int  i = 0 ; i < 3; i ++)
		{

			switch(i)
			{
			case 0:
			{
				if(File.Exists(Application.persistentDataPath+"/MainPlayer"+(i+1)+".xml"))
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					// The file name is built from the loop index, for example i = 2 →
					// MainPlayer3.xml.
					xmlDoc.Load(Application.persistentDataPath+"/MainPlayer"+(i+1)+".xml");
					
					XmlNodeList CharactorName = xmlDoc.GetElementsByTagName("CharactorName");
					
					Charic.CharicName[i] =CharactorName[0].InnerText;
					
				}
			}
				break;
			case 1:
			{
				if(File.Exists(Application.persistentDataPath+"/MainPlayer"+(i+1)+".xml"))
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(Application.persistentDataPath+"/MainPlayer"+(i+1)+".xml");
					
					XmlNodeList CharactorName = xmlDoc.GetElementsByTagName("CharactorName");
					
					
					Charic.CharicName[i] =CharactorName[0].InnerText;
					
				}
			}
				break;
			case 2:
			{
				if(File.Exists(Application.persistentDataPath+"/MainPlayer"+(i+1)+".xml"))
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(Application.persistentDataPath+"/MainPlayer"+(i+1)+".xml");
					
					XmlNodeList CharactorName = xmlDoc.GetElementsByTagName("CharactorName");
										
					Charic.CharicName[i] =CharactorName[0].InnerText;
					
				}
			}
				break;
			default:
			{
				
			}
				break;
			}
			
		}

	}
	#endregion
	/// <summary>
	/// Slot is 1-based, matching the file names, so CharicSelect passes its index plus 1.
	/// File.Delete does not throw when the file is already absent.
	/// </summary>
	public void DelCharicSave(int Slot)
	{
		File.Delete(Application.persistentDataPath + "/MainPlayer" + Slot + ".xml");
	}
}
