/*
 * Abstract contract for the Tapjoy bridge, plus its callback codes. Event codes are 1 to 5 and
 * failures are -1 to -4. DRATADEXTapjoySrcipt treats any other number as a points value.
 */
using UnityEngine;

public abstract class DRATADEXTapjoyPluginInterface
{
	/// <summary>
	/// 0 is not an event code, so "0" falls to the points branch in DRATADEXTapjoySrcipt and gives
	/// 0 points.
	/// </summary>
	public const int TAPJOY_GETPOINTS = 1;
	public const int TAPJOY_FEATUREDAPP = 2;
	public const int TAPJOY_SPENDPOINTS = 3;
	public const int TAPJOY_AWARDPOINTS = 4;
	public const int TAPJOY_CLOSE = 5;
	
	/// <summary>
	/// Each failure code is the negative of its request's code, except that TAPJOY_CLOSE has no
	/// failure code.
	/// </summary>
	public const int TAPJOY_GETPOINTS_FAILED = -1;
	public const int TAPJOY_FEATUREDAPP_FAILED = -2;
	public const int TAPJOY_SPENDPOINTS_FAILED = -3;
	public const int TAPJOY_AWARDPOINTS_FAILED = -4;
	
	public abstract int getVersion();
	public abstract string getOpenUDID();
	public abstract void setLog(bool isLog);
	public abstract void setNotifier(string unityObjName, string unityFuncName);
	public abstract void setUserID(string userID);
	public abstract void setVideo(bool isEnable);
	public abstract void setActionID(string actionID);
	public abstract void setConnectInfo(string appID, string secretKey);
	public abstract void tapjoyConnect();
	public abstract void showOffers();
	public abstract void showOffersWithCurrencyID(string currencyID, bool enableCurrencySelector);
	public abstract void getFeaturedApp();
	public abstract void getPoints();
	public abstract void spendPoints(int pnt);
	public abstract void awardPoints(int pnt);
}
