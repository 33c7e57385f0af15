/*
 * Each GUI pass it draws three skin-styled labels in one bar along the bottom of the screen, then
 * sets the GUI tint from a sample of the hp texture.
 */
using UnityEngine;

public class LogInGUI : MonoBehaviour
{
	public GUISkin g_skin;
	public Texture2D mp;
	public Texture2D hp;

	
	// Use this for initialization
	void Start () 
	{
	}

	public void OnGUI()
    {
		GUI.skin = g_skin;
		GUI.Label(new Rect (70, Screen.height - 112, 788, 112), "", "hp_mp");
		GUI.Label(new Rect (70, Screen.height - 112, 788, 112), "", "hp_gauge_death");
		GUI.Label(new Rect (70, Screen.height - 112, 788, 112), "", "mp_gauge_death");
		GUI.color = hp.GetPixelBilinear(100.0f, 0.5f);

    }
	
	void LateUpdate () 
	{
	}
}
