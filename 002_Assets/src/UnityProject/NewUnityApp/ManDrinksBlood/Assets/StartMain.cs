/*
 * Drives the title scene in three modes, chosen on each OnGUI call: a first-run notice that must
 * be accepted, the main menu, and an options panel. Start finds the object tagged "info" and takes
 * its InitinfoCharic and menuGUI components. InitinfoCharic holds the shared settings that the
 * menus read and write: language, sound flags and the first-run flag. The notice and menu text
 * comes from the info array, which XmlinfoRead fills in its Awake. Within this file, settings are
 * written out through OptSct.Save only when the start button loads the CharicSelect scene.
 */
using UnityEngine;

public class StartMain : MonoBehaviour {
	
	public string  levelToLoad = "";
	public Texture BackTexture;
	public Texture BackOptTexture;
	public GUITexture NewBtnTexture;
	public GUIStyle NewButtonStyle;
	public GUIStyle OptionButtonStyle;
	public float	TexPosX = 0;
	public float	TexPosY = 0;
	public AudioClip BtnSound;
	/// <summary>
	/// True while the options panel replaces the main menu; OnGUI checks it only after the
	/// first-run notice has been accepted.
	/// </summary>
	public bool	bOptVisible = false;
	
	public GUIStyle BtnOnMusic;
	public GUIStyle BtnOffMusic;
	public GUIStyle BtnOnNoMusic;
	public GUIStyle BtnOffNoMusic;
	
	public GUIStyle BtnOnSndFx;
	public GUIStyle BtnOffSndFx;
	public GUIStyle BtnOnNoSndFx;
	public GUIStyle BtnOffNoSndFx;
	
	public GUIStyle BtnOnKor;
	public GUIStyle BtnOffKor;
	public GUIStyle BtnOnEng;
	public GUIStyle BtnOffEng;
	public GUIStyle BtnBack;
	
	public Texture TexOnMusic;
	public Texture TexOnSndFx;
	public Texture TexOnLanguage;
	
	/// <summary>
	/// Local toggles that decide which button styles the options panel draws; they are refreshed
	/// from other.SndBg and other.SndEff each time the panel opens.
	/// </summary>
	private bool bOnMusic = true;
	private bool bOnSndFx = true;
	
	private bool bRemovead = false;
	
	/// <summary>
	/// 0 when the system language is Korean, 1 otherwise; copied into other.Language whenever it
	/// changes.
	/// </summary>
	private int Language;
	
	public	InitinfoCharic other;
	public DRATADEXNoticeScript NewBanner;
	
	public	DRATADEXChartboostScript Chartboost;
	public bool bChartboostView;
	
	public CrystalOptionSaveLoad OptSct;
	
	// Hub
	public Texture HubBackGround;
	public GUIStyle LoginBtn;
	public GUIStyle Login2Btn;
	public GUIStyle GuestBtn;
	public GUIStyle LogOutBtn;
	public GUIStyle MoreGameBtn;
	public GUIStyle DRATADEXHubBtn;
	public menuGUI		DRATADEXHub;
	
	// Notice
	public string[] info;	
	
	public  GUIStyle		BtnOk;
	public  GUIStyle		BtnNo;
	
	public Texture BgQuit;
	/// <summary>
	/// Set by the notice's NO button; while true, a quit confirmation is drawn over the notice.
	/// </summary>
	private bool bQuit;
	
	public Texture AgreeMentBgTexture;
	public GUISkin FontSkin;					// 폰트 스킨 

