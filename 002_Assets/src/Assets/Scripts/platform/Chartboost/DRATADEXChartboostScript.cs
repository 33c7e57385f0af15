/*
 * Sets up Chartboost on Start: logging off, install with the app credentials, and the notifier
 * target. It starts loading an interstitial at once, and ShowChartboost displays it later. Pause
 * and resume are forwarded to the plugin. ChartboostCallback records each event as a raw code and
 * a readable name.
 */
using UnityEngine;
using System;

public class DRATADEXChartboostScript : MonoBehaviour
{
	private DRATADEXChartboostPlugin chartboost;

	private GameObject infos;

	public int ResultChartboostCallback;
	
	private int startPosY = 100;
	private int offsetY = 10;
	private int height = 100;
	private int width = 320;

	public string message = "Enable Chartboost!";
	
	private bool isEnable = true;
	
	void Start()
	{
		//	initialize
		chartboost = new DRATADEXChartboostPlugin();
		chartboost.setLog(false);
		chartboost.install("<CHARTBOOST_APP_ID>", "<CHARTBOOST_APP_SIGNATURE>");
		// Replies go to a method named ChartboostCallback on the object named info, so this
		// component receives them only when attached to that object.
		chartboost.setNotifier("info", "ChartboostCallback");
		LoadChartboost();
	}

	void OnApplicationPause(bool isPause)
	{
		if(isPause)
			chartboost.pause();
		else
			chartboost.resume();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// For example, i = 2 gives 100 + 100*2 + 10 = 310.
	/// </summary>
	int computePosY(int i)
	{
		return startPosY + height * i + offsetY;
	}
	
	public void EnableOrDisable()
	{
	}
	
	public void LoadChartboost()
	{
		chartboost.loadInterstitial();
	}
	public void ShowChartboost()
	{
		chartboost.showInterstitial();
	}

	void OnGUI()
	{
	}
	
	/// <summary>
	/// A non-numeric string makes Convert.ToInt32 throw FormatException, while null converts to 0
	/// and so matches CB_REQUEST.
	/// </summary>
	void ChartboostCallback(string callbackMsg)
	{
		int i;
		i = Convert.ToInt32(callbackMsg);
		
		// The raw code is stored even when it is unknown; only message is left unchanged in that
		// case.
		ResultChartboostCallback = i;
		switch(i) {
		case DRATADEXChartboostPluginInterface.CB_REQUEST :
		message = "CB_REQUEST";
		break;
		case DRATADEXChartboostPluginInterface.CB_CANCEL_SUCCESS :
		message = "CB_CANCEL_SUCCESS";
		break;
		case DRATADEXChartboostPluginInterface.CB_CANCEL_FAILED :
		message = "CB_CANCEL_FAILED";
		break;
		case DRATADEXChartboostPluginInterface.CB_LOAD_SUCCESS :
		message = "CB_LOAD_SUCCESS";
		break;
		case DRATADEXChartboostPluginInterface.CB_LOAD_FAILED :
		message = "CB_LOAD_FAILED";
		break;
		case DRATADEXChartboostPluginInterface.CB_CLOSE :
		message = "CB_CLOSE";
		break;
		case DRATADEXChartboostPluginInterface.CB_CLICK :
		message = "CB_CLICK";
		break;
		default :
		break;
		}
	}
}
