using UnityEngine;

// The MoPub ads on "info": a banner in the shops, a full screen ad on the stage clear screen.
public class DRATADEXMopubScript : MonoBehaviour
{
	private DRATADEXMopubPlugin mopub;

	public bool bShowAD;
	public bool bShowADFull;

	void Start()
	{
		//	initialize
		mopub = new DRATADEXMopubPlugin();
		mopub.install("<MOPUB_BANNER_UNIT_ID>", "<MOPUB_FULL_UNIT_ID>");
	}

	public void ShowOrHideAD()
	{
		if(bShowAD)
		{
			HideAD();
			return;
		}
		mopub.showBanner(DRATADEXMopubPluginInterface.BANNER_TOP_CENTER);
		bShowAD = true;
	}

	public void LeftDownShow()
	{
		mopub.showBanner(DRATADEXMopubPluginInterface.BANNER_BOTTOM_LEFT);
		bShowAD = true;
	}

	public void HideAD()
	{
		mopub.hideBanner();
		bShowAD = false;
	}

	public void FullmopubShow()
	{
		mopub.showFull();
		bShowADFull = true;
	}

	public void HideADFull()
	{
		mopub.hideFull();
		bShowADFull = false;
	}
}
