using UnityEngine;

// The session and options, on the "info" object that lives through every level.
public class InitinfoCharic : MonoBehaviour {
	public int		Language;			// 0 Korean, 1 English
	public bool		bRemovead;
	public bool		bInitSave;			// the agreement was accepted
	public int		initGameStart;
	public int		SndBg = 1;
	public int		SndEff = 1;
	public bool		HubLogin;
	public int		SelectCharicid;		// the slot played (1~3)
	public int		CreateCharic;		// 1 when CreateCharicter made a character
	public string	CreateName = string.Empty;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
