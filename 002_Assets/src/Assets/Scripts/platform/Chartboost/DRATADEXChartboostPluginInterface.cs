/*
 * Abstract contract for the Chartboost bridge, plus the event codes its notifier sends.
 * DRATADEXChartboostScript converts each code from text and matches it against these constants.
 */
using UnityEngine;

public abstract class DRATADEXChartboostPluginInterface
{
	/// <summary>
	/// The codes run from 0 to 6 and arrive as strings; for example, "3" is matched as
	/// CB_LOAD_SUCCESS.
	/// </summary>
	public const int CB_REQUEST = 0;
	public const int CB_CANCEL_SUCCESS = 1;
	public const int CB_CANCEL_FAILED = 2;
	public const int CB_LOAD_SUCCESS = 3;
	public const int CB_LOAD_FAILED = 4;
	public const int CB_CLOSE = 5;
	public const int CB_CLICK = 6;

	public abstract int getVersion();
	public abstract void setLog(bool isLog);
	public abstract void setEnable(bool isEnable);
	public abstract void setNotifier(string unityObjName, string unityFuncName);
	
	public abstract void install(string appID, string appSignature);
	public abstract void loadInterstitial();
	public abstract void showInterstitial();
	public abstract void pause();
	public abstract void resume();
}
