/*
 * Forwards the ad calls of DRATADEXMopubPluginInterface to an Android Java plugin object. The
 * constructor passes the current Unity activity to the Java class, and each override passes its
 * method name and arguments unchanged through AndroidJavaObject.Call.
 */
using UnityEngine;

public class DRATADEXMopubPlugin : DRATADEXMopubPluginInterface
{
	private AndroidJavaObject mopub;
	public DRATADEXMopubPlugin()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		mopub = new AndroidJavaObject("com.galrarex.mopub.plugin.MopubUnityPlugin", currentActivity);
	}

	public override void install(string bannerUnitID, string fullUnitID) { mopub.Call("install", bannerUnitID, fullUnitID); }
	public override void showBanner(int position) { mopub.Call("showBanner", position); }
	public override void hideBanner() { mopub.Call("hideBanner"); }
	public override void showFull() { mopub.Call("showFull"); }
	public override void hideFull() { mopub.Call("hideFull"); }
}
