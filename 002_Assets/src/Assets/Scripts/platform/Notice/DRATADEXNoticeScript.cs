/*
 * Creates the notice plugin on Start and registers NoticeCallback on the object named Main Camera
 * as the receiver. It then initializes a vertical notice at the ceiling centre with no offset. The
 * notice is shown only when the callback reports READY. Pause and resume map to suspend and
 * resume, and message keeps the name of the last known event.
 */
using UnityEngine;
using System;

public class DRATADEXNoticeScript : MonoBehaviour
{
	private DRATADEXNoticePlugin notice;

	private string message = "message";
	
	private int startPosY = 150;
	private int offsetY = 10;
	private int height = 100;
	private int width = 320;

	
	void Start()
	{
		//	initialize
		notice = new DRATADEXNoticePlugin();
		// Replies reach this script only when it is attached to the object named Main Camera.
		notice.setNotifier("Main Camera", "NoticeCallback");
		notice.initializeNotice(DRATADEXNoticePluginInterface.VERTICAL, DRATADEXNoticePluginInterface.NoticeModulePosition_CeilingCenter, 0);
	}

	public void DestroyNoticeNews(){
		notice.destroyNotice();
	}
	public void HideNotice()
	{
		notice.hideNotice();
	}

	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnApplicationPause(bool isPause)
	{
		if(isPause)
			notice.suspend();
		else
			notice.resume();
	}
	
	/// <summary>
	/// For example, i = 1 gives 150 + 100 + 10 = 260.
	/// </summary>
	int computePosY(int i)
	{
		return startPosY + height * i + offsetY;
	}

	void OnGUI()
	{
	}
	
	/// <summary>
	/// Throws FormatException on non-numeric text. Unknown codes leave message unchanged.
	/// </summary>
	void NoticeCallback(string callbackMsg)
	{
		int i = Convert.ToInt32(callbackMsg);
		
		switch(i) {
		case DRATADEXNoticePluginInterface.POST_NOTICE_FAIL_ACTION_SEND :
			message = "POST_NOTICE_FAIL_ACTION_SEND";
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_FAIL_BACKOFFICE :
			message = "POST_NOTICE_FAIL_BACKOFFICE";
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_FAIL_CONNECT_ERROR :
			message = "POST_NOTICE_FAIL_CONNECT_ERROR";
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_FAIL_HTTP_ERROR :
			message = "POST_NOTICE_FAIL_HTTP_ERROR";
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_SUCCESS_ACTION :
			message = "POST_NOTICE_SUCCESS_ACTION";
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_SUCCESS_READY :
			message = "POST_NOTICE_SUCCESS_READY";
			// Showing the notice here means it appears only after the plugin reports that it is
			// ready.
			notice.showNotice();
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_SUCCESS_RELOAD :
			message = "POST_NOTICE_SUCCESS_RELOAD";
			break;
		case DRATADEXNoticePluginInterface.POST_NOTICE_SUCCESS_REWARD :
			message = "POST_NOTICE_SUCCESS_REWARD";
			break;
		default :
			break;
		}
	}
}
