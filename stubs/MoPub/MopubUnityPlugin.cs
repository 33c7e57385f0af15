// Stand-in for the Java side of the MoPub ads plug-in, com.galrarex.mopub.plugin.MopubUnityPlugin (not here),
// called by DRATADEXMopubPlugin. It accepts every call and shows nothing, but keeps whether the banner
// (BannerShown, BannerPosition) and the full screen ad (FullShown) are up; MoPub sends no answers back.
using UnityEngine;

namespace com.galrarex.mopub.plugin {
	public class MopubUnityPlugin {
		public static bool BannerShown;
		public static int BannerPosition;
		public static bool FullShown;

		private bool installed;

		static MopubUnityPlugin()
		{
			Engine.ResetHooks += () => { BannerShown = false; BannerPosition = 0; FullShown = false; };
		}

		public MopubUnityPlugin(object activity)
		{
		}

		public void install(string bannerUnitID, string fullUnitID)
		{
			installed = true;
			Debug.Log("MoPub: installed banner " + bannerUnitID + ", full screen " + fullUnitID);
		}

		public void showBanner(int position)
		{
			if (!installed)
			{
				Debug.Log("MoPub: banner not shown, not installed");
				return;
			}
			BannerShown = true;
			BannerPosition = position;
			Debug.Log("MoPub: banner shown " + (position == 1 ? "bottom left" : "top center"));
		}

		public void hideBanner()
		{
			BannerShown = false;
			Debug.Log("MoPub: banner hidden");
		}

		public void showFull()
		{
			if (!installed)
			{
				Debug.Log("MoPub: full screen ad not shown, not installed");
				return;
			}
			FullShown = true;
			Debug.Log("MoPub: full screen ad shown");
		}

		public void hideFull()
		{
			FullShown = false;
			Debug.Log("MoPub: full screen ad hidden");
		}
	}
}
