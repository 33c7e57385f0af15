/*
 * Static bridge from Unity to an Android hub controller object. The static constructor first fills
 * the key and value strings that callback handlers use to read JSON replies. It then takes the
 * controller from a static field of the Java activity class and initializes it with the app id and
 * game index. Each public method forwards to a Java method on that controller. Methods that expect
 * a reply pass the GameObject's name and the name of a method on it, and menuGUI's handlers then
 * receive a JSON string.
 */
using UnityEngine;

namespace TorleRen
{
	public class DRATADEXHub 
	{
		
		/// <summary>
		/// Java class whose static field mHubUnityController supplies the controller; the static
		/// constructor depends on this field existing.
		/// </summary>
		private const string MAIN_ACTIVITY = 
			"com.galrarex.crystalhunter.normal.freefull.google.global.android.common.ComHubsActivity";
		private const string APP_ID = 
			"com.galrarex.crystalhunter.normal.freefull.google.global.android.common";
		private const string GAME_INDEX = "<GAME_INDEX>";
		
		//hub delegator
		private static AndroidJavaObject hub;
		
		/// <summary>
		/// These are static fields rather than constants. They hold their values only after the
		/// static constructor runs, which C# guarantees happens before any member is first
		/// accessed.
		/// </summary>
		public static string RET_RESULT;
		public static string RET_RESULT_SUCCESS;
		public static string RET_RESULT_FAILED;
		public static string RET_MESSAGE;
		
		/// <summary>
		/// Values of the message key that separate dashboard events in OnGCBCallback.
		/// </summary>
		public static string RET_MESSAGE_GCB_DASHBOARD_LOGIN;
		public static string RET_MESSAGE_GCB_DASHBOARD_LOGOUT;
		public static string RET_MESSAGE_GCB_JOIN_AS_GUEST;
		
		/// <summary>
		/// Keys of the user-info reply; menuGUI reads only uid and nickname.
		/// </summary>
		public static string RET_USER_INFO_UID;
		public static string RET_USER_INFO_EMAIL;
		public static string RET_USER_INFO_NICK_NAME;
		public static string RET_USER_INFO_PHONE_NUMBER;
		public static string RET_USER_INFO_COUNTRY_CODE;
		public static string RET_USER_INFO_COUNTRY_NAME;
		public static string RET_USER_INFO_AVATAR_URL;
		public static string RET_USER_INFO_COMMENT;
		public static string RET_USER_INFO_BIRTHDAY;
		public static string RET_USER_INFO_GENDER;
		public static string RET_USER_INFO_BLOOD_TYPE;

		
		static DRATADEXHub()
		{
			RET_RESULT = "result";
			RET_RESULT_SUCCESS = "success";
			RET_RESULT_FAILED = "failed";
			RET_MESSAGE = "message";
			
			RET_MESSAGE_GCB_DASHBOARD_LOGIN = "dashboard_login";
			RET_MESSAGE_GCB_DASHBOARD_LOGOUT = "dashboard_logout";
			RET_MESSAGE_GCB_JOIN_AS_GUEST = "join_as_guest";
			
			RET_USER_INFO_UID = "uid";
			RET_USER_INFO_EMAIL = "email";
			RET_USER_INFO_NICK_NAME = "nickname";
			RET_USER_INFO_PHONE_NUMBER = "phone_number";
			RET_USER_INFO_COUNTRY_CODE = "country_code";
			RET_USER_INFO_COUNTRY_NAME = "country_name";
			RET_USER_INFO_AVATAR_URL = "avatar_url";
			RET_USER_INFO_COMMENT = "comment";
			RET_USER_INFO_BIRTHDAY = "birthday";
			RET_USER_INFO_GENDER = "gender";
			RET_USER_INFO_BLOOD_TYPE = "blood_type";
			
			// Get the controller before Initialize is called, because every later call goes
			// through it.
			AndroidJavaClass hubWrap =  new AndroidJavaClass(MAIN_ACTIVITY); 
			hub = hubWrap.GetStatic<AndroidJavaObject>("mHubUnityController");
			// set game index
			hub.Call("Initialize", APP_ID, GAME_INDEX);
		}
		
		/// <summary>
		/// Only gameObject.name crosses to Java, so a null gameObject throws here before any Java
		/// call is made.
		/// </summary>
		public static void Login(
			GameObject gameObject, string callback, string strUserName, string strPassword) 
		{
			hub.Call("Login", gameObject.name, callback, strUserName, strPassword);
		}
		
		public static void Logout(GameObject gameObject, string callback) 
		{
			hub.Call("Logout", gameObject.name, callback);	
		}
	
		public static void DashboardOpen() 
		{
			hub.Call("DashBoardOpen");		
		}
	
		public static void DashBoardOpenForJoin() 
		{
			hub.Call("DashBoardOpenForJoin");		
		}
	
		public static void DashBoardOpenForStart() 
		{
			hub.Call("DashBoardOpenForStart");			
		}
	
		public static void DashBoardOpenForGame() 
		{
			hub.Call("DashBoardOpenForGame");		
		}
		
		public static void DashBoardOpenForJoinAsGuestTrans(){
			hub.Call("DashBoardOpenForJoinAsGuestTrans");	
		}
		
		/// <summary>
		/// Registers one object and method as the receiver of general callbacks; OnGCBCallback in
		/// menuGUI is registered this way.
		/// </summary>
		public static void SetGcbFunction(GameObject gameObject, string callback) 
		{
			hub.Call("GcbSetFunction", gameObject.name, callback);		
		}	
	
		public static void UnsetGcbFunction() 
		{
			// The same Java method called with empty strings clears the registration instead of
			// setting it.
			hub.Call("GcbSetFunction", string.Empty, string.Empty);		
		}
		
		public static void AutoLogin(GameObject gameObject, string callback) 
		{
			hub.Call("AutoLogin", gameObject.name, callback);	
		}
		
		public static void GuestLogin(GameObject gameObject, string callback) 
		{
			hub.Call("GuestLogin", gameObject.name, callback);	
		}
		
		public static void GetPlayerInfo(GameObject gameObject, string callback) 
		{
			hub.Call("GetPlayerInfo", gameObject.name, callback);
		}
	}
}
