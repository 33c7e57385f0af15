using UnityEngine;

// The guide shown once when the game starts in a town (ProgressBar sets OnceChk; while bStartGuideChk it hides its HUD).
public class StartGUIDE : MonoBehaviour {

	public bool OnceChk;
	public bool bStartGuideChk;
	public Texture GuideTex;
	public GUIStyle BtnGuideClose;
	bool bShown;

	void Update () {
		if(OnceChk && !bShown)
		{
			bShown = true;
			bStartGuideChk = true;
		}
		OnceChk = false;
	}

	void OnGUI () {
		if(!bStartGuideChk)
			return;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GuideTex);
		if(GUI.Button(new Rect(Screen.width/2 + 261, Screen.height/2 + 170, 128, 64), string.Empty, BtnGuideClose))
			bStartGuideChk = false;
	}
}
