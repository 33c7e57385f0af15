using UnityEngine;

/// <summary>
/// Free portal into Town_Filed. OK saves the game.
/// </summary>
public class PotalTownBoxSOSO2 : MonoBehaviour {
	public Texture SelectTownTex;
	public bool SoTownSelect = false;
	
	
	public GameObject Players;
	
	public float TexPosX = 0;
	public float TexPosY = 0;
	
	/* 대화창 이미지 */
	public Texture BgTownChgTex;
	/* 버튼 관련 */
	public GUIStyle OkBtn;
	public GUIStyle NoBtn;
	public playerInventoryList PlayerInven;
	public ProgressBar progress;
	public GUISkin FontSkin;
	public GameObject LoadDestroyMap;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			SoTownSelect = true;
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			SoTownSelect = false;
		}
	}
	void OnGUI()
	{
		/* 포탈로 이동할 수 있는 함수.*/
		if(SoTownSelect)
		{
			// The skin is set before drawing. The label reads TalkList entry 18, so that list
			// needs at least 19 items.
			GUI.skin = FontSkin;
			
			/* 선택창 백그라운드.*/
			
			GUI.DrawTexture(new Rect(Screen.width/2-225,Screen.height/2-160,
				512,256), BgTownChgTex); 
			/* guiStyle이용해서 글꼴 처리*/
			GUI.Label(new Rect(Screen.width/2-70.26f,Screen.height/2-70.31f,289,340),progress.invens.TalkList[18]);
			
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,128,64),"",OkBtn))
			{
				progress.bDengoenMoving = true;
				progress.StartLoadingTime = Time.time;
				// The rate is the only loading field that differs between portals. The start time
				// is the click time.
				progress.LoadingTimeRate = 1.1f;
				
				LoadDestroyMap = GameObject.FindGameObjectWithTag("Town_Filed_Data");  
				// Town_Filed_Data marks Town_Filed as already loaded. Skipping the load then
				// avoids a second copy.
				if(LoadDestroyMap==null)
				{
					Application.LoadLevelAdditive("Town_Filed");
				}
				/* 캐릭터의 포지션을 정해준다. */
				Players.transform.position = new Vector3(71.82f,1.30f,49.31f);
				/* 앞 서있던 마을에 따라 마을을 식별해주는 값을 세팅해준다. */
				PlayerInven.CurPlayerZonePos = 3;
				/* 기지로 이동할때는 자동 세이브를 해준다. */
				progress.GameSave();
			}
			// The OK values above match the No values in PotalTownBoxSOSO.
			if(GUI.Button(new Rect(Screen.width/2+(128/3),Screen.height/2,128,64),"",NoBtn))
			{
				Players.transform.position =
					new Vector3(128.25f,0.2f,0.47f);
				SoTownSelect = false;
				/* 캠프로 상태 변환 .*/
				PlayerInven.CurPlayerZonePos = 4;
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
