/*
 * Runs hub login for the menu and keeps its result in bLogin, User_UID, User_NICK_NAME and
 * User_Hub_LoginResult. Awake registers OnGCBCallback for dashboard events and then starts
 * auto-login. The public menu methods forward to DRATADEXHub and pass the name of one of this
 * class's handlers as a string. Each handler parses the JSON reply, compares its result field with
 * the success value, and updates the login state. Because handlers are referred to by name,
 * renaming one means changing the string passed for it.
 */
using UnityEngine;
using TorleRen;

public class menuGUI : MonoBehaviour {
	public GUISkin customSkin;
	public float TexPosX;
	public float TexPosY;
	public WebConnect RankWeb;
	/// <summary>
	/// Set true by any successful login or user-info reply. Cleared by logout, by a failed guest
	/// login and by a failed user-info reply.
	/// </summary>
	public bool bLogin;
	public string User_UID = string.Empty;
	public string User_NICK_NAME = "none";
	public string User_Hub_LoginResult = string.Empty;
	
	/// <summary>
	/// Ignores non-object JSON and any failed result. A dashboard login goes to an empty handler
	/// and a dashboard logout clears the login state. Other messages, such as join_as_guest, are
	/// ignored.
	/// </summary>
	private void OnGCBCallback(string strJSON) 
	{
		JSONObject jsonObject = new JSONObject(strJSON);
		
		if (jsonObject.type == JSONObject.Type.OBJECT) 
		{
			string strResult = jsonObject.GetField(DRATADEXHub.RET_RESULT).str;
			
			if (strResult.Equals(DRATADEXHub.RET_RESULT_SUCCESS)) 
			{
				string strMessageType = jsonObject.GetField(DRATADEXHub.RET_MESSAGE).str;
				
				if (strMessageType.Equals(DRATADEXHub.RET_MESSAGE_GCB_DASHBOARD_LOGIN)) 
				{
					OnHubDashBoardLoginSuccess();
				} 
				else if (strMessageType.Equals(DRATADEXHub.RET_MESSAGE_GCB_DASHBOARD_LOGOUT)) 
				{
					OnHubLogOutSuccess();
				} 
			}
		}
	}

	/// <summary>
	/// Registers the general callback and resets bLogin before auto-login starts, so a later
	/// success reply is the only thing that sets it true.
	/// </summary>
	private void Awake()
	{
		DRATADEXHub.SetGcbFunction(gameObject, "OnGCBCallback");	
		bLogin = false;
		
		AutoLoginMenu();
	}


	public void LoginMenu()
	{
		// Uses fixed account strings, not user input.
		DRATADEXHub.Login(gameObject, "OnHubLoginCB", "hubtests", "<HUB_PASSWORD>");

	}
	
	public void AutoLoginMenu()
	{
		DRATADEXHub.AutoLogin(gameObject, "OnHubAutoLoginCB");
	}
	
	
	public void GuestLoginMenu()
	{
		DRATADEXHub.GuestLogin(gameObject, "OnHubGuestLoginCB");
	}
	

	public void CenterJoinMenu()
	{
		DRATADEXHub.DashBoardOpenForJoin();
	}

	public void LogoutMenu()
	{
		DRATADEXHub.Logout(gameObject, "OnHubLogOutCB");
	}
	
	public void MoreGameMenu()
	{
		DRATADEXHub.DashBoardOpenForGame();
	}
	public void OnHubStartMenu()
	{
		DRATADEXHub.DashBoardOpenForStart();
	}
	
	
	
	public void HubOpenMenu()
	{
		DRATADEXHub.DashboardOpen();
	}
	
	/// <summary>
	/// This is not Unity's OnDestroy, so it runs only when called explicitly; until then the
	/// general-callback registration stays in place.
	/// </summary>
	public void OnDestroyMenu()
	{
		DRATADEXHub.UnsetGcbFunction();	
	}
	
	/// <summary>
	/// The reply arrives in OnHubUserinfo, which is the only place that fills User_UID and
	/// User_NICK_NAME.
	/// </summary>
	public void GetCurrentUser()
	{
		DRATADEXHub.GetPlayerInfo(gameObject, "OnHubUserinfo");	
	}
	
	void OnGUI()
	{
		
	}
	
