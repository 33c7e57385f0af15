/*
 * Paid portal. While an object tagged "Player" is in the trigger, OnGUI shows an offer priced at
 * 1000 of PlayerInven's GameMoney. bNoMoney picks which of two views is drawn: the offer, or an
 * insufficient-funds notice that appears after OK is pressed with too little money. A paid OK
 * removes Town_Morina, loads Town_Moel additively, charges 1000, moves Players, sets
 * CurStartTownPos 2 and CurPlayerZonePos 4, and saves. Declining the offer, or dismissing the
 * notice, moves Players back and sets CurStartTownPos 1.
 */
using UnityEngine;

public class PotalTownSo_Pay : MonoBehaviour {
	public bool SoTownSelect = false;
	
	public GUIStyle SoSelectTownBtn; 
	public GameObject Players;
	
	public float TexPosX = 0;
	public float TexPosY = 0;
	
	//#### 돈 관련 결재때문에 추가됨 ####
	
	public XmlTalkReadWirte XmlTalk;
	public playerInventoryList PlayerInven;  // 돈을 변수에 받은다음 계산.
	
	public Texture TexItemMoney;
	public bool bNoMoney = false;
	/* 대화창 이미지 */
	public Texture BgTownChgTex;
	/* 버튼 관련 */
	public GUIStyle OkBtn;
	public GUIStyle NoBtn;
	
	public GUISkin FontSkin;
	public ProgressBar progress;
	
	public GameObject LoadDestroyMap;
	
	void Start () {
		bNoMoney = false;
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
		if(SoTownSelect)
		{
			GUI.skin = FontSkin;
			
			if(!bNoMoney)
			{
				GUI.DrawTexture(new Rect(Screen.width/2-225,Screen.height/2-160,
					512,256), BgTownChgTex); 
				
				/* guiStyle이용해서 글꼴 처리*/
				GUI.Label(new Rect(Screen.width/2-127.66f,Screen.height/2-83.25f,289,340),XmlTalk.GetInfo(26).Talk01);
				
				GUI.DrawTexture(new Rect(Screen.width/2-7.17f,Screen.height/2-47.58f,32,32),TexItemMoney);
				
				GUI.color = Color.yellow;
				// The price 1000 is written here, in the GameMoney check and in the subtraction
				// below, so all three must change together.
				GUI.Label(new Rect(Screen.width/2+22,Screen.height/2-40.22f,150,30),""+1000);
				GUI.color = Color.white;
				
				if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,128,64),"",OkBtn))
				{
					// Example: with 999, bNoMoney is set and the next GUI pass shows the notice.
					// Exactly 1000 passes and leaves GameMoney at 0.
					if(PlayerInven.GameMoney <1000){
						bNoMoney = true;
					}else{
						progress.bDengoenMoving = true;
						progress.StartLoadingTime = Time.time;
						progress.LoadingTimeRate = 1.5f;
						/* 기지맵 삭제*/
						LoadDestroyMap = GameObject.FindGameObjectWithTag("Town_Morina");
						Destroy(LoadDestroyMap);
						
						/* 맵을 로딩 */
						Application.LoadLevelAdditive("Town_Moel");
						
						bNoMoney = false;
						PlayerInven.GameMoney = PlayerInven.GameMoney-1000;
						/* 캐릭터의 포지션을 정해준다. */
						Players.transform.position = new Vector3(129.12f,1.77f,2.30f);
						PlayerInven.CurStartTownPos = 2;
						PlayerInven.CurPlayerZonePos = 4;
						// GameSave runs last, after the charge, the position and both town values
						// are set.
						progress.GameSave();
					}
				}
				if(GUI.Button(new Rect(Screen.width/2+(128/3),Screen.height/2,128,64),"",NoBtn))
				{	
					Players.transform.position = new Vector3(42.69f,0.3f,-25.2f);
					SoTownSelect = false;
					PlayerInven.CurStartTownPos = 1;
				}
			}			
			else 
			{
				GUI.DrawTexture(new Rect(Screen.width/2-225,Screen.height/2-160,
					512,256), BgTownChgTex); 
				
				/* guiStyle이용해서 글꼴 처리*/
				GUI.Label(new Rect(Screen.width/2-124.4f,Screen.height/2-70.31f,289,340), XmlTalk.GetInfo(27).Talk01);
				// SoTownSelect stays set here, so while Players remains in the trigger the offer
				// view returns on the next pass.
				if(GUI.Button(new Rect(Screen.width/2-38.46f,Screen.height/2,128,64),"",OkBtn))
				{	
					Players.transform.position = new Vector3(42.69f,0.3f,-25.2f);
					bNoMoney = false;
					PlayerInven.CurStartTownPos = 1;
					/* 캠프로 상태 변환 .*/
					PlayerInven.CurPlayerZonePos = 0;
				}
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
