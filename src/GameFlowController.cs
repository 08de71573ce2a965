/*
 * Ties the screens together and keeps the saved counters: coins and items live in PlayerPrefs as
 * integers keyed by PlayerPrefsKeys names, and a missing key reads as 0. debitCoins subtracts only
 * when the balance covers the price, so 300 coins pay 300 but not 301. Start creates the social
 * wrapper and signs it in.
 */
using UnityEngine;

public class GameFlowController : MonoBehaviour {
	public PlayerTurnController playerTurnController;
	public HUDManager hudManager;
	public HUDManager hudManager_Player02;
	public Camera hudCamera;
	public Camera hudCamera_Player02;
	public GameObject mainMenu;
	
	public GameMode CurrentGameMode;
	public SocialPlatformWrapper SocialWrapper;
	
	void Start() {
		SocialWrapper = new SocialPlatformWrapper();
		SocialWrapper.Login();
	}
	
	public void setScreenStore() {
		enableGO(mainMenu, false);
	}
	
	public void setScreenMainMenu() {
		enableGO(mainMenu, true);
	}
	
	public static int LoadData(string key) {
		return PlayerPrefs.GetInt(key, 0);
	}
	
	public static void SaveData(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}
	
	public static void addItem(string key, int qty) {
		SaveData(key, LoadData(key) + qty);
	}
	
	public static bool debitCoins(int price) {
		int coins = LoadData(PlayerPrefsKeys.Coins.ToString());
		if(coins < price)
		{
			return false;
		}
		SaveData(PlayerPrefsKeys.Coins.ToString(), coins - price);
		return true;
	}
	
	public static void enableGO(GameObject obj, bool enable) {
		obj.active = enable;
	}
}
