/// <summary>
/// Holds the game's shared numbers and texts: billing product ids, the coins each pack credits with
/// its display text, coin prices for modes, items and upgrades, the upgrade caps and the per-level
/// shirt bonus. The isPaid flag is mutable static state, and it changes which coin-pack id and
/// which leaderboard names get used.
/// </summary>
public class Constants {
	/// <summary>
	/// SceneTest sets it back to false before each test, and a test sets it true to get the deluxe
	/// 100k pack and the Deluxe leaderboard names.
	/// </summary>
	public static bool isPaid = false;
	
	/* ####### Products ####### */
	public const string ID_COINS_PACKAGE_01 = "coinspackage_01";
	public const string ID_COINS_PACKAGE_02 = "coinspackage_02";
	public const string ID_COINS_PACKAGE_03 = "coinspackage_03";
	public const string ID_COINS_PACKAGE_04 = "coinspackage_04";
	public const string ID_COINS_PACKAGE_04_DELUXE = "coinspackage_04_deluxe";
	public const string ID_COINS_PACKAGE_SPECIAL_OFFER = "coinspackage_special_offer";
	
	public const int LOOT_COINS_PACKAGE_01 = 1000;
	public const int LOOT_COINS_PACKAGE_02 = 10000;
	public const int LOOT_COINS_PACKAGE_03 = 50000;
	public const int LOOT_COINS_PACKAGE_04 = 100000;
	public const int LOOT_COINS_PACKAGE_SPECIAL_OFFER = 25000;
	
	public const string COINS_PACKAGE_01_DESC = "1,000 coins";
	public const string COINS_PACKAGE_02_DESC = "10,000 coins";
	public const string COINS_PACKAGE_03_DESC = "50,000 coins";
	public const string COINS_PACKAGE_04_DESC = "100,000 coins";
	public const string COINS_PACKAGE_SPECIAL_OFFER_DESC = "the special offer of 25,000 coins";
	
	/* ####### Prices in coins ####### */
	public const int PRICE_TwoPlayersMode = 5000;
	public const int PRICE_SuddenDeath = 5000;
	public const int PRICE_BeatTheClock = 5000;
	/// <summary>
	/// These are the display forms of the mode prices above, so change each pair together.
	/// </summary>
	public const string PRICE_TwoPlayersMode_STRING = "5,000";
	public const string PRICE_SuddenDeath_STRING = "5,000";
	public const string PRICE_BeatTheClock_STRING = "5,000";
	public const int PRICE_ExtraKicks = 500;
	public const int PRICE_ExtraTime = 500;
	public const int PRICE_NoAds = 10000;
	public const int PRICE_BonusBallLevel = 250;
	public const int PRICE_ShirtLevel = 250;
	
	/* ####### Upgrades ####### */
	public const int MAX_BALL_LEVEL = 5;
	public const int MAX_SHIRT_LEVEL = 5;
	// bonus per cent on the score, for each shirt level from 0 to MAX_SHIRT_LEVEL
	public static int[] shirtLevelLoot = { 5, 10, 15, 20, 25, 30 };
}