	// Use this for initialization
	void Start () {	
		bOptVisible = false;
		bQuit = false;
		
		GameObject infoGameObject = GameObject.FindGameObjectWithTag("info");
		// Needs an object tagged "info" in the scene; FindGameObjectWithTag returns null
		// otherwise, and this call then throws.
		other = (InitinfoCharic)infoGameObject.GetComponent("InitinfoCharic"); 
		
		bool bOne = false;
		
		// A flag that is already true is remembered across OptSct.Load and written back
		// afterwards, so whatever Load does, a true value stays true.
		if(other.bRemovead)
		{
			bOne = true ;	
		}
		
		OptSct.Load();
		
		if(bOne)
		{
			other.bRemovead  = bOne;	
		}
		
		// First run: the language comes from the system language and both sound settings are
		// turned on. A device set to Korean gets Language 0; any other language gets 1.
		if(!other.bInitSave)
		{
			string tempLang = Application.systemLanguage.ToString();
			
			if(tempLang == "Korean")
			{
				Language = 0;
				other.Language= Language;
			}
			else
			{
				Language = 1;
				other.Language= Language;
			}
			
			other.SndBg = 1;
			other.SndEff = 1;
		}
		
		Chartboost = (DRATADEXChartboostScript)infoGameObject.GetComponent("DRATADEXChartboostScript");
		// The load call on this component runs only while other.bRemovead is false.
		if(!other.bRemovead)
		{
			Chartboost.LoadChartboost();
		}
		
		bChartboostView = false;
		
		
		// Hub
		DRATADEXHub = (menuGUI)infoGameObject.GetComponent("menuGUI");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI() {
		GUI.skin = FontSkin;
		
		// Mode 1 is the first-run notice, shown until the OK button sets other.bInitSave.
		if( !other.bInitSave ) {	
			// 알람 표시
			GUI.DrawTexture(new Rect( 0 ,0, 800, 480 ), AgreeMentBgTexture );
			// Draws info[0] to info[8], spaced 20 pixels apart.
			for( int hi=0; hi<9; hi++ ) {
				GUI.Label(new Rect( Screen.width/2-359.91f, Screen.height/2-127+hi*20, 700, 20),info[hi]);
			}
			
			// Button OK
			if( GUI.Button(new Rect( Screen.width/2+99.33f, Screen.height/2+68.6f, 128, 64), "", BtnOk)) {
				// Setting bInitSave switches OnGUI to the main menu on its next call.
				other.initGameStart = 1;		
				other.bInitSave = true;
			}
			
			
			// Button NO
			if( GUI.Button(new Rect( Screen.width/2+226.5f, Screen.height/2+68.6f, 128, 64), "", BtnNo)) {
				// Quit
				bQuit = true;
			}			
			
			// Quit
			if( bQuit == true ) {
				// Drawn after the notice so it sits on top; its text is info[10], and its NO
				// button only clears bQuit.
				GUI.DrawTexture(new Rect( Screen.width/2-225, Screen.height/2-160, 512, 256 ), BgQuit );
				
				GUI.Label(new Rect( Screen.width/2-40.81f, Screen.height/2-70.29f, 289, 340),info[10]);
				
				if( GUI.Button(new Rect( Screen.width/2-100, Screen.height/2, 128, 64), "", BtnOk)) {
					Application.Quit();
				}
				if( GUI.Button(new Rect( Screen.width/2+42, Screen.height/2, 128, 64), "", BtnNo)) {
					bQuit = false;
				}
			}
			
		} else if( bOptVisible == false )
		{
			GUI.DrawTexture(new Rect( 0 ,0, Screen.width, Screen.height ), BackTexture);
			
			// Together with the notice's use of indices 0 to 8 and 10, this read of info[11] means
			// info needs at least 12 entries.
			GUI.Label(new Rect( Screen.width/2-139, Screen.height/2+180, 500, 23),""+info[11]);
			
			// Copied on every OnGUI call, so other.HubLogin follows the menuGUI component's login
			// state.
			other.HubLogin = DRATADEXHub.bLogin;			//bLogin
			
			// Both branches draw the hub, more-games and start buttons at the same places; only
			// the logged-in branch adds a logout button.
			if(!DRATADEXHub.bLogin)
			{
				if(GUI.Button(new Rect( Screen.width/2 + 272.38f, Screen.height/2-238.42f, 128, 32 ), "", DRATADEXHubBtn )) {
					DRATADEXHub.OnHubStartMenu();
				}
				
				
				if(GUI.Button(new Rect( Screen.width/2 - 390.34f, Screen.height/2+32.81f, 128, 64), "", MoreGameBtn))	{
					DRATADEXHub.MoreGameMenu();
				}	
				
				// GUI.Button is evaluated first, so the button is always drawn, but a click acts
				// only when both an AudioSource and BtnSound are present. It then hides NewBanner,
				// saves the options and loads CharicSelect.
				if( GUI.Button(new Rect( Screen.width/2-116.0f, Screen.height/2-68.9f, 256, 128 ), "", NewButtonStyle ) && audio && BtnSound )
				{
					audio.clip	= BtnSound;
					audio.volume = 0.6f;
					audio.Play(); 
					
					NewBanner.HideNotice();
					OptSct.Save();
					
					Application.LoadLevel("CharicSelect");
				}
			}
			else
			{
				if(GUI.Button(new Rect( Screen.width/2 + 269.7f, Screen.height/2+32.81f, 128, 64 ), "", LogOutBtn ))	{
					DRATADEXHub.LogoutMenu();
				}
				
				if(GUI.Button(new Rect( Screen.width/2 - 390.34f, Screen.height/2+32.81f, 128, 64), "", MoreGameBtn))	{
					DRATADEXHub.MoreGameMenu();
				}				
				
				if(GUI.Button(new Rect( Screen.width/2 + 272.38f, Screen.height/2-238.42f, 128, 32 ), "", DRATADEXHubBtn )) {
					DRATADEXHub.OnHubStartMenu();
				}
				
				if( GUI.Button(new Rect( Screen.width/2-116.0f, Screen.height/2-68.9f, 256, 128 ), "", NewButtonStyle ) && audio && BtnSound )
				{
					audio.clip	= BtnSound;
					audio.volume = 0.6f;
					audio.Play(); 
					
					NewBanner.HideNotice();
					OptSct.Save();
					
					Application.LoadLevel("CharicSelect");
				}
			}
			
			//옵션 1
			if(GUI.Button(new Rect( Screen.width/2+306.8f, Screen.height/2+149.13f, 64, 64 ), "", OptionButtonStyle ))
			{
				if ( audio && BtnSound ) { 
					audio.clip	= BtnSound;
					audio.volume = 0.6f;
					audio.Play(); 
				}
				
				// Opening the panel resyncs the local toggles from the shared settings; any value
				// other than 1 counts as off.
				bOptVisible = true;
				//  Load Sound 
				if(other.SndBg == 1) {
					bOnMusic  = true;
				} else {
					bOnMusic = false;
				}	
				
				if(other.SndEff == 1) {
					bOnSndFx = true;
				} else {
					bOnSndFx = false;	
				}	
				
			}
			
		}//if ~ option Setting	
		else
		{
			//옵션  
			GUI.DrawTexture(new Rect( 0 ,0, Screen.width, Screen.height ), BackOptTexture);
			
			// Back only hides the panel; changed settings stay in other until the start button
			// saves them.
			if( GUI.Button(new Rect( Screen.width/2-390.8f, Screen.height/2-242.9f, 64, 64 ), "", BtnBack ))
			{
				bOptVisible = false;
			}
			
			//음악
			GUI.DrawTexture(new Rect( Screen.width/2-330.31f, Screen.height/2-46.42f, 256, 64), TexOnMusic );
			
			//효과음
			GUI.DrawTexture(new Rect( Screen.width/2-305.41f, Screen.height/2+18.11f, 256, 64), TexOnSndFx );
			
			//언어
			GUI.DrawTexture(new Rect( Screen.width/2-377, Screen.height/2+75.73f, 512, 64), TexOnLanguage );
			
			// Music
			if( bOnMusic == true ) {
				// Each On/Off pair takes its styles from the current toggle. Pressing the side
				// that is already active rewrites the same values, and AudioListener.volume
				// switches global output between 0 and 1.
				if( GUI.Button(new Rect( Screen.width/2+92, Screen.height/2-46.77f, 128, 64), "", BtnOnMusic)) {
					other.SndBg = 1;
					AudioListener.volume = 1;
				}
				if( GUI.Button(new Rect( Screen.width/2+192.66f, Screen.height/2-46.77f, 128, 64 ), "", BtnOffNoMusic)) {
					other.SndBg = 0;
					bOnMusic = false;
					AudioListener.volume = 0;
				}
			} else {
				if( GUI.Button(new Rect( Screen.width/2+92, Screen.height/2-46.77f, 128, 64), "", BtnOnNoMusic)) {
					bOnMusic = true;
					other.SndBg = 1;
					AudioListener.volume = 1;
				}
				if( GUI.Button(new Rect( Screen.width/2+192.66f, Screen.height/2-46.77f, 128, 64 ), "", BtnOffMusic)) {
					other.SndBg = 0;
					AudioListener.volume = 0;
				}
			}
			
			// Effect
			if( bOnSndFx == true ) {
				// The effect buttons change only other.SndEff and bOnSndFx; no audio level is
				// changed here, and pressing the active side does nothing.
				if( GUI.Button(new Rect( Screen.width/2+92, Screen.height/2+14.65f, 128, 64), "", BtnOnSndFx)) {
				}
				if( GUI.Button(new Rect( Screen.width/2+192.66f, Screen.height/2+14.65f, 128, 64 ), "", BtnOffNoSndFx)) {
					other.SndEff = 0;
					bOnSndFx = false;
				}
			} else {
				if( GUI.Button(new Rect( Screen.width/2+92, Screen.height/2+14.65f, 128, 64), "", BtnOnNoSndFx)) {
					other.SndEff = 1;	
					bOnSndFx = true;
				}
				if( GUI.Button(new Rect( Screen.width/2+192.66f, Screen.height/2+14.65f, 128, 64 ), "", BtnOffSndFx)) {
				}
			}
			
			// Language
			if( other.Language == 0 ) {
				if( GUI.Button(new Rect( Screen.width/2+92, Screen.height/2+74.65f, 128, 64), "", BtnOnKor)) {

				}
				if( GUI.Button(new Rect( Screen.width/2+192.66f, Screen.height/2+74.65f, 128, 64 ), "", BtnOffEng)) {
					Language = 1;
					other.Language= Language;
				}
			} else {
				if( GUI.Button(new Rect( Screen.width/2+92, Screen.height/2+74.65f, 128, 64), "", BtnOnEng)) {
					Language = 0;	
					other.Language= Language;
				}
				if( GUI.Button(new Rect( Screen.width/2+192.66f, Screen.height/2+74.65f, 128, 64 ), "", BtnOffKor)) {

				}
			}
		}
	}
}
