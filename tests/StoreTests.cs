/*
 * Drives the store through its public methods, through button messages sent to the store and popup
 * objects, and through the billing events. It then checks saved counters, label texts, object
 * visibility and the popup text. Each test starts with nothing saved, so coin balances are set
 * with Save first.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	/// <summary>
	/// The popup text the store shows when the coins do not cover a price.
	/// </summary>
	const string NotEnoughCoins = "You do not have enough coins to purchase this item.";

	[Fact]
	public void StoreOpensFromTheMainMenuAndClosesBack()
	{
		Save(PlayerPrefsKeys.Coins, 1200);
		Save(PlayerPrefsKeys.ExtraKicks, 3);
		Save(PlayerPrefsKeys.ExtraTime, 2);
		scene.store.EnableStore();
		Assert.Equal(new[] { "1200", "3", "2" }, new[] { scene.store.coins.Text, scene.store.kicks.Text, scene.store.time.Text });
		// Opening from the main menu hides the top bar and the menu and shows the store panel.
		// Closing reverses all three, and Tapjoy's points are asked for.
		Assert.False(Shown("topBar"));
		Assert.True(Shown("storePanel"));
		Assert.False(Shown("mainMenu"));
		Assert.Equal("Level 0", scene.store.ballItem.label_Level.Text);

		scene.store.DisableStore();
		Assert.True(Shown("topBar"));
		Assert.False(Shown("storePanel"));
		Assert.True(Shown("mainMenu"));
		Assert.Contains("Tapjoy: tap points asked", log.ToString());
	}

	[Theory]
	[InlineData(1, "pauseScreen", "hudCamera")]
	[InlineData(2, "pauseScreen_Player02", "hudCamera_Player02")]
	public void StoreOpensFromThePauseScreenOfThePlayerWhoseTurnItIs(int turn, string pauseScreen, string hudCamera)
	{
		// Turn 1 opens from player one's pause screen and HUD camera, and turn 2 from player
		// two's; the other player's pause screen stays shown.
		scene.game.playerTurnController.TurnIndex = turn;
		scene.store.EnableStoreFromGamePlay();
		Assert.False(Shown(pauseScreen));
		Assert.False(Shown(hudCamera));
		Assert.True(Shown("storePanel"));
		Assert.True(Shown("btnBack"));
		Assert.True(Shown(turn == 1 ? "pauseScreen_Player02" : "pauseScreen"));

		scene.store.DisableStoreFromGamePlay();
		Assert.True(Shown(pauseScreen));
		Assert.True(Shown(hudCamera));
		Assert.False(Shown("storePanel"));
		Assert.False(Shown("btnBack"));
	}

	[Fact]
	public void PaidCoinPackIsCreditedOnceThankedAndConsumed()
	{
		Save(PlayerPrefsKeys.Coins, 5);
		scene.store.EnableStore();
		// Billing here never succeeds by itself, so the test raises the success event: 5 + 10000 =
		// 10005 coins, and the pack is consumed.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = Constants.ID_COINS_PACKAGE_02 });
		Assert.Equal(10005, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal("10005", scene.store.coins.Text);
		Assert.Equal("Thank you for purchasing 10,000 coins", Popup);
		Assert.Contains("Billing: coinspackage_02 consumed", log.ToString());
	}

	[Fact]
	public void CoinPackNotPaidFailsOrIsRefusedWithoutBilling()
	{
		scene.store.EnableStore();
		// Unpaid, the request is answered by purchaseFailedEvent, which the store shows as a
		// failure popup.
		scene.objects["store"].SendMessage("buyCoins1k");
		Assert.StartsWith("Your purchase has failed.", Popup);

		Constants.isPaid = true;
		scene.store.buyCoins100k();
		Assert.Contains("purchase of coinspackage_04_deluxe asked", log.ToString());

		// After billingNotSupported, IAPManager.purchaseProduct returns false before billing is
		// reached, so coinspackage_03 is never logged.
		GoogleIABManager.billingNotSupported("no account");
		scene.store.buyCoins50k();
		Assert.Equal("Billing is disabled in your account.", Popup);
		Assert.DoesNotContain("coinspackage_03", log.ToString());
		Assert.Equal(0, Saved(PlayerPrefsKeys.Coins));
	}

	[Fact]
	public void ModeIsBoughtForCoinsOnYes()
	{
		Save(PlayerPrefsKeys.Coins, 6000);
		scene.store.EnableStore();
		scene.store.buyTwoPlayersMode();
		Assert.Equal("Do you want to buy mode TWO PLAYERS for 5,000 coins?", Popup);
		Assert.True(scene.popup.btnYES.active && scene.popup.btnNO.active && !scene.popup.btnOK.active);

		// clickYES hides the popup and raises onClicked, and the store then debits 5000 of 6000,
		// marks the mode owned and updates the coin label.
		scene.objects["popup"].SendMessage("clickYES");
		Assert.Null(Popup);
		Assert.Equal(1000, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal(1, Saved(PlayerPrefsKeys.TwoPlayersMode));
		Assert.True(Shown("TwoPlayersMode_owned"));
		Assert.Equal("1000", scene.store.coins.Text);
	}

	[Fact]
	public void ItemBoughtForCoinsAddsToItsCount()
	{
		Save(PlayerPrefsKeys.Coins, 1000);
		Save(PlayerPrefsKeys.ExtraKicks, 1);
		scene.store.EnableStore();
		scene.store.buy3ExtraKicksPack();
		Assert.Contains(Constants.PRICE_ExtraKicks + " coins?", Popup);
		// Each YES confirms the purchase asked just before it: 1 + 3 kicks = 4, 0 + 1 extra time =
		// 1, and 1000 - 500 - 500 = 0 coins.
		scene.popup.clickYES();
		scene.store.buyExtraTime();
		scene.popup.clickYES();
		Assert.Equal(4, Saved(PlayerPrefsKeys.ExtraKicks));
		Assert.Equal(1, Saved(PlayerPrefsKeys.ExtraTime));
		Assert.Equal(1000 - Constants.PRICE_ExtraKicks - Constants.PRICE_ExtraTime, Saved(PlayerPrefsKeys.Coins));
	}

	[Fact]
	public void PurchaseCancelledOrNotCoveredChangesNothing()
	{
		Save(PlayerPrefsKeys.Coins, 100);
		scene.store.EnableStore();
		scene.store.buySuddenDeathMode();
		// NO leaves coins and ownership as they were; YES on No Ads, at 10000 with only 100 coins,
		// is refused.
		scene.popup.clickNO();
		Assert.Null(Popup);
		scene.store.buyNoAds();
		scene.popup.clickYES();
		Assert.Equal(NotEnoughCoins, Popup);
		Assert.Equal(100, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal(0, Saved(PlayerPrefsKeys.SuddenDeathMode) + Saved(PlayerPrefsKeys.NoAds));
	}

	[Theory]
	[InlineData("buyBallUpgrade", PlayerPrefsKeys.BallLevel, Constants.PRICE_BonusBallLevel, Constants.MAX_BALL_LEVEL)]
	[InlineData("buyShirtUpgrade", PlayerPrefsKeys.ShirtLevel, Constants.PRICE_ShirtLevel, Constants.MAX_SHIRT_LEVEL)]
	public void UpgradePriceDoublesPerLevelUpToTheTop(string buy, PlayerPrefsKeys level, int price, int max)
	{
		// Start with price * 6 + 1 coins: level 0 to 1 costs price * 2, level 1 to 2 costs price *
		// 4, which leaves 1, and level 2 to 3 would cost price * 8.
		Save(PlayerPrefsKeys.Coins, price * 6 + 1);
		scene.objects["store"].SendMessage(buy);
		Assert.Equal(price * 4 + 1, Saved(PlayerPrefsKeys.Coins));
		scene.objects["store"].SendMessage(buy);
		Assert.Equal(1, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal(2, Saved(level));
		Assert.Contains("(sound: store)", log.ToString());

		scene.objects["store"].SendMessage(buy);
		Assert.Equal(NotEnoughCoins, Popup);
		Assert.Equal(2, Saved(level));

		// At the cap the no-more-upgrades popup wins, even though 1 coin could not pay either.
		Save(level, max);
		scene.objects["store"].SendMessage(buy);
		Assert.Equal("There is no more upgrades for this item. Please, check out later!", Popup);
		Assert.Equal(max, Saved(level));
	}

	[Fact]
	public void CarouselsShowOwnedItemsAndStopAtTheirEnds()
	{
		Save(PlayerPrefsKeys.NoAds, 1);
		scene.store.CheckManagedItems();
		Assert.True(Shown("NoAds_owned"));
		Assert.False(Shown("NoAds_buy"));
		Assert.True(Shown("TwoPlayersMode_buy"));

		// Scrolling left at index 0 stays at 0, and ten scrolls right stop at the last item.
		scene.store.scrollToNextItemAtLeft();
		Assert.Equal(0, scene.store.listItens.ScrolledTo);
		for (int i = 0; i < 10; i++) scene.store.scrollToNextItemAtRight();
		Assert.Equal(scene.store.listItens.Count - 1, scene.store.listItens.ScrolledTo);

		// Scrolling follows whichever carousel is shown: after showCoinsPanel only listCoins
		// moves, and listItens keeps its index.
		scene.store.showCoinsPanel();
		for (int i = 0; i < 10; i++) scene.store.scrollToNextItemAtRight();
		Assert.Equal(scene.store.listCoins.Count - 1, scene.store.listCoins.ScrolledTo);
		scene.store.scrollToNextItemAtLeft();
		Assert.Equal(scene.store.listCoins.Count - 2, scene.store.listCoins.ScrolledTo);
		Assert.Equal(scene.store.listItens.Count - 1, scene.store.listItens.ScrolledTo);
	}
}
