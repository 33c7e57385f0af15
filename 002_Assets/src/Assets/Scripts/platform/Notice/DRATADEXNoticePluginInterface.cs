/*
 * Abstract contract for the notice bridge, plus its integer codes. These cover orientation, layout
 * mode, the position of the notice and the results its notifier reports. Non-negative result codes
 * mean success and negative ones mean failure. DRATADEXNoticeScript matches the numeric text it
 * receives against these constants.
 */
using UnityEngine;

public abstract class DRATADEXNoticePluginInterface
{
	/// <summary>
	/// No constant has the value 3, so pass these constants rather than computing orientation
	/// numbers.
	/// </summary>
	public const int ORIENTATION_0 = 0;
	public const int ORIENTATION_90 = 1;
	public const int ORIENTATION_180 = 2;
	public const int ORIENTATION_270 = 4;
	public const int ORIENTATION_PAD = 5;
	
	/// <summary>
	/// DRATADEXNoticeScript passes VERTICAL as the orientation argument. Its values 0 to 2 overlap
	/// ORIENTATION_0 to ORIENTATION_180.
	/// </summary>
	public const int VERTICAL = 0;
	public const int HORIZONTAL = 1;
	public const int PAD = 2;
	
	/// <summary>
	/// Position codes run from 0 to 9 and go in the position argument of initializeNotice.
	/// </summary>
	public const int NoticeModulePosition_Top = 0;
	public const int NoticeModulePosition_Bottom = 1;
	public const int NoticeModulePosition_TopLeft = 2;
	public const int NoticeModulePosition_BottomLeft = 3;
	public const int NoticeModulePosition_CeilingRight = 4;
	public const int NoticeModulePosition_CeilingCenter = 5;
	public const int NoticeModulePosition_CeilingLeft = 6;
	public const int NoticeModulePosition_GroundRight = 7;
	public const int NoticeModulePosition_GroundCenter = 8;
	public const int NoticeModulePosition_GroundLeft = 9;
	
	/// <summary>
	/// Success codes run 0 to 3 and failure codes -1 to -4; for example, "-2" is matched as
	/// POST_NOTICE_FAIL_CONNECT_ERROR.
	/// </summary>
	public const int POST_NOTICE_SUCCESS_READY = 0;
	public const int POST_NOTICE_SUCCESS_ACTION = 1;
	public const int POST_NOTICE_SUCCESS_RELOAD = 2;
	public const int POST_NOTICE_SUCCESS_REWARD = 3;
	public const int POST_NOTICE_FAIL_HTTP_ERROR = -1;
	public const int POST_NOTICE_FAIL_CONNECT_ERROR = -2;
	public const int POST_NOTICE_FAIL_BACKOFFICE = -3;
	public const int POST_NOTICE_FAIL_ACTION_SEND = -4;

	public abstract int getVersion();
	public abstract void setNotifier(string unityObjName, string unityFuncName);
	
	public abstract void initializeNotice(int orientation, int position, int offsetVal);
	public abstract void initializeNoticeEx(int orientation, int position, int offsetVal, int bannerOrientation, int bannerWidth, int bannerHeight);
	public abstract void showNotice();
	public abstract void hideNotice();
	
	public abstract void setLotate(int orientation, int bannerWidth, int bannerHeight);
	
	public abstract void destroyNotice();
	
	public abstract void useTestServer();
	public abstract void useTestServerEx(string appID);

	public abstract void reset();
	
	public abstract void suspend();
	public abstract void resume();
	
	public abstract bool bannerState();
	
	public abstract int getReward();
}