	/// <summary>
	/// On success this sets bLogin true. On failure the message is read but no state changes, so
	/// bLogin keeps its earlier value.
	/// </summary>
	void OnHubLoginCB(string strJSON) 
	{
		
		JSONObject jsonObject = new JSONObject(strJSON);
		
		if (jsonObject.type == JSONObject.Type.OBJECT) 
		{
			string strResult = jsonObject.GetField(DRATADEXHub.RET_RESULT).str;
			
			if (strResult.Equals(DRATADEXHub.RET_RESULT_SUCCESS)) 
			{
				OnHubLoginSuccess();
			}
			else
			{		
				// The result is failed. You can find out a reason by strMessage.
				string strMessage = jsonObject.GetField(DRATADEXHub.RET_MESSAGE).str;
			}
		}
	}
	
	void OnHubLogOutCB(string strJSON) 
	{
		
		JSONObject jsonObject = new JSONObject(strJSON);
		
		if (jsonObject.type == JSONObject.Type.OBJECT) 
		{
			string strResult = jsonObject.GetField(DRATADEXHub.RET_RESULT).str;
			
			if (strResult.Equals(DRATADEXHub.RET_RESULT_SUCCESS)) 
			{
				 OnHubLogOutSuccess();
			}
			else
			{		
				// The result is failed. You can find out a reason by strMessage.
				string strMessage = jsonObject.GetField(DRATADEXHub.RET_MESSAGE).str;
			}
		}
	}
	
	/// <summary>
	/// Same path as OnHubLoginCB: only success changes state.
	/// </summary>
	void OnHubAutoLoginCB(string strJSON) 
	{
		
		JSONObject jsonObject = new JSONObject(strJSON);
		
		if (jsonObject.type == JSONObject.Type.OBJECT) 
		{
			string strResult = jsonObject.GetField(DRATADEXHub.RET_RESULT).str;
			
			if (strResult.Equals(DRATADEXHub.RET_RESULT_SUCCESS)) 
			{
				OnHubLoginSuccess();
			}
			else
			{		
				// The result is failed. You can find out a reason by strMessage.
				string strMessage = jsonObject.GetField(DRATADEXHub.RET_MESSAGE).str;
			}
		}
	}

	/// <summary>
	/// Unlike the other login handlers, a failure here also clears bLogin.
	/// </summary>
	void OnHubGuestLoginCB(string strJSON) 
	{
		
		JSONObject jsonObject = new JSONObject(strJSON);
		
		if (jsonObject.type == JSONObject.Type.OBJECT) 
		{
			string strResult = jsonObject.GetField(DRATADEXHub.RET_RESULT).str;
			
			if (strResult.Equals(DRATADEXHub.RET_RESULT_SUCCESS)) 
			{
				OnHubLoginSuccess();
			}
			else
			{		
				// The result is failed. You can find out a reason by strMessage.
				string strMessage = jsonObject.GetField(DRATADEXHub.RET_MESSAGE).str;
				
				bLogin = false;
			}
		}
	}

	/// <summary>
	/// For example, {"result":"success","uid":"u1","nickname":"n"} sets User_UID to u1,
	/// User_NICK_NAME to n, bLogin to true and User_Hub_LoginResult to "success". On failure,
	/// User_Hub_LoginResult takes the message text and bLogin is cleared.
	/// </summary>
	void OnHubUserinfo(string strJSON) 
	{
		
		JSONObject jsonObject = new JSONObject(strJSON);
		
		if (jsonObject.type == JSONObject.Type.OBJECT) 
		{
			string strResult = jsonObject.GetField(DRATADEXHub.RET_RESULT).str;
			
			if (strResult.Equals(DRATADEXHub.RET_RESULT_SUCCESS)) 
			{
				User_UID = jsonObject.GetField(DRATADEXHub.RET_USER_INFO_UID).str;
				User_NICK_NAME = jsonObject.GetField(DRATADEXHub.RET_USER_INFO_NICK_NAME).str;
				
				bLogin = true;
				User_Hub_LoginResult = strResult;
			}
			else
			{		
				string strMessage = jsonObject.GetField(DRATADEXHub.RET_MESSAGE).str;
			
				User_Hub_LoginResult = strMessage;
				bLogin = false;
			}
		}
	}

	void OnHubLoginSuccess()
	{		
		 bLogin = true;
   }   

	void OnHubDashBoardLoginSuccess()
	{		
    }

    /// <summary>
    /// Clears bLogin and sets the status text, but User_UID and User_NICK_NAME keep their last
    /// values.
    /// </summary>
    void OnHubLogOutSuccess()
	{		
		 bLogin = false;
		 User_Hub_LoginResult =  "not logined.";
    }
}
