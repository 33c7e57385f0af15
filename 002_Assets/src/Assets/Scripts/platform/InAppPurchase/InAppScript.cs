using UnityEngine;
using System;
using TorleRen;

/// <summary>
/// MonoBehaviour front end for the billing plugin. InApp is static so the nested inAppCB can reach
/// it, and each Start replaces it.
/// </summary>
public class InAppScript : MonoBehaviour {
		
	private static InAppUnityPlugin InApp;  
	public IInAppCallback InAppCallBack;  
	public int ChkInit;
	public string[] pid;
	public menuGUI Hubs;
	
	
	//Android<->IOS Check용 객체
	private bool bBuyChk;
	public bool bCallTure;
	public InitinfoCharic infoChar;
	public string Succ;

	
	void Start () 
	{

		bool logResult = false;
		
		IInAppCallback callback = new inAppCB(); 


		// loggerName is only stored. The plugin constructor sends its own fixed names to Java:
		// "info"/"BillingCallback" and "InAppScript".
		InApp = new InAppUnityPlugin(callback, logResult, "info"); 
		// pid must be filled in before Start, because the whole array is passed to iapInitialize
		// here.
		InApp.iapInitialize(1, pid, "com.galrarex.crystalhunter.normal.freefull.google.global.android.common", true);
		
	}
	
	void Update () {
		// Polled every frame; Start runs before the first Update, so InApp is set. A restore
		// result marks ad removal on infoChar and is reset at once, so each result is applied
		// once.
		if(InApp.RestoreResult())
		{
			infoChar.bRemovead = true;
			InApp.ResetRestoreResult();
		}
	}
	
	void OnApplicationPause(bool isPause)
	{
		if(isPause)
			InApp.pause();
		else
			InApp.resume();
	}


	//인앱팝업에서 실행될 결제창 스타트
	public void StoreStart()
	{
		InApp.iapStoreStart();
	}
	
	// 내부적으로 조합 해서 백스트링 넘김
	public void BuyItem(string pids)
	{  
		// The order key is the local hour (0–23) followed by the app id. At 14:05 local time it is
		// "14" plus the app id. The hub uid slot is empty.
		string utcDate = String.Empty + ((long)DateTime.Now.Hour) + "com.galrarex.crystalhunter.normal.freefull.google.global.android.common";

		InApp.iapBuyItem(pids, 1, string.Empty,  utcDate);

	}

	// 내부적으로 조합 해서 백스트링 넘김
	public void BuyItemHub(string pids, string Hubuid)
	{  
		// Same key with Hubuid prefixed. Hubuid "u1" at 9:30 gives "u19" plus the app id.
		string utcDate = Hubuid + DateTime.Now.Hour + "com.galrarex.crystalhunter.normal.freefull.google.global.android.common";
		
		InApp.iapBuyItem(pids, 1, Hubuid, utcDate);

		
	}
	
	public void DestroyNotice()
	{
		InApp.iapStoreEnd();
	}

	//android<->ios check할때 불리건는 함수
	//pid의 값을 체크 해서 결제가 됬는지 확인
	public bool GetBuyItemSuccess()
	{
		bool bret1;
		bret1 = InApp.GetBuyItemSuccess();
		return bret1;
	}
	
	public string GetBuyItemSuccessItemID()
	{
		string sPID = InApp.GetBuyItemSuccessItemID();
		return sPID;
	}
	//결제하러들어갔다가 넘어왔을 시 결제가 됬는데도 체크가 안되는 에러가있었음 그래서 한번 값을 리턴해주면 리셋시키도록함
	public bool GetCallChk()
	{
		bool bret1;
		bret1 = InApp.GetBuyItemCallChk();
		return bret1;
	}
	
	/// <summary>
	/// Read fresh from Java on every call through ErrCode; nothing is cached.
	/// </summary>
	public string GetBuyItemFailed()
	{
		return InApp.ErrCode;
	}

	public void BuyItemFinish()
	{
		InApp.iapBuyFinish();
	}
	
