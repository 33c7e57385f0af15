// Stand-in for the Java side of the Notice (news banner) module, com.galrarex.wrapper.module.Notice (not here),
// called by DRATADEXNoticePlugin. It shows nothing but keeps whether the banner is up (BannerShown):
// initializeNotice answers POST_NOTICE_SUCCESS_READY (0) to the notifier, showNotice puts the banner up,
// hideNotice and destroyNotice take it down. It awards nothing (getReward is 0).
using UnityEngine;
using com.unity3d.player;

namespace com.galrarex.wrapper.module {
	public class Notice {
		private const int POST_NOTICE_SUCCESS_READY = 0;

		public static bool BannerShown;

		private bool initialized;
		private string notifierObject = string.Empty;
		private string notifierFunction = string.Empty;

		static Notice()
		{
			Engine.ResetHooks += () => { BannerShown = false; };
		}

		public Notice(object activity)
		{
		}

		public int getVersion() { return 1; }

		public void setNotifier(string unityObjName, string unityFuncName)
		{
			notifierObject = unityObjName;
			notifierFunction = unityFuncName;
		}

		public void initializeNotice(int orientation, int position, int offsetVal)
		{
			initialized = true;
			Debug.Log("Notice: banner ready (position " + position + ")");
			if (notifierObject != string.Empty)
				UnityPlayer.UnitySendMessage(notifierObject, notifierFunction, POST_NOTICE_SUCCESS_READY.ToString());
		}

		public void initializeNoticeEx(int orientation, int position, int offsetVal, int bannerOrientation, int bannerWidth, int bannerHeight)
		{
			initializeNotice(orientation, position, offsetVal);
		}

		public void showNotice()
		{
			if (!initialized)
			{
				Debug.Log("Notice: banner not shown, not initialized");
				return;
			}
			BannerShown = true;
			Debug.Log("Notice: banner shown");
		}

		public void hideNotice()
		{
			BannerShown = false;
			Debug.Log("Notice: banner hidden");
		}

		public void destroyNotice()
		{
			BannerShown = false;
			initialized = false;
			Debug.Log("Notice: banner destroyed");
		}

		public void setLotate(int orientation, int bannerWidth, int bannerHeight) { Debug.Log("Notice: banner turned to " + orientation); }
		public void useTestServer() { Debug.Log("Notice: test server"); }
		public void useTestServerEx(string appID) { Debug.Log("Notice: test server for " + appID); }

		public void reset()
		{
			BannerShown = false;
			Debug.Log("Notice: reset");
		}

		public void suspend() { Debug.Log("Notice: suspended"); }
		public void resume() { Debug.Log("Notice: resumed"); }
		public int getReward() { return 0; }
	}
}
