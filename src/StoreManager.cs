/*
 * Runs the in-game store, selling real-money coin packs through Google in-app billing and
 * coin-priced modes, consumables and upgrades. Coin packs are requested through
 * IAPManager.purchaseProduct; the billing callbacks registered in OnEnable credit coins by product
 * ID, show a thank-you popup and consume the product. Most coin-priced items take two steps: a buy
 * method records currItemSelection and opens a confirmation popup, and onClickedPopupButton debits
 * and grants on YES. Ball and shirt upgrades instead debit at once at a price that doubles per
 * level.
 */
using UnityEngine;
using System.Collections;


public class StoreManager : MonoBehaviour {
	/// <summary>
	/// Identifies which purchase a confirmation popup refers to; stored in currItemSelection and
	/// switched on in onClickedPopupButton.
	/// </summary>
	public enum Items { TwoPlayersMode, SuddenDeathMode, BeatTheClockMode, ExtraBalls, ThreeExtraKicksPack, ExtraTime, BallLevel, ShirtLevel, NoAds };
	
	#region Components Declaration
	public GameFlowController gameManager;
	
	/* ####### Components ####### */
	public GameObject topBar;
	public GameObject cameraStorePanel;
	
	public SpriteText coins;
	public SpriteText kicks;
	public SpriteText time;
	public PopupScreen popupScreen;
	
	//carousel
	public UIScrollList listItens;
	public UIScrollList listCoins;
	public GameObject btnBack;
	/// <summary>
	/// Selects which carousel the arrow buttons scroll; itemIndex is the position in that carousel
	/// and is reset to 0 whenever the panel changes.
	/// </summary>
	private bool isAtCoinsPanel;
	
	private int itemIndex;
	
	//ball and shirt upgradables
	public UpgradableItem ballItem;
	public UpgradableItem shirtItem;
	
	/// <summary>
	/// Set by each buy method so that the YES handler, which receives only the clicked button,
	/// knows what to grant.
	/// </summary>
	private Items currItemSelection;
	
	/// <summary>
	/// Last upgrade price computed by buyBallUpgrade or buyShirtUpgrade; the BallLevel and
	/// ShirtLevel popup cases debit this value.
	/// </summary>
	private int coinsToDebit;
	#endregion
	
	#region Methods
	/// <summary>
	/// Billing callbacks follow the component's enabled state; OnDisable removes the same two
	/// handlers so they are not added twice on re-enable.
	/// </summary>
	void OnEnable() {
		
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}
	
	void OnDisable() {
		
		// Remove all event handlers
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}
	
