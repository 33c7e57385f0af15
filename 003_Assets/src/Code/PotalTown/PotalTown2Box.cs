/*
 * Shows a travel prompt while an object tagged "Player" is inside this trigger. The trigger
 * callbacks set and clear SoTownSelect, and OnGUI redraws the dialog on every GUI pass while it is
 * set. OK starts the ProgressBar loading state, replaces the Town_Moel map with an additively
 * loaded Town_Morina, moves Players, sets CurPlayerZonePos to 0 and removes the Town_Filed_Data
 * object. No moves Players to a fixed point, sets CurPlayerZonePos to 2 and closes the prompt.
 */
using UnityEngine;

/// <summary>
/// 포탈 타운 선택을 하기 위한 클래스.  ================> Moel town 입니다.
/// </summary>
public class PotalTown2Box : MonoBehaviour {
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
	public ProgressBar progress;
	public playerInventoryList PlayerInven; // 인벤토리 관련 클래스.
	
	/* 맵 로딩 */
	public GameObject LoadDestroyMap;
	public GameObject LoadTownMap;
	public GameObject LoadMap;
	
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
		// 맵을 이동할 수 있는 함수.
		if(SoTownSelect)
		{		
			/* 선택창 백그라운드.*/
			GUI.DrawTexture(new Rect(Screen.width/2-225,Screen.height/2-160,
				512,256), BgTownChgTex); 
			GUI.Label(new Rect(Screen.width/2-70.26f,Screen.height/2-70.31f,700,340),"Are you want to go to the Campsite?");
			
			// OK does not clear SoTownSelect, so the prompt goes away only through OnTriggerExit.
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,128,64),"",OkBtn))
			{
				progress.bDengoenMoving = true;
				progress.StartLoadingTime = Time.time;
				progress.LoadingTimeRate = 1.3f;
				
				
				LoadTownMap = GameObject.FindGameObjectWithTag("Town_Moel"); 
				/* 이전 맵은 지워준다. */
				if(LoadTownMap != null)
				{
					Destroy(LoadTownMap);
					Application.LoadLevelAdditive("Town_Morina");
				}
				
				/* 캐릭터의 좌표도 잡아준다*/
				LoadMap = GameObject.FindGameObjectWithTag("Town_Morina"); 
				// The LoadTownMap == null test keeps this from loading Town_Morina a second time
				// when the branch above has already loaded it.
				if(LoadMap == null && LoadTownMap == null)
				{
					Application.LoadLevelAdditive("Town_Morina");
				}
				
				Players.transform.position = new Vector3(39.25f,3,-19.47f);
				
				PlayerInven.CurPlayerZonePos = 0;
				
				LoadDestroyMap = GameObject.FindGameObjectWithTag("Town_Filed_Data");  
				if(LoadDestroyMap!=null)
				{
					Destroy(LoadDestroyMap);
				}
				
			}
			// 128/3 is integer division, so this button starts 42 pixels right of center, just
			// past the OK button's right edge at center+28.
			if(GUI.Button(new Rect(Screen.width/2+(128/3),Screen.height/2,128,64),"",NoBtn))
			{
				Players.transform.position =
					new Vector3(111.25f,0.8f,-101.47f);
				
				SoTownSelect =false;
				/* 캠프로 상태 변환 .*/ 
				PlayerInven.CurPlayerZonePos = 2;
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
