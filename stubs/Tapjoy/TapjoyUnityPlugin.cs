// Stand-in for the Java side of the Tapjoy offer-wall plug-in, com.galrarex.tapjoy.plugin.TapjoyUnityPlugin
// (not here), called by DRATADEXTapjoyPlugin (mostly static calls). It shows nothing and awards nothing: the
// point balance stays 0. The notifier hears what DRATADEXTapjoySrcipt's TapjoyCallback expects: the offer wall
// closes at once (TAPJOY_CLOSE), getPoints answers TAPJOY_GETPOINTS with no points, spending more than the
// balance, awarding and the featured app fail.
using UnityEngine;
using com.unity3d.player;

namespace com.galrarex.tapjoy.plugin {
	public class TapjoyUnityPlugin {
		private const int TAPJOY_GETPOINTS = 1;
		private const int TAPJOY_SPENDPOINTS = 3;
		private const int TAPJOY_CLOSE = 5;
		private const int TAPJOY_FEATUREDAPP_FAILED = -2;
		private const int TAPJOY_SPENDPOINTS_FAILED = -3;
		private const int TAPJOY_AWARDPOINTS_FAILED = -4;

		private static string notifierObject = string.Empty;
		private static string notifierFunction = string.Empty;
		private static bool connected;
		private static string appID = string.Empty;
		private static int points = 0;	// the balance: offers earn nothing here, so it stays 0

		static TapjoyUnityPlugin()
		{
			Engine.ResetHooks += () => { notifierObject = string.Empty; notifierFunction = string.Empty; connected = false; appID = string.Empty; };
		}

		public TapjoyUnityPlugin(object activity)
		{
		}

		public void setNotifier(string unityObjName, string unityFuncName)
		{
			notifierObject = unityObjName;
			notifierFunction = unityFuncName;
		}

		public void pause() { Debug.Log("Tapjoy: paused"); }
		public void resume() { Debug.Log("Tapjoy: resumed"); }

		public static int getVersion() { return 1; }
		public static void setLog(bool isLog) { }
		public static void setUserID(string userID) { Debug.Log("Tapjoy: user " + userID); }
		public static void setVideo(bool isEnable) { Debug.Log("Tapjoy: video offers " + (isEnable ? "on" : "off")); }
		public static void setActionID(string actionID) { Debug.Log("Tapjoy: action " + actionID + " done"); }

		public static void setConnectInfo(string newAppID, string secretKey)
		{
			appID = newAppID;
		}

		public static void tapjoyConnect()
		{
			connected = true;
			Debug.Log("Tapjoy: connected for app " + appID);
		}

		public static void showOffers()
		{
			Debug.Log("Tapjoy: offer wall shown (no offers) and closed");
			Notify(TAPJOY_CLOSE);
		}

		public static void showOffersWithCurrencyID(string currencyID, bool enableCurrencySelector)
		{
			showOffers();
		}

		public static void getFeaturedApp()
		{
			Debug.Log("Tapjoy: no featured app");
			Notify(TAPJOY_FEATUREDAPP_FAILED);
		}

		public static void getPoints()
		{
			Debug.Log("Tapjoy: " + points + " points" + (connected ? string.Empty : " (not connected)"));
			Notify(TAPJOY_GETPOINTS);
		}

		public static void spendPoints(int pnt)
		{
			if (pnt < 0 || pnt > points)
			{
				Debug.Log("Tapjoy: cannot spend " + pnt + " points, balance " + points);
				Notify(TAPJOY_SPENDPOINTS_FAILED);
				return;
			}
			points -= pnt;
			Debug.Log("Tapjoy: spent " + pnt + " points, balance " + points);
			Notify(TAPJOY_SPENDPOINTS);
		}

		public static void awardPoints(int pnt)
		{
			Debug.Log("Tapjoy: award of " + pnt + " points refused, the stand-in awards nothing");
			Notify(TAPJOY_AWARDPOINTS_FAILED);
		}

		private static void Notify(int code)
		{
			if (notifierObject != string.Empty)
				UnityPlayer.UnitySendMessage(notifierObject, notifierFunction, code.ToString());
		}
	}
}