	/// <summary>
	/// Maps the bought product ID to its coin amount and credits it; both package 04 IDs grant the
	/// same amount. An ID not listed grants nothing but is still logged and consumed.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase productId ) {
		Debug.Log("purchaseSucceededEvent: " + productId.productId);
		//carry out method in game
		Google.analytics.logEvent("Store", "Coins", "PurchaseCompleted", productId.productId, 1);
		switch(productId.productId)
		{
		case "coinspackage_01":
			buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_01, productId.productId);
			break;
		case "coinspackage_02":
			buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_02, productId.productId);
			break;
		case "coinspackage_03":
			buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_03, productId.productId);
			break;
		case "coinspackage_04":
			buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_04, productId.productId);
			break;
		case "coinspackage_04_deluxe":
			buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_04, productId.productId);
			break;
		case "coinspackage_special_offer":
			buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_SPECIAL_OFFER, productId.productId);
			break;
		}
		// If the product is a consumable, then consume it right here.
		GoogleIAB.consumeProduct(productId.productId);
	}
	
	void purchaseFailedEvent( string productId ) {
		Debug.Log("purchaseFailedEvent: " + productId);
		Google.analytics.logEvent("Store", "Coins", "PurchaseFailed", productId, 1);
		popupScreen.setText("Your purchase has failed. Please, check if your credit card information was entered correctly and try again.");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	/// <summary>
	/// Waits the given seconds, then shows or hides the store camera panel; even with 0 the change
	/// happens in a later frame, not during the calling method.
	/// </summary>
	IEnumerator waitPanel(float time, bool enable){
		yield return new WaitForSeconds(time);
		cameraStorePanel.active = enable;
	}
	
	IEnumerator waitToExit(float time){
		yield return new WaitForSeconds(time);
		gameManager.setScreenMainMenu();
	}
	
	/// <summary>
	/// Opens the store from the menus: hooks the popup handler, hides the top bar, shows the panel
	/// after 0.2 s and refreshes the upgrade items. Each call adds the handler again, so it must be
	/// paired with DisableStore.
	/// </summary>
	public void EnableStore() {
		Google.analytics.logPageView("Store");
		PopupScreen.onClicked += onClickedPopupButton;
		topBar.active = false;
		updateCoinsText();
		
		StartCoroutine(waitPanel(0.2f, true));
		
		gameManager.setScreenStore();
		
		ballItem.refresh();
		shirtItem.refresh();
	}
	
	/// <summary>
	/// Opens the store over a paused match without the delay; turn index 0 or 1 maps to player
	/// one's pause screen and HUD camera, any other to player two's.
	/// </summary>
	public void EnableStoreFromGamePlay() {
		Google.analytics.logPageView("Store From Gameplay");
		
		PopupScreen.onClicked += onClickedPopupButton;
		updateCoinsText();
		cameraStorePanel.active = true;
		if(gameManager.playerTurnController.TurnIndex == 1 || gameManager.playerTurnController.TurnIndex == 0)
		{
			gameManager.hudManager.pauseScreen.active = false;
			gameManager.hudCamera.gameObject.active = false;
		}
		else
		{
			gameManager.hudManager_Player02.pauseScreen.active = false;
			gameManager.hudCamera_Player02.gameObject.active = false;
		}
		GameFlowController.enableGO(btnBack, true);
		
		ballItem.refresh();
		shirtItem.refresh();
		
	}
	
	/// <summary>
	/// Undoes EnableStore: the panel is hidden on a later frame, and the main menu is set now and
	/// again after 0.2 s by waitToExit.
	/// </summary>
	public void DisableStore() {
		PopupScreen.onClicked -= onClickedPopupButton;
		topBar.active = true;
		
		StartCoroutine(waitPanel(0f, false));
		StartCoroutine(waitToExit(0.2f));
		gameManager.setScreenMainMenu();
		
		TapjoyPlugin.GetTapPoints();
	}
	
	/// <summary>
	/// Mirror of EnableStoreFromGamePlay, restoring the same player's pause screen and HUD camera
	/// chosen by the turn index.
	/// </summary>
	public void DisableStoreFromGamePlay() {
		PopupScreen.onClicked -= onClickedPopupButton;
		cameraStorePanel.active = false;
		if(gameManager.playerTurnController.TurnIndex == 1 || gameManager.playerTurnController.TurnIndex == 0)
		{
			gameManager.hudManager.pauseScreen.active = true;
			gameManager.hudCamera.gameObject.active = true;
		}
		else
		{
			gameManager.hudManager_Player02.pauseScreen.active = true;
			gameManager.hudCamera_Player02.gameObject.active = true;
		}
		GameFlowController.enableGO(btnBack, false);
	}
	
	/// <summary>
	/// A false return from purchaseProduct means the request could not be started, reported as
	/// disabled billing; success is handled later by purchaseSucceededEvent.
	/// </summary>
	public void buyCoins1k() {
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_01))
		{
			billingDisabled();
		}
	}
	
	public void buyCoins10k() {
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_02))
		{
			billingDisabled();
		}
	}
	
	public void buyCoins50k() {
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_03))
		{
			billingDisabled();
		}
	}
	
	public void buyCoins100k() {
		// Paid builds buy the deluxe product instead; the return keeps the regular package from
		// also being requested.
		if(Constants.isPaid)
		{
			if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_04_DELUXE))
			{
				billingDisabled();
			}
			return;
		}
		
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_04))
		{
			billingDisabled();
		}
	}
	
	public void buySpecialOffer() {
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_SPECIAL_OFFER))
		{
			billingDisabled();
		}
	}
	
	/// <summary>
	/// Adds the purchased coins to saved data before the thank-you popup and label refresh, so the
	/// label shows the new balance.
	/// </summary>
	public void buyCoinsTransactionOK(int qty, string productId)
	{
		GameFlowController.addItem(PlayerPrefsKeys.Coins.ToString(), qty);
		purchaseCompleted(productId);
		updateCoinsText();
	}
	
	/// <summary>
	/// Only asks for confirmation; coins are debited in onClickedPopupButton when YES is pressed.
	/// The other mode, kicks, time and no-ads buy methods follow this pattern.
	/// </summary>
	public void buyTwoPlayersMode() {
		popupScreen.setText("Do you want to buy mode TWO PLAYERS for " + Constants.PRICE_TwoPlayersMode_STRING + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.TwoPlayersMode;
		
		Google.analytics.logEvent("Store", "Items", "Buy", "Two Players Mode", 1);
	}
	
	public void buySuddenDeathMode() {
		popupScreen.setText("Do you want to buy mode SUDDEN DEATH for " + Constants.PRICE_SuddenDeath_STRING + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.SuddenDeathMode;
		Google.analytics.logEvent("Store", "Items", "Buy", "Sudden Death Mode", 1);
	}
	
	public void buyBeatTheClockMode() {
		popupScreen.setText("Do you want to buy mode BEAT THE CLOCK for " + Constants.PRICE_BeatTheClock_STRING + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.BeatTheClockMode;
		Google.analytics.logEvent("Store", "Items", "Buy", "Beat The Clok Mode", 1);
	}
	
	public void buy3ExtraKicksPack() {
		popupScreen.setText("Do you want to buy 3 Extra Kicks to be used on Sudden Death Mode for " + Constants.PRICE_ExtraKicks + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.ThreeExtraKicksPack;
		
		Google.analytics.logEvent("Store", "Items", "Buy", "Extra Kicks Package", 1);
	}
	
	public void buyNoAds() {
		popupScreen.setText("Do you want to buy No Ads for " + Constants.PRICE_NoAds + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.NoAds;
		
		Google.analytics.logEvent("Store", "Items", "Buy", "No Ads", 1);
	}
	
	public void buyBallUpgrade() {
		
		int ballLvl = GameFlowController.LoadData(PlayerPrefsKeys.BallLevel.ToString());
		
		if(ballLvl < Constants.MAX_BALL_LEVEL)
		{
			// Price doubles per level: base price × 2^(level+1), so level 0 costs 2× the base and
			// level 2 costs 8×; e.g. a base of 500 at level 2 costs 4000.
			coinsToDebit = Constants.PRICE_BonusBallLevel * ((int) Mathf.Pow(2, ballLvl+1));
			
			// Debits at once without a confirmation popup; if debitCoins returns false the level
			// is unchanged and the not-enough-coins popup shows.
			if(GameFlowController.debitCoins(coinsToDebit))
			{
				Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Ball Level", 1);
				GameFlowController.addItem(PlayerPrefsKeys.BallLevel.ToString(), 1);
				audio.Play();
			}
			else
			{
				notEnoughCoins();
			}
			refreshScreen();
			currItemSelection = Items.BallLevel;
			// The analytics value is the level before this purchase attempt, whether or not it
			// succeeded.
			Google.analytics.logEvent("Store", "Items", "Upgrade", "Ball Upgrade", ballLvl);
		}
		else
		{
			maxUpdate();
		}
	}
	
	public void buyShirtUpgrade() {
		
		int shirtLvl = GameFlowController.LoadData(PlayerPrefsKeys.ShirtLevel.ToString());
		
		// Same pricing and immediate debit as the ball upgrade, using the shirt base price and
		// level cap; the shirt level also sets the score-screen coin bonus.
		if(shirtLvl < Constants.MAX_SHIRT_LEVEL)
		{
			coinsToDebit = Constants.PRICE_ShirtLevel * ((int) Mathf.Pow(2, shirtLvl+1));
			
			if(GameFlowController.debitCoins(coinsToDebit))
			{
				Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Shirt Level", 1);
				GameFlowController.addItem(PlayerPrefsKeys.ShirtLevel.ToString(), 1);
				audio.Play();
			}
			else
			{
				notEnoughCoins();
			}
			refreshScreen();
			currItemSelection = Items.ShirtLevel;
			Google.analytics.logEvent("Store", "Items", "Upgrade", "Shirt Upgrade", shirtLvl);
		}
		else
		{
			maxUpdate();
		}
	}
	
	public void buyExtraTime() {
		popupScreen.setText("Do you want to buy Extra Time for " + Constants.PRICE_ExtraTime + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.ExtraTime;
		Google.analytics.logEvent("Store", "Items", "Buy", "Extra Time Package", 1);
	}
	
	void notEnoughCoins()
	{
		popupScreen.setText("You do not have enough coins to purchase this item.");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	void maxUpdate()
	{
		popupScreen.setText("There is no more upgrades for this item. Please, check out later!");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	void billingDisabled()
	{
		popupScreen.setText("Billing is disabled in your account.");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	/// <summary>
	/// Shows a thank-you popup for a coin pack ID and plays the store sound; an ID not listed
	/// leaves the popup text as it was.
	/// </summary>
	void purchaseCompleted(string productId)
	{
		switch(productId)
		{
		case "coinspackage_01":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_01_DESC);
			break;
		case "coinspackage_02":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_02_DESC);
			break;
		case "coinspackage_03":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_03_DESC);
			break;
		case "coinspackage_04":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_04_DESC);
			break;
		case "coinspackage_04_deluxe":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_04_DESC);
			break;
		case "coinspackage_special_offer":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_SPECIAL_OFFER_DESC);
			break;
		case "special_offer":
			popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_SPECIAL_OFFER_DESC);
			break;
		}
		
		audio.Play();
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	/// <summary>
	/// Resets the items carousel to its first entry and index 0, then has every list entry with a
	/// ManagedItem component check itself; entries without one are skipped.
	/// </summary>
	public void CheckManagedItems() {
		isAtCoinsPanel = false;
		itemIndex = 0;
		// we need to scroll due to the flickering black lines.
		listItens.ScrollToItem(0, 0.0f);
		
		for(int i = 0; i < listItens.Count; i++)
		{
			ManagedItem managed = listItens.GetItem(i).gameObject.GetComponent<ManagedItem>();
			if(managed != null)
			{
				managed.Check();
			}
		}
		
		ballItem.refresh();
		shirtItem.refresh();
	}
	
	public void showCoinsPanel(){
		isAtCoinsPanel = true;
		itemIndex = 0;
		// we need to scroll due to the flickering black lines.
		listCoins.ScrollToItem(0, 0.0f);
	}
	
	/// <summary>
	/// Reads coins, extra kicks and extra time from saved data into the top labels; call it after
	/// any change to those values.
	/// </summary>
	public void updateCoinsText() {
		coins.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
		kicks.Text = GameFlowController.LoadData(PlayerPrefsKeys.ExtraKicks.ToString()).ToString();
		time.Text = GameFlowController.LoadData(PlayerPrefsKeys.ExtraTime.ToString()).ToString();
	}
	
	
	/****** Handling popup events  ******/
	void onClickedPopupButton(PopupScreen.Button clickedBtn) {
		
		
		// YES debits the price of currItemSelection and saves or adds the item, then refreshes; NO
		// only logs the cancel; OK does nothing. Modes are saved as the flag 1, kicks add 3, and
		// time, levels and no-ads add 1.
		switch(clickedBtn) {
		case PopupScreen.Button.YES:
			switch(currItemSelection) {
			case Items.TwoPlayersMode:
				if(GameFlowController.debitCoins(Constants.PRICE_TwoPlayersMode)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Two Players Mode", 1);
					GameFlowController.SaveData(PlayerPrefsKeys.TwoPlayersMode.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.SuddenDeathMode:
				if(GameFlowController.debitCoins(Constants.PRICE_SuddenDeath)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Sudden Death Mode", 1);
					GameFlowController.SaveData(PlayerPrefsKeys.SuddenDeathMode.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.BeatTheClockMode:
				if(GameFlowController.debitCoins(Constants.PRICE_BeatTheClock)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Beat The Clock Mode", 1);
					GameFlowController.SaveData(PlayerPrefsKeys.BeatTheClockMode.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.ThreeExtraKicksPack:
				if(GameFlowController.debitCoins(Constants.PRICE_ExtraKicks)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Extra Kicks Package", 1);
					GameFlowController.addItem(PlayerPrefsKeys.ExtraKicks.ToString(), 3);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.ExtraTime:
				if(GameFlowController.debitCoins(Constants.PRICE_ExtraTime)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Extra Time Package", 1);
					GameFlowController.addItem(PlayerPrefsKeys.ExtraTime.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.BallLevel:
				if(GameFlowController.debitCoins(coinsToDebit)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Ball Level", 1);
					GameFlowController.addItem(PlayerPrefsKeys.BallLevel.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.ShirtLevel:
				if(GameFlowController.debitCoins(coinsToDebit)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Shirt Level", 1);
					GameFlowController.addItem(PlayerPrefsKeys.ShirtLevel.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			case Items.NoAds:
				if(GameFlowController.debitCoins(Constants.PRICE_NoAds)) {
					Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "No Ads", 1);
					GameFlowController.addItem(PlayerPrefsKeys.NoAds.ToString(), 1);
					audio.Play();
				} else {
					notEnoughCoins();
				}
				break;
			default:
				Debug.LogError("Something went wrong when selecting what item to buy.");
				break;
			}
			refreshScreen();
			break;
		case PopupScreen.Button.NO:
			Google.analytics.logEvent("Store", "Items", "PurchaseCanceled", currItemSelection.ToString(), 1);
			break;
		case PopupScreen.Button.OK:
			break;
		}
	}
	
	/// <summary>
	/// Rereads balances into labels and re-checks list items; CheckManagedItems also scrolls the
	/// items carousel back to its first entry.
	/// </summary>
	private void refreshScreen() {
		updateCoinsText();
		CheckManagedItems();
		
		ballItem.refresh();
		shirtItem.refresh();
	}
	
	/// <summary>
	/// Moves one entry right in whichever carousel is active, stopping at the last; with an empty
	/// list the index stays 0. ScrollToItem runs even at the end, animating over 0.2 s.
	/// </summary>
	public void scrollToNextItemAtRight()
	{
		int itemCount = isAtCoinsPanel ? listCoins.Count : listItens.Count;
		if(itemIndex < itemCount - 1){
			itemIndex++;
		}
		if(!isAtCoinsPanel){
			listItens.ScrollToItem(itemIndex, 0.2f);
		}else{
			listCoins.ScrollToItem(itemIndex, 0.2f);
		}
	}
	
	public void scrollToNextItemAtLeft()
	{
		if(itemIndex > 0){
			itemIndex--;
		}
		if(!isAtCoinsPanel){
			listItens.ScrollToItem(itemIndex, 0.2f);
		}else{
			listCoins.ScrollToItem(itemIndex, 0.2f);
		}
	}
	
	#endregion
}