	void OnGUI()
	{
	}
	
	
	

	/// <summary>
	/// Receives billing events and reports each one back to InApp. Failure and cancel both end in
	/// iapBuyFailed.
	/// </summary>
	class inAppCB : IInAppCallback
	{
		public inAppCB ()
		{
			
		}
		public void GET_ITEM_LIST(string pid, int quantity, string hubuid, string orderKey, object stateValue)
		{
			// stateValue must be an ItemList[] at runtime; any other type throws
			// InvalidCastException here.
			ItemList[] arrItems = (ItemList[])stateValue;
			for(int i = 0; i < quantity; ++i)
			{
			}
		}
		
		public void BUY_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue)
		{
					
			InApp.iapSuccess(pid);
		}
		public void BUY_FAILED(string pid, int quantity, string hubuid, string orderKey, object stateValue)
		{
						
			InApp.iapBuyFailed();
		}
		public void BUY_CANCELED(string pid, int quantity, string hubuid, string orderKey, object stateValue)
		{
			InApp.iapBuyFailed();
		}
			
		public void RESTORE_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue)
		{			
			// The product id is passed as the sIndex argument.
			InApp.Restore_SuccessList(pid, quantity);
		}
	}
}

public class ItemList
{
	public string productID;
	public string formattedString;
	public string localizedTitle;
	public string localizedDescription;
}



/**
	@class InAppUnityPlugin
	@brief InAppPurchase 모듈의 API를 제공하는 Unity 클래스
*/

public class InAppUnityPlugin
{
	
	public const int BUY_NONE 		= 0;		//	결제준비가 되지 않음  
	public const int BUY_ENABLE		= 1;		//	결제준비가 되었음
	public const int BUY_END 		= 2;		//	결제가 끝났을 때

	public const int BUY_INTERRUPT_NONE 		= 0;		//	결제 진행 중 아님
	public const int BUY_INTERRUPT 				= 1;		//	결제 진행 중

	private IInAppCallback callback;
	public bool logResult;
	public string loggerName;
	
	private AndroidJavaObject inApp;
	
	public InAppUnityPlugin(IInAppCallback callback, bool logResult, string loggerName) 
	{	
		this.callback = callback;
		this.logResult = logResult;
		this.loggerName = loggerName;
		
		// The notifier and billing callback targets are sent before initUnityPlugin. The names
		// "info" and "InAppScript" are fixed here regardless of loggerName.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
       
		this.inApp = new AndroidJavaObject("com.galrarex.inapp.unityplugin.InAppUnityPluginImpl", currentActivity);	
		this.inApp.Call("setNotifier", "info", "BillingCallback");
		this.inApp.Call("setBillingCallback", "InAppScript");
		this.inApp.Call("initUnityPlugin");  
		
	}
	
	public int getVersion()
	{ 
		// Most billing methods are static on the Java side, while the setup calls, pause and
		// resume are instance calls. Each must match the Java declaration.
		return this.inApp.CallStatic<int>("getVersion"); 
	}
	
	////////////////////////////////////////////////////////////////////////////////////
	///	\fn	iapInitialize(int logMode, string[] item, string backofficeID, bool isBackOffice)
	///	\brief Market Server 연결 및 결제 상태 확인 
	public void iapInitialize(int logMode, string[] item, string backofficeID, bool isBackOffice) 
	{ 
		this.inApp.CallStatic("iapInitialize", logMode, item, backofficeID, isBackOffice);
	}
	
	///	\fn iapFinish()
	///	\brief 정확하고 올바르게 결제처리가 되었음을 서버에 알림
	public void iapFinish()
	{ 
		this.inApp.CallStatic("iapFinish");
	}
	


	///	\fn iapBuyItem(string pid, int quantity, string hubuid, string orderKey)
	///	\brief 상품 구매 시도
	public void iapBuyItem(string pid, int quantity, string hubuid, string orderKey) 
	{ 		
		// The int returned by the Java method is discarded.
		this.inApp.CallStatic<int>("iapBuyItem", pid, quantity, hubuid, orderKey); 
	}
	
