// The character select levels: CharicSelect with its three slots, and CreateCharicter.
using UnityEngine;

public static partial class Levels
{
	static partial void RegisterSelect()
	{
		// The two select levels go into the shared builders table by name, as RegisterGame does
		// for MainGame.
		builders["CharicSelect"] = CharicSelectLevel;
		builders["CreateCharicter"] = CreateCharicterLevel;
	}

	/// <summary>
	/// Makes a named object at the given point with an Animation component; CharicSelect makes six,
	/// two per slot.
	/// </summary>
	static GameObject Model(string name, Vector3 at)
	{
		GameObject m = Make(name);
		m.transform.position = at;
		m.AddComponent<Animation>();
		return m;
	}

	static void CharicSelectLevel()
	{
		GameObject info = Info();
		MainCamera();
		Make("LoginSound", "LoginSound").AddComponent<AudioSource>();
		GameObject select = Make("CharicSelect");
		select.AddComponent<AudioSource>();
		CharicSelect cs = select.AddComponent<CharicSelect>();
		CharicSelectSaveLoad save = select.AddComponent<CharicSelectSaveLoad>();
		// The save script and the select script point at each other, so both are added before
		// either is wired.
		save.CharicSct = cs;
		cs.FileObj = save;
		cs.OptSct = info.GetComponent<CrystalOptionSaveLoad>();
		// Three slots 3 apart on x, left to right; the models below read them by index.
		cs.MakeCharicterPosSet = new[] { new Vector3(-3, 0, 2), new Vector3(0, 0, 2), new Vector3(3, 0, 2) };
		cs.CenterCharicPos = Vector3.zero;
		// each slot's made model, and the empty one shown while the slot holds no character
		cs.StmPCLeft = cs.OrgStmPCLeft = Model("PC_Left", cs.MakeCharicterPosSet[0]);
		cs.StmPC = cs.OrgStmPC = Model("PC_Center", cs.MakeCharicterPosSet[1]);
		cs.StmPCRight = cs.OrgStmPCRight = Model("PC_Right", cs.MakeCharicterPosSet[2]);
		cs.EmptPcLeft = Model("Empty_Left", cs.MakeCharicterPosSet[0]);
		cs.EmptPc = Model("Empty_Center", cs.MakeCharicterPosSet[1]);
		cs.EmptPcRight = Model("Empty_Right", cs.MakeCharicterPosSet[2]);
		// One entry per slot, matching the three positions above.
		cs.MakeCharicList = new int[3];
		cs.CharicLv = new int[3];
		cs.GameMoneyLs = new int[3];
		cs.CashMoneyLs = new int[3];
		cs.CharicName = new string[3];
		cs.CurStartTownPosLs = new int[3];
		cs.NumberIcon = new Texture[10];
		cs.NumberLevIcon = new Texture[10];
	}

	static void CreateCharicterLevel()
	{
		Info();
		MainCamera();
		Make("CreateCharicter").AddComponent<CreateCharicter>();
	}
}
