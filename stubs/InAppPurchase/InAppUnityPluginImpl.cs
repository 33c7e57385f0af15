// Stand-in for the Java side of the billing plug-in, com.galrarex.inapp.unityplugin.InAppUnityPluginImpl
// (Google Play billing, not here), called by InAppUnityPlugin in InAppScript.cs. Every purchase answers
// UNPAID: the buyer cancels, GetBuyItemSuccess stays false and the market error is BUY_CANCELED. The game
// polls these answers (it has no BillingCallback receiver), so nothing is sent back by UnitySendMessage.
// Only a test may mark a purchase paid, by its own call of PayNextPurchaseForTest(); nothing in the game or
// the start calls it. A paid product of the list that iapInitialize got (those the market keeps, remove-ads)
// comes back as the restore answer, RestoreResult.
using System.Collections.Generic;
using UnityEngine;

namespace com.galrarex.inapp.unityplugin {
	public class InAppUnityPluginImpl {
		private const int BUY_NONE = 0;
		private const int BUY_ENABLE = 1;
		private const int BUY_END = 2;

		private static bool payNext;				// set only by PayNextPurchaseForTest
		private static int buyState = BUY_NONE;
		private static bool buySuccess;
		private static string buySuccessItemID = string.Empty;
		private static bool buyCallChk;
		private static string errCode = string.Empty;
		private static bool restoreResult;
		private static readonly List<string> paidItems = new List<string>();
		private static string[] items = new string[0];

		static InAppUnityPluginImpl()
		{
			// a fresh start of the game: nothing bought, nothing pending
			Engine.ResetHooks += () =>
			{
				payNext = false;
				buyState = BUY_NONE;
				buySuccess = false;
				buySuccessItemID = string.Empty;
				buyCallChk = false;
				errCode = string.Empty;
				restoreResult = false;
				paidItems.Clear();
				items = new string[0];
			};
		}

		// For tests only (call it after the game has started): the next purchase is paid.
		public static void PayNextPurchaseForTest()
		{
			payNext = true;
		}

		public InAppUnityPluginImpl(object activity)
		{
		}

		public void setNotifier(string unityObjName, string unityFuncName) { }
		public void setBillingCallback(string callbackName) { }
		public void initUnityPlugin() { Debug.Log("Billing: plug-in ready"); }
		public void pause() { }
		public void resume() { }

		public static int getVersion() { return 1; }

		public static void iapInitialize(int logMode, string[] item, string backofficeID, bool isBackOffice)
		{
			items = item ?? new string[0];
			buyState = BUY_ENABLE;
			Debug.Log("Billing: market connected for " + backofficeID + ", " + items.Length + " items");
		}

		public static int iapBuyItem(string pid, int quantity, string hubuid, string orderKey)
		{
			buyState = BUY_END;
			buyCallChk = true;
			if (payNext)
			{
				payNext = false;
				buySuccess = true;
				buySuccessItemID = pid;
				errCode = string.Empty;
				paidItems.Add(pid);
				// a paid product that the market keeps (of the list iapInitialize got) comes back as the restore answer
				if (System.Array.IndexOf(items, pid) >= 0) restoreResult = true;
				Debug.Log("Billing: " + pid + " bought and paid (test)");
			}
			else
			{
				buySuccess = false;
				buySuccessItemID = string.Empty;
				errCode = "BUY_CANCELED";
				Debug.Log("Billing: purchase of " + pid + " not paid (canceled)");
			}
			return buyState;
		}

		public static void iapBuyFinish()
		{
			buySuccess = false;
			buySuccessItemID = string.Empty;
			buyState = BUY_ENABLE;
			Debug.Log("Billing: purchase finished");
		}

		public static void iapFinish() { buyState = BUY_ENABLE; }
		public static void iapBuyFailed() { Debug.Log("Billing: purchase failed reported"); }
		public static void iapSuccess(string pid) { Debug.Log("Billing: purchase of " + pid + " confirmed"); }

		// A restore finds only what was paid.
		public static void iapRestore()
		{
			restoreResult = paidItems.Count > 0;
			Debug.Log("Billing: restore found " + paidItems.Count + " paid items");
		}

		public static void iapStoreStart() { buyState = BUY_ENABLE; Debug.Log("Billing: store open"); }
		public static void iapStoreEnd() { buyState = BUY_NONE; Debug.Log("Billing: store closed"); }

		public static void iapValidationReceipt(string pid, string oid, string resultData, string signature, long price)
		{
			Debug.Log("Billing: receipt of " + pid + (paidItems.Contains(pid) ? " valid" : " not valid, not paid"));
		}

		public static bool iapFilter(int option) { return false; }

		public static bool GetBuyItemSuccess() { return buySuccess; }
		public static string GetBuyItemSuccessItemID() { return buySuccessItemID; }

		// Whether an answer to a purchase came since the last time this was asked.
		public static bool GetBuyItemCallChk()
		{
			bool answered = buyCallChk;
			buyCallChk = false;
			return answered;
		}

		public static string GetMyMarketErrCode() { return errCode; }

		public static bool RestoreResult() { return restoreResult; }
		public static void ResetRestoreResult() { restoreResult = false; }
		public static void ResponseRestore() { }
		public static void Restore_SuccessList(string sIndex, int quantity) { Debug.Log("Billing: restored " + sIndex + " x" + quantity); }
	}
}
