/*
 * Tests of the item shops and the cash shop: the greeting and ad banner, buying weapons, jackets
 * and stacked use items with gold, refusals on No or too little money, items priced in CP, billing
 * packs, an offer wall, and a remove-ads product that is kept in the options. The helpers open a
 * shop by walking onto its NPC and accepting the greeting, then select a slot, press buy and
 * confirm. Paid products go through only after InAppUnityPluginImpl.PayNextPurchaseForTest; a tap
 * without it leaves balances unchanged. Results are checked in the Inven data and in the saved
 * XML.
 */
using System;
using System.IO;
using com.galrarex.inapp.unityplugin;
using com.galrarex.mopub.plugin;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	string Talk(int id) { return Get<XmlTalkReadWirte>("XmlTalk").GetInfo(id).Talk01; }
	InventoryWin Invens { get { return Get<InventoryWin>("Inventory"); } }
	T Info<T>() where T : Component { return GameObject.FindWithTag("info").GetComponent<T>(); }
	string Saved(string file = "WriteLines1.xml") { return File.ReadAllText(Path.Combine(DataDir, file)); }
	void Shop(string npc = "ItemShop") { Do("move Player " + npc, "frames 2"); Click("OkBtn", 2); }
	/// <summary>
	/// Passing null for ok skips the confirm click, so the test can check the prompt that follows
	/// buy.
	/// </summary>
	void Buy(string item, string ok = "BtnInvenOK") { Click(item); Click("BtnBuy"); if (ok != null) Click(ok, 2); }

	[Fact]
	public void TheItemShopsGreetOpenWithABannerAndClose()
	{
		Enter();
		foreach (string npc in new[] { "ItemShop", "MoelItemShop" })
		{
			Do("move Player " + npc, "frames 2");
			Assert.True(Drawn(Talk(13)));
			Click("OkBtn", 2);
			Assert.True(Drawn("BtnWeapon") && Drawn("BtnCashMoney") && Drawn("5000") && Drawn("WeaponInvenIconSlotEn[6]"));
			Assert.True(Info<DRATADEXMopubScript>().bShowAD);
			// the front camera stays on while the shop is open
			Camera front = (npc == "ItemShop" ? Get<Talk_2>(npc).CameraTYPE2 : Get<Talk_so2>(npc).CameraTYPE2).GetComponent<Camera>();
			// The camera is checked on two consecutive frames, so a stray frame that turns it off
			// would fail the test.
			Do("frames 1");
			Assert.True(front.enabled);
			Do("frames 1");
			Assert.True(front.enabled);
			Click("backBtn", 2);
			Assert.False(Drawn("ShopMenuBar") || Info<DRATADEXMopubScript>().bShowAD);
		}
	}

	[Fact]
	public void GoldBuysAGunAJacketAndStackedUseItemsAndSavesThem()
	{
		// The quest to sell type 1, id 2 is expected to be completed by the gun purchase.
		Enter("bQuestSell=true", "QuestSellType=1", "QuestSellId=2");
		Shop();
		Click("WeaponInvenIconSlotEn[2]");
		// The detail panel shows the second weapon record's name, its 2000 price, and talk-list
		// entry 28 joined with 35.
		Assert.True(Drawn(Inven.WeaponItemInfo[1].Name) && Drawn("2000") && Drawn(Invens.TalkList[28] + "35"));
		Click("BtnBuy");
		Assert.True(Drawn(Talk(14)));
		Click("BtnInvenOK", 2);
		Click("BtnUperItem");
		Buy("JacketInvenIconSlotEn[2]");
		Click("BtnCashItem");
		Buy("UseItemInvenIconSlotEn[2]");
		Buy("UseItemInvenIconSlotEn[2]");
		// Each slot-index array holds the shop slot clicked, 2, in the first bag slot; the use
		// item bought twice stacks into one slot of size 10, so each buy adds 5.
		Assert.Equal(new[] { 2, 0 }, Inven.ItemSlotIndex[0..2]);
		Assert.Equal(new[] { 2, 0 }, Inven.JacketSlotIndex[0..2]);
		Assert.Equal(new[] { 2, 0 }, Inven.UseItemSlotIndex[0..2]);
		Assert.Equal(10, Inven.UseItemSlotSize[0]);
		// 5000 at the start, less 2000 for the gun, 2000 for the jacket and 100 for each use item,
		// leaves 800, which the save must also show.
		Assert.Equal(5000 - 2000 - 2000 - 2 * 100, Inven.GameMoney);
		Assert.True(Inven.Questinfo.bQuestResultSell);
		Assert.Contains("<GameMoney>800<", Saved());
	}

	[Fact]
	public void NoBuysNothingTooLittleMoneySaysSoAndCpPaysCpPricedItems()
	{
		// With 500 gold and 400 CP, BtnBuyNo and BtnSellNo leave the use item unbought and the
		// 2000-gold gun is refused with talk 12.
		Enter("GameMoney=500", "CashMoney=400");
		Shop();
		Click("BtnCashItem");
		Click("UseItemInvenIconSlotEn[1]");
		Click("BtnBuyNo");
		Buy("UseItemInvenIconSlotEn[1]", "BtnSellNo");
		Click("BtnWeapon");
		Buy("WeaponInvenIconSlotEn[2]", null);
		Assert.True(Drawn(Talk(12)));
		Click("BtnInvenOK");
		// The weapon in slot 6 brings CP from 400 to 100, so it costs 300 CP, and the second try
		// is refused while gold stays at 500.
		Buy("WeaponInvenIconSlotEn[6]");
		Buy("WeaponInvenIconSlotEn[6]", null);
		Assert.True(Drawn(Talk(12)));
		Assert.Equal(new[] { 6, 0 }, Inven.ItemSlotIndex[0..2]);
		Assert.Equal(0, Inven.UseItemSlotIndex[0]);
		Assert.Equal(500, Inven.GameMoney);
		Assert.Equal(100, Inven.CashMoney);
	}

	[Fact]
	public void APackIsBoughtThroughBillingAndAddsItsCpOnlyWhenPaid()
	{
		Enter();
		Shop();
		Click("BtnCashMoney");
		Click("CashMoneyItemInvenIconSlot[2]");
		// The pack's CP amount and its price are drawn as plain strings.
		Assert.True(Drawn(Inven.CashMoneyIteminfoData[1].Name) && Drawn("CP   + 500") && Drawn("$  4.99"));
		Click("BtnBuy");
		Click("BtnInvenOK", 2);
		// Without the payment hook, the billing flow adds no CP.
		Assert.Equal(0, Inven.CashMoney);
		InAppUnityPluginImpl.PayNextPurchaseForTest();
		Buy("CashMoneyItemInvenIconSlot[2]");
		Assert.Equal(500, Inven.CashMoney);
		Assert.True(Drawn(Invens.TalkList[35]));
		Click("BtnInvenOK", 2);
		Assert.False(Drawn(Invens.TalkList[35]));
		Touch("700 400");
		Assert.Contains("<CashMoney>500<", Saved());
	}

	[Fact]
	public void TheCashShopOpensFromTheHudAndTheMenuWithABannerAndSellsAProductClickedTwice()
	{
		Enter();
		Click("BtnShopGo", 2);
		Assert.True(Drawn("BgCashShop") && Drawn("CashMoneyItemInvenIconSlot[11]"));
		Assert.True(MopubUnityPlugin.BannerShown && MopubUnityPlugin.BannerPosition == 1);
		InAppUnityPluginImpl.PayNextPurchaseForTest();
		// Gold starts at 5000; the first click only selects the product, so gold is unchanged, and
		// the second click buys it, adding 10000 to reach 15000.
		Click("CashMoneyItemInvenIconSlot[5]", 2);
		Assert.Equal(5000, Inven.GameMoney);
		Click("CashMoneyItemInvenIconSlot[5]", 2);
		Assert.Equal(15000, Inven.GameMoney);
		Assert.True(Drawn(Invens.TalkList[35]));
		Click("BtnInvenOK");
		Click("BtnCashBack", 2);
		Assert.False(Drawn("BgCashShop") || MopubUnityPlugin.BannerShown);
		Menu("BtnCashItemShop");
		Assert.True(Drawn("BgCashShop"));
		Click("BtnCashBack", 2);
		Assert.True(Drawn("BtnCashItemShop"));
	}

	[Fact]
	public void TheOfferWallOfTheShopsAndTheMenuOpensOnTheNextTouchAndAwardsNothing()
	{
		Enter("CashMoney=40");
		// The same offer-wall check runs from all three entry points: the wall opens on the
		// button, closes on the next touch, and leaves the 40 CP untouched.
		Action wall = () =>
		{
			Click("BtnTapJoyBtn");
			Assert.True(Invens.bTapJoyShowChk);
			Touch("700 400");
			Assert.False(Invens.bTapJoyShowChk);
			Assert.Equal("Close_Call_Ok", Info<DRATADEXTapjoySrcipt>().Closestring);
			Assert.Equal(40, Inven.CashMoney);
		};
		Shop();
		wall();
		Click("backBtn", 2);
		Click("BtnShopGo", 2);
		wall();
		Click("BtnCashBack", 2);
		Menu("MenuItems");
		wall();
	}

	[Fact]
	public void APaidRemoveAdsProductStopsTheBannersAndItsProductsAndIsKeptInTheOptions()
	{
		Enter();
		InitinfoCharic info = Info<InitinfoCharic>();
		CashShop cash = Get<CashShop>("CashShop");
		Click("BtnShopGo", 2);
		// Two clicks without the payment hook select the product and try it, and ads stay on.
		Click("CashMoneyItemInvenIconSlot[10]");
		Click("CashMoneyItemInvenIconSlot[10]", 2);
		Assert.False(info.bRemovead);
		InAppUnityPluginImpl.PayNextPurchaseForTest();
		Click("CashMoneyItemInvenIconSlot[10]", 2);
		Assert.True(info.bRemovead);
		// Once ads are removed, products 11 and 12 leave the cash shop list and the list's scroll
		// start moves to -1043.3.
		Assert.DoesNotContain(11, cash.BuyCashMoneyItemSlotIndex);
		Assert.DoesNotContain(12, cash.BuyCashMoneyItemSlotIndex);
		Assert.Equal(-1043.3f, cash.fScrollBasic);
		Click("BtnInvenOK");
		Click("BtnCashBack", 2);
		Click("BtnShopGo", 2);
		Assert.False(cash.bIntShowAdMob);
		Click("BtnCashBack", 2);
		Talk_2 shop = Get<Talk_2>("ItemShop");
		Shop();
		Assert.False(shop.bIntShowAdMob);
		// In the item shop the product list ends with 9 and 10, followed by empty slots.
		Assert.Equal(new[] { 9, 10, 0, 0 }, shop.BuyCashMoneyItemSlotIndex[8..12]);
		Click("backBtn", 2);
		// Going back to character select and playing again writes the options file, where
		// bRemovead must persist.
		Menu("BackCharicterSelect");
		Do("touch 400 240", "frames 2");
		Click("PlayBtn", 3);
		Assert.Contains("<bRemovead>true<", Saved("CrystalOption.xml"));
	}
}
