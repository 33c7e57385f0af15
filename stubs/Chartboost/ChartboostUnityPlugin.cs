// Stand-in for the Java side of the Chartboost plug-in, com.galrarex.cpi.chartboost.plugin.ChartboostUnityPlugin
// (not here), called by DRATADEXChartboostPlugin. It accepts every call and shows nothing; the notifier hears
// what DRATADEXChartboostScript's ChartboostCallback expects: loading gives CB_LOAD_SUCCESS (3), or
// CB_LOAD_FAILED (4) while disabled, and showing gives CB_CLOSE (5) at once, as nothing is shown.
using UnityEngine;
using com.unity3d.player;

namespace com.galrarex.cpi.chartboost.plugin {
	public class ChartboostUnityPlugin {
		private const int CB_LOAD_SUCCESS = 3;
		private const int CB_LOAD_FAILED = 4;
		private const int CB_CLOSE = 5;

		private bool log;
		private bool enable = true;
		private bool loaded;
		private string notifierObject = string.Empty;
		private string notifierFunction = string.Empty;

		public ChartboostUnityPlugin(object activity)
		{
		}

		public int getVersion() { return 1; }
		public void setLog(bool isLog) { log = isLog; }

		public void setEnable(bool isEnable)
		{
			enable = isEnable;
			Debug.Log("Chartboost: " + (enable ? "enabled" : "disabled"));
		}

		public void setNotifier(string unityObjName, string unityFuncName)
		{
			notifierObject = unityObjName;
			notifierFunction = unityFuncName;
		}

		public void install(string appID, string appSignature)
		{
			Debug.Log("Chartboost: installed for app " + appID);
		}

		public void loadInterstitial()
		{
			loaded = enable;
			Debug.Log(enable ? "Chartboost: interstitial loaded" : "Chartboost: interstitial not loaded, disabled");
			Notify(enable ? CB_LOAD_SUCCESS : CB_LOAD_FAILED);
		}

		/// <summary>
		/// The real plug-in shows an interstitial ad; this stub shows nothing and sends CB_CLOSE at
		/// once.
		/// </summary>
		public void showInterstitial()
		{
			if (!enable)
			{
				Debug.Log("Chartboost: interstitial not shown, disabled");
				return;
			}
			Debug.Log("Chartboost: interstitial shown (nothing to see) and closed" + (loaded ? string.Empty : ", it was not loaded"));
			loaded = false;
			Notify(CB_CLOSE);
		}

		public void pause() { Debug.Log("Chartboost: paused"); }
		public void resume() { Debug.Log("Chartboost: resumed"); }

		private void Notify(int code)
		{
			if (notifierObject != string.Empty)
				UnityPlayer.UnitySendMessage(notifierObject, notifierFunction, code.ToString());
		}
	}
}
