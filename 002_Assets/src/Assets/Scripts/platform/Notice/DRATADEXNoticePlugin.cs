/*
 * Android implementation of the notice interface. The constructor builds the Java Notice object
 * with Unity's current activity. Each override calls the Java instance method of the same name,
 * and bannerState and getReward return the Java values. DRATADEXNoticeScript calls setNotifier and
 * initializeNotice first, and calls showNotice only after the ready event arrives.
 */
using UnityEngine;

public class DRATADEXNoticePlugin : DRATADEXNoticePluginInterface
{
	/// <summary>
	/// Created in the constructor and shared by every override.
	/// </summary>
	private AndroidJavaObject notice;
	public DRATADEXNoticePlugin()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		notice = new AndroidJavaObject("com.galrarex.wrapper.module.Notice", currentActivity);
	}
		
	public override int getVersion() { return notice.Call<int>("getVersion"); }
	public override void setNotifier(string unityObjName, string unityFuncName) { notice.Call("setNotifier", unityObjName, unityFuncName); }
	
	/// <summary>
	/// Takes an orientation, a position code and an offset, each from the interface constants.
	/// </summary>
	public override void initializeNotice(int orientation, int position, int offsetVal) { notice.Call("initializeNotice", orientation, position, offsetVal); }
	/// <summary>
	/// The extended form also passes the banner's orientation and its width and height.
	/// </summary>
	public override void initializeNoticeEx(int orientation, int position, int offsetVal, int bannerOrientation, int bannerWidth, int bannerHeight) { notice.Call("initializeNoticeEx", orientation, position, offsetVal, bannerOrientation, bannerWidth, bannerHeight); }
	public override void showNotice() { notice.Call("showNotice"); }
	public override void hideNotice() { notice.Call("hideNotice"); }
	
	/// <summary>
	/// Passes a new orientation together with the banner size.
	/// </summary>
	public override void setLotate(int orientation, int bannerWidth, int bannerHeight) { notice.Call("setLotate", orientation, bannerWidth, bannerHeight); }
	public override void destroyNotice() { notice.Call("destroyNotice"); }
	public override void useTestServer() { notice.Call("useTestServer"); }
	public override void useTestServerEx(string appID) { notice.Call("useTestServerEx", appID); }
	public override void reset() { notice.Call("reset"); }

	
	/// <summary>
	/// DRATADEXNoticeScript calls these from OnApplicationPause.
	/// </summary>
	public override void suspend() { notice.Call("suspend"); }
	public override void resume() { notice.Call("resume"); }
	
	/// <summary>
	/// bannerState and getReward return values read from the Java object.
	/// </summary>
	public override bool bannerState() { return notice.Call<bool>("bannerState"); }
	
	public override int getReward() { return notice.Call<int>("getReward"); }
}