	///	\fn iapBuyFinish()
	///	\brief 구매 진행 중인 프로세스 취소
	public void iapBuyFinish()
	{ 
		this.inApp.CallStatic("iapBuyFinish");
	}
	
	///	\fn iapBuyFailed()
	///	\brief 결제가 실패가 되었음을 서버에게 알림
	public void iapBuyFailed() 
	{ 
		this.inApp.CallStatic("iapBuyFailed");
	}
	
	///	\fn iapSuccess()
	///	\brief 결제가 성공이 되었음을 서버에게 알림
	public void iapSuccess(string pid) 
	{ 
		this.inApp.CallStatic("iapSuccess",pid);
	}
	
	///	\fn iapRestore()
	///	\brief 영수증 복원 요청
	public void iapRestore()
	{ 
		this.inApp.CallStatic("iapRestore");
	}
	
	///	\fn iapStoreStart()
	///	\brief 결제 준비 상태 설정
	public void iapStoreStart() 
	{ 
		this.inApp.CallStatic("iapStoreStart"); 
	}

	///	\fn iapStoreEnd()
	///	\brief 결제 준비 상태 해제
	public void iapStoreEnd()
	{ 

		this.inApp.CallStatic("iapStoreEnd");
	}    
	
	///	\fn iapValidationReceipt(string pid, string oid, string resultData, string signature, long price)
	///	\brief 영수증 유효성 검사 및 인증 요청
	public void iapValidationReceipt(string pid, string oid, string resultData, string signature, long price)
	{ 
		this.inApp.CallStatic("iapValidationReceipt", pid, oid, resultData, signature, price);
	}
	
	public bool iapFilter(int option) 
	{ 
		return (bool) this.inApp.CallStatic<bool>("iapFilter", option);
	}

	public void pause()  
	{ 
		this.inApp.Call("pause"); 
	}
	
	//ios & adnroid check function
	public bool  GetBuyItemSuccess()
	{
		return  this.inApp.CallStatic<bool>("GetBuyItemSuccess");
	}
	
	public string  GetBuyItemSuccessItemID()
	{
		return  this.inApp.CallStatic<string>("GetBuyItemSuccessItemID");
	}
		
	//android 에서 결제한동안 튕김현상, 강제종료, 강제실행 같은 시엔 android 단에서는 화면 복귀 callback이 보내지지 않아서 restore를 요청해주는 식으로 변경해야함 
	
	public void ResponseRestore(string pid)
	{ 
		this.inApp.CallStatic("ResponseRestore");
		
	}

	public void resume()
	{ 		
		this.inApp.Call("resume");
	}
		
	public bool RestoreResult()
	{
		return this.inApp.CallStatic<bool>("RestoreResult");
	}
	
	public void ResetRestoreResult()
	{			
		this.inApp.CallStatic("ResetRestoreResult");
	}
	
	public void Restore_SuccessList(string sIndex, int quantity)
	{			
		 this.inApp.CallStatic("Restore_SuccessList",sIndex,quantity);
	}
	
	public bool GetBuyItemCallChk()
	{			
		return  this.inApp.CallStatic<bool>("GetBuyItemCallChk");
	}

	/// <summary>
	/// Each read is a new call into Java.
	/// </summary>
	public string  ErrCode
	{ 
		get {return  this.inApp.CallStatic<string>("GetMyMarketErrCode"); } 		
	}
	
}

/// <summary>
/// Sink for billing results. All five share one signature, and inAppCB reads stateValue as
/// ItemList[] in GET_ITEM_LIST.
/// </summary>
public interface IInAppCallback {	
	void GET_ITEM_LIST(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void BUY_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void BUY_FAILED(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void BUY_CANCELED(string pid, int quantity, string hubuid, string orderKey, object stateValue);
	void RESTORE_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue);
}
