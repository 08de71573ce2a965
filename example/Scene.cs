// The scene, as a scene file would hold it, built from the project's own classes as the engine loads them. No art: blank objects.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds one fixed object tree and puts every named object into objects, so the console runner and
/// the tests can reach it by name. Each component's Awake, OnEnable and Start run as soon as it is
/// added, before the fields below are filled in.
/// </summary>
public class Scene
{
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	public GameFlowController game;
	public StoreManager store;
	public PopupScreen popup;
	public ScoreScreenManager score;

	public Scene()
	{
		// GameFlowController.Start runs inside AddComponent, so SocialWrapper is created and
		// signed in here, before the turn controller, menu and HUDs are wired to it.
		game = Add("game").AddComponent<GameFlowController>();
		game.playerTurnController = Add("turns").AddComponent<PlayerTurnController>();
		game.mainMenu = Add("mainMenu");
		game.hudManager = Add("hud").AddComponent<HUDManager>();
		game.hudManager.pauseScreen = Add("pauseScreen");
		game.hudCamera = Add("hudCamera").AddComponent<Camera>();
		game.hudManager_Player02 = Add("hud_Player02").AddComponent<HUDManager>();
		game.hudManager_Player02.pauseScreen = Add("pauseScreen_Player02");
		game.hudCamera_Player02 = Add("hudCamera_Player02").AddComponent<Camera>();
		// IAPManager subscribes in OnEnable before Start calls GoogleIAB.init, and init here
		// raises billingSupportedEvent at once, so billing counts as supported from construction
		// on.
		Add("iap").AddComponent<IAPManager>();

		GameObject storeObject = Add("store");
		// The AudioSource logs its object's name when played, which is what the upgrade test looks
		// for as "(sound: store)".
		storeObject.AddComponent<AudioSource>();
		store = storeObject.AddComponent<StoreManager>();
		store.gameManager = game;
		store.topBar = Add("topBar");
		store.cameraStorePanel = Hidden(Add("storePanel"));
		store.coins = Label("coins", null);
		store.kicks = Label("kicks", null);
		store.time = Label("time", null);
		store.btnBack = Hidden(Add("btnBack"));

		popup = Hidden(Add("popup")).AddComponent<PopupScreen>();
		// The popup's label and buttons are made with new GameObject rather than Add, so they stay
		// out of objects, and the runner prints them only through its popup line.
		popup.label = new GameObject("popupText").AddComponent<SpriteText>();
		popup.btnOK = new GameObject("btnOK");
		popup.btnYES = new GameObject("btnYES");
		popup.btnNO = new GameObject("btnNO");
		store.popupScreen = popup;

		// The order here sets the carousel indexes: three modes, ball, shirt, extra kicks, extra
		// time and No Ads, eight items in all.
		store.listItens = Add("items").AddComponent<UIScrollList>();
		foreach (PlayerPrefsKeys key in new[] { PlayerPrefsKeys.TwoPlayersMode, PlayerPrefsKeys.SuddenDeathMode, PlayerPrefsKeys.BeatTheClockMode })
			Managed(key);
		store.ballItem = Upgradable("ball", PlayerPrefsKeys.BallLevel, Constants.PRICE_BonusBallLevel, Constants.MAX_BALL_LEVEL);
		store.shirtItem = Upgradable("shirt", PlayerPrefsKeys.ShirtLevel, Constants.PRICE_ShirtLevel, Constants.MAX_SHIRT_LEVEL);
		Item(store.listItens, "extraKicks");
		Item(store.listItens, "extraTime");
		Managed(PlayerPrefsKeys.NoAds);
		store.listCoins = Add("coinPacks").AddComponent<UIScrollList>();
		foreach (string pack in new[] { "coins1k", "coins10k", "coins50k", "coins100k", "specialOffer" })
			Item(store.listCoins, pack);

		score = Add("score").AddComponent<ScoreScreenManager>();
		score.gameFlowController = game;
		score.singleScreen = Hidden(Add("singleScreen"));
		score.twoPlayersScreen = Hidden(Add("twoPlayersScreen"));
		// Every public SpriteText field of ScoreScreenManager gets a label object named after the
		// field. A lowercased name containing "player0" or "multiplayer" goes under
		// twoPlayersScreen and any other under singleScreen, so label_Goals_player01 and
		// label_Coins_Multiplayer land in the two-player screen and label_coins_earned in the
		// single one.
		foreach (FieldInfo f in typeof(ScoreScreenManager).GetFields())
		{
			string name = f.Name.ToLower();
			if (f.FieldType == typeof(SpriteText))
				f.SetValue(score, Label(f.Name, name.Contains("player0") || name.Contains("multiplayer") ? score.twoPlayersScreen : score.singleScreen));
		}
	}

	GameObject Add(string name)
	{
		// Assigning by key replaces any object already stored under that name instead of throwing.
		return objects[name] = new GameObject(name);
	}

	static GameObject Hidden(GameObject obj)
	{
		obj.active = false;
		return obj;
	}

	SpriteText Label(string name, GameObject parent)
	{
		GameObject obj = Add(name);
		if (parent != null) obj.transform.parent = parent.transform;
		return obj.AddComponent<SpriteText>();
	}

	GameObject Item(UIScrollList list, string name)
	{
		GameObject obj = Add(name);
		list.AddItem(obj.AddComponent<UIListItem>());
		return obj;
	}

	void Managed(PlayerPrefsKeys key)
	{
		// The item, its buy button and its owned sign are named from the key, for example
		// SuddenDeathMode, SuddenDeathMode_buy and SuddenDeathMode_owned. The sign stays hidden
		// until ManagedItem.Check runs.
		ManagedItem item = Item(store.listItens, key.ToString()).AddComponent<ManagedItem>();
		item.key = key;
		item.btnBuy = Add(key + "_buy");
		item.ownedSign = Hidden(Add(key + "_owned"));
	}

	UpgradableItem Upgradable(string name, PlayerPrefsKeys key, int basePrice, int maxLevel)
	{
		UpgradableItem item = Item(store.listItens, name).AddComponent<UpgradableItem>();
		item.levelKey = key;
		item.basePrice = basePrice;
		item.maxLevel = maxLevel;
		item.label_Level = Label(name + "_level", null);
		item.label_Price = Label(name + "_price", null);
		return item;
	}
}
