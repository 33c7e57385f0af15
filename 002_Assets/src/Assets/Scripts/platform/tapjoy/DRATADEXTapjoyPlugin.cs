/*
 * Android implementation of the Tapjoy interface. The constructor logs a line and builds the Java
 * plugin with Unity's current activity. Most overrides use CallStatic, which calls static methods
 * of the object's Java class. setNotifier, pause and resume call the Java instance instead.
 * getOpenUDID returns an empty string without calling Java.
 */
using UnityEngine;

public class DRATADEXTapjoyPlugin : DRATADEXTapjoyPluginInterface
{
	/// <summary>
	/// Created in the constructor; every Java call goes through this object or its class.
	/// </summary>
	private AndroidJavaObject tapjoy;
	public DRATADEXTapjoyPlugin()
	{
		Debug.Log("DRATADEXTapjoyPlugin()");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		tapjoy = new AndroidJavaObject("com.galrarex.tapjoy.plugin.TapjoyUnityPlugin", currentActivity);
	}
		
	public override int getVersion() { return tapjoy.CallStatic<int>("getVersion"); }
	/// <summary>
	/// Returns an empty string without calling Java.
	/// </summary>
	public override string getOpenUDID() { return string.Empty; }

	/// <summary>
	/// pause and resume are not in the interface, so callers need this concrete type, as
	/// DRATADEXTapjoySrcipt has.
	/// </summary>
	public void pause() { tapjoy.Call("pause"); }
	public void resume() { tapjoy.Call("resume"); }

	public override void setLog(bool isLog) { tapjoy.CallStatic("setLog", isLog); }
	public override void setNotifier(string unityObjName, string unityFuncName) { tapjoy.Call("setNotifier", unityObjName, unityFuncName); }
	public override void setUserID(string userID) { tapjoy.CallStatic("setUserID", userID); }
	public override void setVideo(bool isEnable) { tapjoy.CallStatic("setVideo", isEnable); }
	public override void setActionID(string actionID) { tapjoy.CallStatic("setActionID", actionID); }
	/// <summary>
	/// Must be called before tapjoyConnect; DRATADEXTapjoySrcipt.Connect keeps that order.
	/// </summary>
	public override void setConnectInfo(string appID, string secretKey) { tapjoy.CallStatic("setConnectInfo", appID, secretKey); }
	public override void tapjoyConnect() { tapjoy.CallStatic("tapjoyConnect"); }
	public override void showOffers() { tapjoy.CallStatic("showOffers"); }
	public override void showOffersWithCurrencyID(string currencyID, bool enableCurrencySelector) { tapjoy.CallStatic("showOffersWithCurrencyID", currencyID, enableCurrencySelector); }
	public override void getFeaturedApp() { tapjoy.CallStatic("getFeaturedApp"); }
	public override void getPoints() { tapjoy.CallStatic("getPoints"); }
	public override void spendPoints(int pnt) { tapjoy.CallStatic("spendPoints", pnt); }
	public override void awardPoints(int pnt) { tapjoy.CallStatic("awardPoints", pnt); }
}
