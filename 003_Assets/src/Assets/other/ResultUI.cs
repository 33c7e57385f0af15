/*
 * Draws the results screen while bResultUI is true: two panels and a rank image chosen by
 * ResultRank, with 1, 2 and 3 giving A, B and C. bResultUI starts false and must be set by other
 * code.
 */
using UnityEngine;

public class ResultUI : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		bResultUI =false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public Texture ResultImg1;
	public Texture ResultImg2;
	public Texture ResultImgA;
	public Texture ResultImgB;
	public Texture ResultImgC;
	public bool bResultUI;
	public int ResultRank = 1;
	void OnGUI()
	{
		
		if(bResultUI)
		{
			GUI.DrawTexture(new Rect(10,85,278,380), ResultImg1);
			GUI.DrawTexture(new Rect(400,85,278,380), ResultImg2);
			// Only ranks 1 to 3 draw a rank image; any other value leaves that spot empty.
			if(ResultRank == 1)
			{
			GUI.DrawTexture(new Rect(450,130,128,128), ResultImgA);
			}
			if(ResultRank == 2)
			{
			GUI.DrawTexture(new Rect(450,130,128,128), ResultImgB);
			}
			if(ResultRank == 3)
			{
			GUI.DrawTexture(new Rect(450,130,128,128), ResultImgC);
			}
			
			if(GUI.Button (new Rect (510,200,45, 45),"OK")) 
			{
					
			}
			
		}
	}
}
