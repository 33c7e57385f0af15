/*
 * Android implementation of the Chartboost interface. The constructor takes Unity's current
 * activity and builds the Java plugin object with it. Each override then calls the Java instance
 * method of the same name, and getVersion returns the int that Java gives back.
 */
using UnityEngine;

public class DRATADEXChartboostPlugin : DRATADEXChartboostPluginInterface
{
	/// <summary>
	/// Created in the constructor and used by every override, so the object works only where these
	/// Java classes exist.
	/// </summary>
	private AndroidJavaObject chartboost;
	public DRATADEXChartboostPlugin()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The activity is passed to the Java constructor, so currentActivity must already be
		// available when this object is built.
		chartboost = new AndroidJavaObject("com.galrarex.cpi.chartboost.plugin.ChartboostUnityPlugin", currentActivity);
	}
		
	public override int getVersion() { return chartboost.Call<int>("getVersion"); }
	public override void setLog(bool isLog) { chartboost.Call("setLog", isLog); }
	public override void setEnable(bool isEnable) { chartboost.Call("setEnable", isEnable); }
	public override void setNotifier(string unityObjName, string unityFuncName) { chartboost.Call("setNotifier", unityObjName, unityFuncName); }
	
	public override void install(string appID, string appSignature) { chartboost.Call("install", appID, appSignature); }
	public override void loadInterstitial() { chartboost.Call("loadInterstitial"); }
	public override void showInterstitial() { chartboost.Call("showInterstitial"); }
	public override void pause() { chartboost.Call("pause"); }
	public override void resume() { chartboost.Call("resume"); }
}
