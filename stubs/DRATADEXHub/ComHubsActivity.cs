// Stand-in for the Java side of the DRATADEX Hub (sign-in) plug-in, the activity
// com.galrarex.crystalhunter.normal.freefull.google.global.android.common.ComHubsActivity and its
// mHubUnityController (not here). It answers each call of DRATADEXHub through UnitySendMessage with the JSON
// that menuGUI reads: result success/failed, message, uid, nickname. Who is signed in is plain state of the
// stand-in, kept in a small file in the data folder so that AutoLogin finds it on the next start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using com.unity3d.player;

namespace com.galrarex.crystalhunter.normal.freefull.google.global.android.common {
	public class ComHubsActivity {
		public static HubUnityController mHubUnityController = new HubUnityController();
	}

	public class HubUnityController {
		private const string SessionFile = "DRATADEXHub_session.txt";
		private const string NotLoggedIn = "not logined.";

		// The signed-in player (static: it outlives a level load), read from the data folder it was saved in.
		private static string sessionPath;
		private static bool signedIn;
		private static bool guest;
		private static string uid = string.Empty;
		private static string nickname = string.Empty;

		// Where the dashboard's events go (GcbSetFunction).
		private static string gcbObject = string.Empty;
		private static string gcbFunction = string.Empty;

		static HubUnityController()
		{
			// a fresh start of the game reads the saved session again and forgets the GCB function
			Engine.ResetHooks += () => { sessionPath = null; gcbObject = string.Empty; gcbFunction = string.Empty; };
		}

		public void Initialize(string appId, string gameIndex)
		{
			Sync();
			Debug.Log("Hub: initialized for " + appId + (signedIn ? ", " + nickname + " was signed in" : ", nobody signed in"));
		}

		public void GcbSetFunction(string objectName, string function)
		{
			gcbObject = objectName;
			gcbFunction = function;
			Debug.Log(objectName == string.Empty ? "Hub: dashboard events off" : "Hub: dashboard events go to " + objectName + "." + function);
		}

		/// <summary>
		/// Any non-empty name and password signs in, and the password is never checked; the real
		/// Hub checks them with its server.
		/// </summary>
		public void Login(string objectName, string callback, string userName, string password)
		{
			if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
			{
				Debug.Log("Hub: login failed, no user name or password");
				Answer(objectName, callback, Failed("invalid user name or password"));
				return;
			}
			SignIn("hub-" + userName, userName, false);
			Debug.Log("Hub: " + userName + " logged in");
			Answer(objectName, callback, Success("login"));
		}

		public void AutoLogin(string objectName, string callback)
		{
			Sync();
			if (signedIn)
			{
				Debug.Log("Hub: auto-login as " + nickname);
				Answer(objectName, callback, Success("auto_login"));
			}
			else
			{
				Debug.Log("Hub: auto-login failed, nobody signed in before");
				Answer(objectName, callback, Failed(NotLoggedIn));
			}
		}

		public void GuestLogin(string objectName, string callback)
		{
			Sync();
			if (!signedIn)
				SignIn("guest-" + NewId(), "Guest", true);
			Debug.Log("Hub: guest login as " + nickname);
			Answer(objectName, callback, Success("guest_login"));
		}

		public void Logout(string objectName, string callback)
		{
			Sync();
			string who = nickname;
			SignOut();
			Debug.Log(who == string.Empty ? "Hub: logout (nobody was signed in)" : "Hub: " + who + " logged out");
			Answer(objectName, callback, Success("logout"));
		}

		public void GetPlayerInfo(string objectName, string callback)
		{
			Sync();
			if (!signedIn)
			{
				Debug.Log("Hub: player info asked, nobody signed in");
				Answer(objectName, callback, Failed(NotLoggedIn));
				return;
			}
			Dictionary<string, string> info = Success("player_info");
			info["uid"] = uid;
			info["nickname"] = nickname;
			Debug.Log("Hub: player info " + uid + " / " + nickname);
			Answer(objectName, callback, info);
		}

		// The dashboard is where a person signs in: opening it signs in a dashboard user when nobody is
		// signed in, and the dashboard event dashboard_login goes to the GCB function.
		public void DashBoardOpen() { OpenDashboard("main"); }
		public void DashBoardOpenForStart() { OpenDashboard("start"); }
		public void DashBoardOpenForGame() { OpenDashboard("more games"); }
		public void DashBoardOpenForJoin() { OpenDashboard("join"); }

		// Joining turns a guest into a member; the GCB function hears join_as_guest.
		public void DashBoardOpenForJoinAsGuestTrans()
		{
			Sync();
			if (signedIn && guest)
			{
				SignIn(uid, nickname, false);
				Debug.Log("Hub: dashboard (join) - guest " + uid + " joined as a member");
				SendGcb("join_as_guest");
				return;
			}
			OpenDashboard("join");
		}

		/// <summary>
		/// The real dashboard opens a sign-in page; this stub signs in a generated user at once
		/// when nobody is signed in, and only logs a line otherwise.
		/// </summary>
		private void OpenDashboard(string page)
		{
			Sync();
			if (signedIn)
			{
				Debug.Log("Hub: dashboard (" + page + ") opened and closed, " + nickname + " is signed in");
				return;
			}
			string id = NewId();
			SignIn("hub-" + id, "HubUser_" + id.Substring(0, 4), false);
			Debug.Log("Hub: dashboard (" + page + ") - signed in as " + nickname);
			SendGcb("dashboard_login");
		}

		private void SendGcb(string message)
		{
			if (gcbObject == string.Empty)
				return;
			Answer(gcbObject, gcbFunction, Success(message));
		}

		private static Dictionary<string, string> Success(string message)
		{
			return new Dictionary<string, string> { { "result", "success" }, { "message", message } };
		}

		private static Dictionary<string, string> Failed(string message)
		{
			return new Dictionary<string, string> { { "result", "failed" }, { "message", message } };
		}

		private static void Answer(string objectName, string callback, Dictionary<string, string> json)
		{
			UnityPlayer.UnitySendMessage(objectName, callback, JsonSerializer.Serialize(json));
		}

		private static string NewId()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		// Reads the saved session when the data folder is not the one last read (a fresh start or install).
		private static void Sync()
		{
			string path = Path.Combine(Application.persistentDataPath, SessionFile);
			if (path == sessionPath)
				return;
			sessionPath = path;
			signedIn = false;
			guest = false;
			uid = string.Empty;
			nickname = string.Empty;
			if (!File.Exists(path))
				return;
			string[] lines = File.ReadAllLines(path);
			if (lines.Length < 3)
				return;
			uid = lines[0];
			nickname = lines[1];
			guest = lines[2] == "guest";
			signedIn = true;
		}

		private static void SignIn(string newUid, string newNickname, bool asGuest)
		{
			Sync();
			signedIn = true;
			guest = asGuest;
			uid = newUid;
			nickname = newNickname;
			Directory.CreateDirectory(Path.GetDirectoryName(sessionPath));
			File.WriteAllLines(sessionPath, new string[] { uid, nickname, asGuest ? "guest" : "member" });
		}

		private static void SignOut()
		{
			signedIn = false;
			guest = false;
			uid = string.Empty;
			nickname = string.Empty;
			if (File.Exists(sessionPath))
				File.Delete(sessionPath);
		}
	}
}
