/*
 * Sets up Tapjoy on Start: logging off, the object info's TapjoyCallback as notifier, and then a
 * connection. The public methods forward requests to the plugin. RewardPoint holds the last points
 * value taken from a callback until ReSetPoint clears it. When the offer wall closes, the callback
 * asks for points again. The points reply comes back as a number outside the event codes and is
 * divided by 100.
 */
using UnityEngine;
using System;

public class DRATADEXTapjoySrcipt : MonoBehaviour
{
	/// <summary>
	/// Last points value taken from a callback; it is also copied into RewardPoint.
	/// </summary>
	int point = 0;

	private DRATADEXTapjoyPlugin tapjoy;

	public int RewardPoint;
	public string Closestring;
	public string GetValue;
	public string PointValue;
	private int startPosY = 100;
	private int offsetY = 10;
	private int height = 100;
	private int width = 320;
	
	private string message = "First click Connect button!";

	void Start()
	{
		//	initialize
		tapjoy = new DRATADEXTapjoyPlugin();
		tapjoy.setLog(false);
		// Replies reach TapjoyCallback only when this component is on the object named info.
		tapjoy.setNotifier("info", "TapjoyCallback");
		Connect();
	}

	// Update is called once per frame
	void Update () 
	{ 
	}

	void OnApplicationPause(bool isPause)
	{
		if(isPause)
			tapjoy.pause();
		else
			tapjoy.resume();
	}
	
	int computePosY(int i)
	{
		return startPosY + height * i + offsetY;
	}

	/// <summary>
	/// Connection details must be set before tapjoyConnect is called.
	/// </summary>
	public void Connect()
	{
		tapjoy.setConnectInfo("<TAPJOY_APP_ID>", "<TAPJOY_SECRET_KEY>");
		tapjoy.tapjoyConnect();
	}

	public void showOffers()
	{
		tapjoy.showOffers();
	}

	public void getFeaturedApp()
	{
		tapjoy.getFeaturedApp();
	}

	public void getPoints()
	{
		tapjoy.getPoints();
	}

	public void spendPoints(int Point)
	{
		tapjoy.spendPoints(Point);
	}

	/// <summary>
	/// Returns the stored value until ReSetPoint sets it to 0, so callers read it and then clear it
	/// to avoid counting a reward twice.
	/// </summary>
	public int GetRewardPoint()
	{
		return RewardPoint;
	}

	public void ReSetPoint()
	{
		RewardPoint = 0;
	}

	/// <summary>
	/// Unlike AwardPoint below, this asks the Java plugin to award a fixed 10 points.
	/// </summary>
	public void awardPoints()
	{
		tapjoy.awardPoints(10);
	}

	
	public void GetPoint()
	{
		tapjoy.getPoints();
	}
	public void SpendPoint(int Point)
	{
		tapjoy.spendPoints(Point);
	}
	/// <summary>
	/// Only sets the local RewardPoint field; nothing is sent to Java.
	/// </summary>
	public void AwardPoint(int Point)
	{
		RewardPoint = Point;
	}

	
	void OnGUI()
	{
	}
	
	/// <summary>
	/// Non-numeric text makes Convert.ToInt32 throw FormatException.
	/// </summary>
	void TapjoyCallback(string callbackMsg)
	{
		int i = Convert.ToInt32(callbackMsg);

		switch(i) {
		case DRATADEXTapjoyPluginInterface.TAPJOY_GETPOINTS :
			GetValue = "GetPoint_OK";
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_FEATUREDAPP :
			message = "\nTAPJOY_FEATUREDAPP";
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_SPENDPOINTS :
			message = "\nTAPJOY_SPENDPOINTS : ";
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_AWARDPOINTS :
			message = "\nTAPJOY_AWARDPOINTS : ";
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_CLOSE :
			Closestring =  "Close_Call_Ok";
			// Asks for points again after the offer wall closes; the answer comes back through
			// this method's default branch.
			GetPoint();
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_GETPOINTS_FAILED :
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_FEATUREDAPP_FAILED :
			message = "\nTAPJOY_FEATUREDAPP_FAILED";
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_SPENDPOINTS_FAILED :
			message = "\nTAPJOY_SPENDPOINTS_FAILED";
			break;
		case DRATADEXTapjoyPluginInterface.TAPJOY_AWARDPOINTS_FAILED :
			message = "\nTAPJOY_AWARDPOINTS_FAILED";
			break;
		// Any number that is not an event code is a points value divided by 100 with integer
		// division. For example, "1550" gives 15 and "50" gives 0.
		default :
			//parse point value
			point = i/100;
			
			RewardPoint = point;
			
			AwardPoint(point);
			
			// Appends the number to whatever message text was left by the previous event.
			message += point;
			break;
		}
	}
}
