/*
 * Declares the ad calls a plugin must implement: install, then show and hide for banners and
 * full-screen ads. The two constants are positions for showBanner.
 */
using UnityEngine;

public abstract class DRATADEXMopubPluginInterface
{
	public const int BANNER_TOP_CENTER = 0;
	public const int BANNER_BOTTOM_LEFT = 1;

	public abstract void install(string bannerUnitID, string fullUnitID);
	public abstract void showBanner(int position);
	public abstract void hideBanner();
	public abstract void showFull();
	public abstract void hideFull();
}
