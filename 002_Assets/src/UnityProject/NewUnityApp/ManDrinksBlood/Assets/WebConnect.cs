/*
 * Talks to a ranking web service through form POSTs and shows the results in the scene. GetScore
 * and UpdateScore are coroutines: each posts a cmd field plus parameters to WebURL, waits for the
 * reply and parses its JSON text with MiniJSON. GetScore fills the NickName and Score arrays and
 * the text meshes under Rank01 to Rank04, while UpdateScore only logs the reply. A trigger
 * collider keeps bRankChk true while an object tagged Player is inside it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using MiniJSON;

/// <summary>
/// Its fields match the values of one rank row, though GetScore reads rows straight from the parsed
/// dictionaries.
/// </summary>
public class RankingData
{
	public int Num;
	public int GUID;
	public int Rank;
	public string NickName;
	public float Score;
	public int Weapon;
	public int Crystal;
		  
}

public class WebConnect : MonoBehaviour {
	public GameObject cubeFace;
	public bool bRankChk = false;
	public Texture BgTownChgTex;
	
	public GUIStyle  OkBtn;
	public GUIStyle  NoBtn;
	public GUISkin FontSkin;
	
	
	
	public string WebURL = "http://203.0.113.10/rank.php";
	
	
	/// <summary>
	/// GetScore writes one slot per returned row, so both arrays need at least as many elements as
	/// rows returned, or the indexing throws.
	/// </summary>
	public string[] Score;
	public string[] NickName;

	
	public GameObject Rank01;
	public GameObject Rank02;
	public GameObject Rank03;
	public GameObject Rank04;
	
	// Use this for initialization
	void Start () {
			
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player")
		{
			bRankChk = true;
		}
	}
	
	
	void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") {
			bRankChk = false;
        }
	}
	
	void OnGUI() {
		
		GUI.skin = FontSkin;
	}
	
	
	/// <summary>
	/// Must be run with StartCoroutine; calling it directly only creates the enumerator and sends
	/// nothing.
	/// </summary>
	public IEnumerator GetScore(int slScoreType, int slStartRank, int slRankCount)
	{
		WWWForm form = new WWWForm();	

		form.AddField( "cmd", "getscore" );
		form.AddField( "slScoreType", slScoreType );        // 0 all , 1 weekly, 2 monthly
		form.AddField( "slStartRank", slStartRank );
		form.AddField( "slRankCount", slRankCount );
		WWW www = new WWW(WebURL, form);
		print("Retrieving GetScore");
	
		yield return www;
		
		if (www.error == null)
		{
			Debug.Log("Loaded following JSON string" + www.text);
			string response = www.text;
			IDictionary search = (IDictionary)Json.Deserialize(response);
			// The reply must be a JSON object holding a "rank" array of row objects; any other
			// shape makes the casts or the loop throw.
			IList rankTables = (IList)search["rank"];
			int Count = 0;
			foreach (IDictionary row in rankTables)
			{
				Debug.Log(string.Format("Rank: {0} : {1}, {2}, {3}, {4}, {5}, {6}", row["rownum"], row["wstrGUID"], row["wstrNickName"], row["slScore"], row["slWeapon"], row["slCrystal"], row["slArmor"]));
					
				NickName[Count] = row["wstrNickName"].ToString();
				Score[Count] = row["slScore"].ToString();
					
				// Only the first four rows reach a text mesh. With 6 rows, Rank01 to Rank04 show
				// rows 0 to 3, and rows 4 and 5 stay only in NickName and Score.
				if(Count ==0)
				{
					Rank01.GetComponent<TextMesh>().text = NickName[Count];
				}
				else if(Count ==1)
				{
					Rank02.GetComponent<TextMesh>().text = NickName[Count];
				}
				else if(Count ==2)
				{
					Rank03.GetComponent<TextMesh>().text = NickName[Count];
				}
				else if(Count ==3)
				{
					Rank04.GetComponent<TextMesh>().text = NickName[Count];
				}
				Count++;
			}				
		}
		else{
			Debug.Log("ERROR: "+ www.error);
		}
	}
	
	/// <summary>
	/// Posts the player's score fields with cmd=updatescore; nothing from the reply is stored, it
	/// is only logged.
	/// </summary>
	public IEnumerator UpdateScore(string wstrGUID, string wstrNickName, int slScore, int slWeapon, int slCrystal, int slArmor)
	{
		WWWForm form = new WWWForm();	
		form.AddField( "cmd", "updatescore" );
		form.AddField( "wstrGUID", wstrGUID );
		form.AddField( "wstrNickName", wstrNickName );
		form.AddField( "slScore", slScore );
		form.AddField( "slWeapon", slWeapon );
		form.AddField( "slCrystal", slCrystal );
		form.AddField( "slArmor", slArmor );
		WWW www = new WWW(WebURL, form);

		yield return www;
		
		if (www.error == null)
		{
			Debug.Log("Loaded following JSON string" + www.text);
			string response = www.text;
			IDictionary row = (IDictionary)Json.Deserialize(response);
			Debug.Log(string.Format("return: {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7} ", row["success"], row["slToralRank"], row["wstrGUID"], row["wstrNickName"], row["slScore"], row["slWeapon"],row["slCrystal"], row["slArmor"]));
					
   		}
		else{
			Debug.Log("ERROR: "+ www.error);
		}
	}
	

	
}
