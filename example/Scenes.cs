/*
 * Builds the objects of the MainMenu, Game and Shop scenes and of the Loader and Coin prefabs, and
 * registers them with Host. Every builder uses the small makers Obj, Button, Label and Body, and
 * sets component fields directly. The vehicles array drives both the Game cars and the Shop
 * entries, so indexes line up across both scenes and with prices. Game's builder depends on order:
 * the tween objects made from GameManager's fields are looked up by name afterwards, with
 * GameObject.Find, to parent labels and buttons.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The scenes MainMenu, Game and Shop and the prefabs, built as the scene files would hold them.</summary>
public static class Scenes
{
	/// <summary>The vehicles that the shop sells, with their prices; the first is bought at first run.</summary>
	static readonly VehicleType[] vehicles = { VehicleType.SportsCar, VehicleType.Motorcycle, VehicleType.MonsterTruck };
	/// <summary>
	/// Matched to vehicles by index: vehicles[i] sells for prices[i], so SportsCar costs 0,
	/// Motorcycle 100 and MonsterTruck 250. Both arrays must keep the same length and order.
	/// </summary>
	static readonly int[] prices = { 0, 100, 250 };
	/// <summary>
	/// Names of GameManager's tween fields whose objects start shown, with tweenFactor 1. Every
	/// other tween field starts at 0.
	/// </summary>
	static readonly string[] hud = { "distanceGUI", "bestGUI", "coinsGUI", "gasBarGUI", "pauseButton" };
	/// <summary>Game's buttons: name, GameManager's method, the tween object that holds it.</summary>
	static readonly string[] gameButtons = { "Pause", "Pause", "pauseButton", "Resume", "Pause", "pauseMenu", "Restart", "Restart", "restart",
		"MainMenu", "MainMenu", "buttonsLeft", "Shop", "Shop", "results_shop", "MoreGames", "ShowMoreGames", "moreGames", "LeaderBoards", "LeaderBoards", "leaderboards" };

	/// <summary>
	/// Scenes are stored as builders that run on each load, while Host.Prefab builds each prefab
	/// here, once. This must run before the first load, because Game looks up the coin prefab.
	/// </summary>
	public static void Register()
	{
		Host.scenes["MainMenu"] = MenuScene;
		Host.scenes["Game"] = GameScene;
		Host.scenes["Shop"] = ShopScene;
		Host.Prefab("Prefabs/Loader", LoaderPrefab);
		Host.Prefab("Prefabs/Coin", CoinPrefab);
	}

	/// <summary>x and y are offsets from the parent.</summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// The position is set while the object has no parent, and the parent setter keeps that
		// local value, so x and y become offsets. A parent at (50, 0) with x 0 and y 10 puts the
		// child at (50, 10).
		go.transform.position = new Vector2(x, y);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Button(string name, MonoBehaviour target, string functionName, GameObject parent = null)
	{
		UIButtonInvoke button = Obj(name, parent).AddComponent<UIButtonInvoke>();
		button.target = target;
		button.functionName = functionName;
		return button.gameObject;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	/// <summary>An object with a box collider and a body that does not fall until told to.</summary>
	static GameObject Body(string name, float x, float y, float width, float height, bool isTrigger)
	{
		GameObject go = Obj(name, null, x, y);
		Collider2D collider = go.AddComponent<Collider2D>();
		collider.size = new Vector2(width, height);
		collider.isTrigger = isTrigger;
		go.AddComponent<Rigidbody2D>().gravityScale = 0;
		return go;
	}

	static void MenuScene()
	{
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.bgm = new AudioClip("menu music");
		Obj("Leaderboard").AddComponent<Leaderboard>().leaderboardID = "bestdistance";
		ChartboostController ads = Obj("ChartboostController").AddComponent<ChartboostController>();
		ads.chartBoostAppID_android = "app-id";
		ads.chartBoostAppSignature_android = "app-signature";
		Obj("GameCenterManager").AddComponent<GameCenterManager>();
		// Each button's name is also the MainMenu method it invokes, so Play calls Play.
		foreach (string name in new[] { "Play", "Shop", "LeaderBoards", "RateApp" }) Button(name, menu, name);
	}

	static void GameScene()
	{
		GameManager manager = Obj("GameManager").AddComponent<GameManager>();
		// Each public GameManager field typed as a tweener gets an object of the same name,
		// carrying a component of that field's exact type. AddComponent is generic, so it is
		// called through reflection.
		foreach (FieldInfo field in typeof(GameManager).GetFields().Where(f => typeof(UITweener).IsAssignableFrom(f.FieldType)))
		{
			UITweener tween = (UITweener)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(Obj(field.Name), null);
			tween.enabled = false;
			tween.tweenFactor = hud.Contains(field.Name) ? 1 : 0;
			field.SetValue(manager, tween);
		}
		manager.resultsDistance = Label("resultsDistance", GameObject.Find("results_score"));
		// gameButtons holds triples, read three at a time: at i = 3 it makes a Resume button that
		// calls Pause, placed under the pauseMenu object.
		for (int i = 0; i < gameButtons.Length; i += 3) Button(gameButtons[i], manager, gameButtons[i + 1], GameObject.Find(gameButtons[i + 2]));
		UILabel distance = Label("distance", GameObject.Find("distanceGUI"));
		distance.text = "0m";
		UILabel best = Label("best", GameObject.Find("bestGUI"));
		UILabel coins = Label("coins", GameObject.Find("coinsGUI"));
		coins.gameObject.AddComponent<CoinsManager>().coinsLabel = coins;
		UISlider gasBar = Obj("gasBar", GameObject.Find("gasBarGUI")).AddComponent<UISlider>();
		gasBar.value = 1;

		CarController2D[] cars = new CarController2D[vehicles.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject car = Obj("car", Obj(vehicles[i].ToString()));
			// All cars start inactive. The array handed to VehicleSetup, ControlsSetup and
			// SmoothFollow keeps the order of vehicles.
			car.SetActive(false);
			car.tag = "Player";
			Obj("body", car);
			cars[i] = car.AddComponent<CarController2D>();
			cars[i].vehicleType = vehicles[i];
			// Top speeds step by 5 along the array: 20, 25 and 30.
			cars[i].MaxSpeed = 20 + 5 * i;
			cars[i].Acceleration = 10;
			GasControl gas = car.AddComponent<GasControl>();
			gas.maxGasAmount = 200;
			gas.gasBar = gasBar;
			DistanceControl distanceControl = car.AddComponent<DistanceControl>();
			distanceControl.distanceGUI = distance;
			distanceControl.best_distanceGUI = best;
			// A 4 by 4 trigger with no body, so the car does not fall. At y 0 it meets the Rock
			// when within 4 units of x 250. It misses the Ground, whose top edge at y -2 only
			// touches the car's bottom edge, and touching edges do not overlap.
			Collider2D collider = car.AddComponent<Collider2D>();
			collider.size = new Vector2(4, 4);
			collider.isTrigger = true;
		}
		Obj("VehicleSetup").AddComponent<VehicleSetup>().vehicles = cars;
		ControlsSetup controls = Obj("Controls").AddComponent<ControlsSetup>();
		controls.cars = cars;
		controls.button1 = Obj("Gas").AddComponent<UIButtonMessage>();
		controls.button1.functionName = "Accelerate";
		controls.button2 = Obj("Brake").AddComponent<UIButtonMessage>();
		controls.button2.functionName = "Brake";
		// With the OnPress trigger, each button sends only on press; its release sends nothing.
		controls.button1.trigger = controls.button2.trigger = UIButtonMessage.Trigger.OnPress;

		GameObject cam = Obj("FollowCam");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 20;
		SmoothFollow follow = cam.AddComponent<SmoothFollow>();
		follow.vehicles = cars;
		follow.offsetX = 10;
		follow.offsetY = 5;
		manager.cam = cam.AddComponent<CameraZoom>();
		manager.cam.targetFieldOfView = 12;
		CoinInstantiator coinInstantiator = Obj("CoinInstantiator", null, 0, 10).AddComponent<CoinInstantiator>();
		// The path is the one Register gives CoinPrefab.
		coinInstantiator.coin = (GameObject)Resources.Load("Prefabs/Coin");
		coinInstantiator.target = cam.transform;
		GasPickup can = Body("GasCan", 50, 0, 2, 2, true).AddComponent<GasPickup>();
		can.amountToAdd = 100;
		can.sound = new AudioClip("gas");

		// Centred at y -10 with height 16, so its top edge lies at y -2.
		Body("Ground", 0, -10, 100000, 16, false);
		Body("Rock", 250, 0, 4, 4, false).tag = "Obstacle";
		Parallax background = Obj("Background").AddComponent<Parallax>();
		background.gameObject.AddComponent<Renderer>();
		background.multiplier = 0.01f;
		background.lookAtTarget = cam.transform;
		Parallax2 hills = Obj("Hills").AddComponent<Parallax2>();
		hills.multiplier = 0.5f;
		hills.referenceTarget = cam.transform;
		GameObject trees = Obj("Trees");
		trees.AddComponent<Renderer>();
		trees.AddComponent<LayerSort>().layerOrder = 2;
	}

	static void ShopScene()
	{
		Shop shop = Obj("Shop").AddComponent<Shop>();
		shop.coinsGUI = Label("coins", shop.gameObject);
		shop.shopItem = new ShopItem[vehicles.Length];
		for (int i = 0; i < vehicles.Length; i++)
		{
			GameObject entry = Obj(vehicles[i].ToString());
			ShopItem item = shop.shopItem[i] = entry.AddComponent<ShopItem>();
			item.shop = shop;
			item.vehicleType = vehicles[i];
			item.price = prices[i];
			Label("Label", Obj("price", entry));
			// The buy button sits at entry/button/buy, so a command such as click
			// Motorcycle/button/buy reaches the Purchase of that vehicle's item.
			Label("Label", Button("buy", item, "Purchase", Obj("button", entry))).text = "Buy";
		}
		Button("Back", shop, "Back");
	}

	/// <summary>The overlay's tweens play forward as it appears; the alpha tween's end loads the scene.</summary>
	static GameObject LoaderPrefab()
	{
		GameObject overlay = Obj("Loader");
		Loader loader = overlay.AddComponent<Loader>();
		loader.text = Label("Label", overlay);
		loader.sound = new AudioClip("loader");
		loader.tweenScale = overlay.AddComponent<TweenScale>();
		loader.tweenRotate = overlay.AddComponent<TweenRotation>();
		loader.tweenAlpha = overlay.AddComponent<TweenAlpha>();
		// When the alpha tween ends, it sends Load to this overlay, the object that holds the
		// Loader.
		loader.tweenAlpha.eventReceiver = overlay;
		loader.tweenAlpha.callWhenFinished = "Load";
		return overlay;
	}

	static GameObject CoinPrefab()
	{
		CoinPickup coin = Body("Coin", 0, 0, 1, 1, true).AddComponent<CoinPickup>();
		coin.sound = new AudioClip("coin");
		return coin.gameObject;
	}
}
