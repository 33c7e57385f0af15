/*
 * Copies seven option fields between the InitinfoCharic on the "info" object and an
 * OptionSaveData. XmlSerializer writes that object to, and reads it from, a file in
 * Application.persistentDataPath. Load does nothing when the file is absent; otherwise it
 * overwrites the fields and sets the global AudioListener volume. Save rewrites the whole file,
 * and SelectSave only calls Save.
 */
using UnityEngine;
using System.Xml.Serialization; 
using System.IO; 

// Saves the options of InitinfoCharic to CrystalOption.xml in the data folder and loads them on the next start.
public class CrystalOptionSaveLoad : MonoBehaviour {
	
	public InitinfoCharic other;
	
	/// <summary>
	/// Looks the component up on first use and caches it, so a value set in the inspector is kept.
	/// </summary>
	InitinfoCharic Info() {
		if(other == null)
			other = (InitinfoCharic)GameObject.FindGameObjectWithTag("info").GetComponent("InitinfoCharic");
		return other;
	}
	
	string SaveFile() {
		return Application.persistentDataPath + "/CrystalOption.xml";
	}
	
	public void Load() {
		FileInfo t = new FileInfo(SaveFile());
		if(!t.Exists) return;
		StreamReader r = File.OpenText(SaveFile());
		OptionSaveData myData = (OptionSaveData)new XmlSerializer(typeof(OptionSaveData)).Deserialize(r);
		r.Close();
		InitinfoCharic info = Info();
		info.Language		= myData.Language;
		info.bRemovead		= myData.bRemovead;
		info.bInitSave		= myData.bInitSave;
		info.initGameStart	= myData.initGameStart;
		info.SndBg			= myData.SndBg;
		info.SndEff			= myData.SndEff;
		info.SelectCharicid	= myData.SelectCharicid;
		// SndBg is an int, so the volume is a whole number: 1 plays at full level and 0 mutes.
		AudioListener.volume = info.SndBg;
	}
	
	public void Save() {
		InitinfoCharic info = Info();
		OptionSaveData myData = new OptionSaveData();
		myData.Language			= info.Language;
		myData.bRemovead		= info.bRemovead;
		myData.bInitSave		= info.bInitSave;
		myData.initGameStart	= info.initGameStart;
		myData.SndBg			= info.SndBg;
		myData.SndEff			= info.SndEff;
		myData.SelectCharicid	= info.SelectCharicid;
		StreamWriter writer = new FileInfo(SaveFile()).CreateText();
		new XmlSerializer(typeof(OptionSaveData)).Serialize(writer, myData);
		writer.Close();
		Debug.Log("Option written.");
	}
	
	// with the slot chosen to play (InitinfoCharic.SelectCharicid), before MainGame
	public void SelectSave() {
		Save();
	}
}
/// <summary>
/// XmlSerializer writes these public fields, one per saved option.
/// </summary>
public class OptionSaveData {
	public int Language;
	public bool bRemovead;
	public bool bInitSave;
	public int initGameStart;
	public int SndBg;
	public int SndEff;
	public int SelectCharicid;
}
