// The shops of MainGame: the item shops' triggers and sale lists (Morina's Talk_2, Moel's Talk_so2) and the
// billing script's inspector values on info (the cash shop's list and the popups' pictures stand in Levels.Game.cs).
using UnityEngine;

public static partial class Levels
{
	static partial void ShopParts(GameObject player, GameObject cam)
	{
		playerInventoryList inven = player.GetComponentInChildren<playerInventoryList>();
		foreach (string name in new[] { "ItemShop", "MoelItemShop" })
		{
			GameObject shop = GameObject.Find(name);
			SphereCollider trigger = shop.AddComponent<SphereCollider>();
			trigger.isTrigger = true;
			trigger.radius = 1.5f;
			// the sale lists hold catalog index + 1 (0 = empty): every gun, jacket, use item and product
			MonoBehaviour talk = shop.GetComponent<Talk_2>() ?? (MonoBehaviour)shop.GetComponent<Talk_so2>();
			Set(talk, "BuyWpnItemSlotIndex", Sale(1, 2, 3, 4, 5, 6));
			Set(talk, "BuyUpperItemSlotIndex", Sale(1, 2, 3, 4, 5, 6));
			Set(talk, "BuyUseItemSlotIndex", Sale(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21));
			Set(talk, "BuyCashMoneyItemSlotIndex", Sale(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12));
		}
		// the billing: the info it sets bRemovead on, and the products the market keeps (the remove-ads ones, 11 and 12)
		GameObject info = GameObject.FindWithTag("info");
		InAppScript inApp = info.GetComponent<InAppScript>();
		inApp.infoChar = info.GetComponent<InitinfoCharic>();
		inApp.pid = new[] { inven.CashMoneyIteminfoData[10].Nums, inven.CashMoneyIteminfoData[11].Nums };
	}

	/// <summary>A shop's page of 28 slots, the items first.</summary>
	static int[] Sale(params int[] items)
	{
		var slots = new int[28];
		items.CopyTo(slots, 0);
		return slots;
	}
}
