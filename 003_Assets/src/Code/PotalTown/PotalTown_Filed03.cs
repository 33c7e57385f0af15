using UnityEngine;

/// <summary>
/// Free portal that loads no map. It only moves the player and sets CurPlayerZonePos.
/// </summary>
public class PotalTown_Filed03 : MonoBehaviour {
	public bool SoTownSelect = false;
	
	public GUIStyle SoSelectTownBtn; 
	public GameObject Players;
	
	public float TexPosX = 0;
	public float TexPosY = 0;
	
	/* 대화창 이미지 */
	public Texture BgTownChgTex;
	/* 버튼 관련 */
	public GUIStyle OkBtn;
	public GUIStyle NoBtn;
	public ProgressBar progress;
	public playerInventoryList PlayerInven;
	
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
			
			// OK leaves SoTownSelect set. The position and zone 2 equal the No values in
			// PotalTown_Filed02.
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,128,64),"",OkBtn))
			{
				progress.bDengoenMoving = true;
				progress.StartLoadingTime = Time.time;
				progress.LoadingTimeRate = 1.3f;
				
				/* 캐릭터의 포지션을 정해준다. */
				Players.transform.position = new Vector3(82,0.3f,-86.73f);
				/* 앞 서있던 마을에 따라 마을을 식별해주는 값을 세팅해준다. */
				PlayerInven.CurPlayerZonePos = 2;
				
			}
			// No starts at width/2+42 (128/3 in integer math), clear of OK, which spans
			// width/2-100 to width/2+28.
			if(GUI.Button(new Rect(Screen.width/2+(128/3),Screen.height/2,128,64),"",NoBtn))
			{
				Players.transform.position =
					new Vector3(97.12f,1.3f,29.61f);
				
				SoTownSelect =false;
				/* 캠프로 상태 변환 .*/ 
				PlayerInven.CurPlayerZonePos = 3;
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
