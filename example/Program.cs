// The host's part of the engine: builds each level in code as its scene holds it, loads Splash and
// runs the frames, reading typed commands from standard input.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The five levels, each built as its scene holds it: the objects the scripts look up, tags,
/// components, wired inspector fields and blank placeholder sprites.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		Engine.Register("Splash", () => Fader("BlackFade", "Splash").AddComponent<SplashScreen>().target = "Info");
		Engine.Register("Info", () => Fader("BlackFade", "Info").AddComponent<InfoScreen>().target = "Game");
		Engine.Register("Game", Game);
		Engine.Register("Shop", Shop);
		Engine.Register("Credits", Credits);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>The fader's animator, then the level's own object.</summary>
	static GameObject Fader(string fader, string name)
	{
		Make(fader).AddComponent<Animator>();
		return Make(name);
	}

	static Sprite Blank(string name) { return new Sprite { name = name }; }

	static SpriteRenderer Part(string name, GameObject owner) { return Make(name, owner).AddComponent<SpriteRenderer>(); }

	static GameObject Button(string name, GameObject parent, float x, float y, GameObject target)
	{
		var go = Make(name, parent, x, y);
		go.AddComponent<UIButton>().target = target;
		return go;
	}

	static void Box(GameObject go, float width, float height) { go.AddComponent<BoxCollider2D>().size = new Vector2(width, height); }

	static void Sorted(string name, float y, string layer, int depth, int order)
	{
		var go = Make(name, null, 0f, y);
		go.AddComponent<SpriteRenderer>().sortingOrder = order;
		var sorting = go.AddComponent<SetSortingLayer>();
		sorting.layer = layer;
		sorting.depth = depth;
	}

	static void Game()
	{
		var levelManager = Fader("BlackFlash", "LevelManager");
		levelManager.AddComponent<LevelManager>();
		Make("WhiteFlash").AddComponent<Animator>();
		var crash = Make("SfxCrash").AddComponent<AudioSource>();
		var death = Make("SfxDeath").AddComponent<AudioSource>();
		var music = Make("Music").AddComponent<AudioSource>();
		Sorted("Background", 0f, "Background", -1, 0);

		var player = Make("Player", null, -1f, 0f);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<PolygonCollider2D>().size = new Vector2(0.5f, 0.5f);
		player.AddComponent<Animator>();
		var jump = player.AddComponent<AudioSource>();
		var controller = player.AddComponent<PlayerController>();
		controller.head = Part("Head", player);
		controller.eye = Part("Eye", player);
		controller.mouth = Part("Mouth", player);
		controller.back = Part("Back", player);
		controller.shirt = Part("Shirt", player);

		// The pair scrolls from x = 6 to x = -6 at 3 units a second; the gap between them is 3 high.
		var obstacles = Make("Obstacles", null, 6f, 0f);
		var scroller = obstacles.AddComponent<Scroller>();
		scroller.speed = 3f;
		scroller.spawnPoint = Make("SpawnPoint", null, 6f, 0f).transform;
		scroller.endPoint = Make("EndPoint", null, -6f, 0f).transform;
		Box(Make("Top", obstacles, 0f, 3.5f, "Obstacle"), 1f, 4f);
		Box(Make("Bottom", obstacles, 0f, -3.5f, "Obstacle"), 1f, 4f);
		Box(Make("Gap", obstacles, 0f, 0f, "Score"), 0.2f, 3f);
		Box(Make("Ground", null, 0f, -4f, "Obstacle"), 20f, 1f);
		Sorted("Grass", -4f, "Foreground", 0, 2);

		var menu = Make("Menu");
		menu.AddComponent<MainMenu>();
		Button("PlayButton", menu, 0f, 1f, levelManager);
		Button("ShopButton", menu, -2f, -1f, null).AddComponent<GoToScene>().target = "Shop";
		var mute = Button("MuteButton", menu, 0f, -1f, null);
		mute.AddComponent<SpriteRenderer>();
		var muteButton = mute.AddComponent<MuteButton>();
		muteButton.muteSprite = Blank("mute");
		muteButton.unmuteSprite = Blank("unmute");
		muteButton.audioTarget = new[] { music, crash, death, jump };
		Button("LeaderBoardButton", menu, 2f, -1f, null).AddComponent<ShowLeaderBoardButton>();

		Make("Prompt").AddComponent<WaitToPlay>();
		Button("TapToPlay", GameObject.Find("Prompt"), 0f, 0f, levelManager).AddComponent<SpriteRenderer>().sprite = Blank("taptoplay");

		var score = Make("Score", null, 0f, 3f);
		score.AddComponent<TextMesh>();
		score.AddComponent<ScoreText>();

		var panel = Make("EndPanel");
		panel.AddComponent<GameEnd>().medallist = new[] { Blank("medal_gold"), Blank("medal_silver"), Blank("medal_bronze") };
		Make("CurrentScore", panel, 1f, 1f).AddComponent<TextMesh>();
		Make("HighScore", panel, 1f, 0f).AddComponent<TextMesh>();
		Make("Medal", panel, -1f, 0.5f).AddComponent<SpriteRenderer>();
		Button("RetryButton", panel, -1f, -1f, levelManager);
		Button("MenuButton", panel, 1f, -1f, levelManager);

		var flash = Make("Flash");
		flash.AddComponent<Animation>();
		flash.AddComponent<FadeTransition>();
	}

	static void Shop()
	{
		var market = Fader("BlackFlash", "Shop").AddComponent<Market>();
		foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
		{
			var tab = Make(type + "Tab", null, (int)type * 1.5f - 3f, 4f);
			var tabButton = tab.AddComponent<ShopTabButton>();
			tabButton.uiItem = tab.AddComponent<tk2dUIItem>();
			tabButton.sprite = tab.AddComponent<tk2dSlicedSprite>();
			tabButton.itemType = type;
		}

		ItemList[] lists = null;
		DataManager.Instance.LoadItemList(ref lists);
		int slots = 0;
		foreach (var list in lists) slots = Math.Max(slots, list.items.Count);
		market.itemViews = new ItemViewAdapter[slots];
		for (int i = 0; i < slots; i++)
		{
			var slot = Make("Item" + i, null, i * 1.5f - 3f, 2f);
			var select = slot.AddComponent<SelectItemButton>();
			select.uiItem = slot.AddComponent<tk2dUIItem>();
			select.index = i;
			var view = market.itemViews[i] = slot.AddComponent<ItemViewAdapter>();
			view.background = slot.AddComponent<tk2dSlicedSprite>();
			view.itemIcon = Make("Icon", slot).AddComponent<tk2dSprite>();
			var price = Make("Price", slot, 0f, -0.6f);
			view.itemPriceAmount = Make("Amount", price).AddComponent<tk2dTextMesh>();
			view.itemCurrencyIcon = Make("Currency", price, 0.4f, 0f).AddComponent<tk2dSprite>();
			view.itemStatus = Make("Status", slot, 0f, -0.6f).AddComponent<tk2dTextMesh>();
		}

		var buy = Make("BuyButton", null, 0f, -2f);
		buy.AddComponent<BuyButton>().uiItem = buy.AddComponent<tk2dUIItem>();
		var back = Make("BackButton", null, -4f, 4f);
		var backButton = back.AddComponent<BackButton>();
		backButton.uiItem = back.AddComponent<tk2dUIItem>();
		backButton.target = "Game";

		var money = Make("Money", null, 3f, 4f).AddComponent<MoneyView>();
		money.goldText = Make("Gold", money.gameObject, 0f, 0f).AddComponent<TextMesh>();
		money.silverText = Make("Silver", money.gameObject, 0f, -0.5f).AddComponent<TextMesh>();
		money.bronzeText = Make("Bronze", money.gameObject, 0f, -1f).AddComponent<TextMesh>();

		var preview = Make("Preview", null, 3f, -1f);
		preview.AddComponent<Rigidbody2D>();
		preview.AddComponent<Animator>();
		var auto = market.player = preview.AddComponent<PlayerAutoControl>();
		auto.head = Part("Head", preview);
		auto.eye = Part("Eye", preview);
		auto.mouth = Part("Mouth", preview);
		auto.back = Part("Back", preview);
		auto.shirt = Part("Shirt", preview);
	}

	static void Credits()
	{
		var credits = Fader("BlackFade", "Credits");
		credits.AddComponent<CreditScene>().retryTarget = "Game";
		Button("BackButton", null, -4f, 4f, credits);
	}
}

/// <summary>
/// Reads one command a line and runs at least one frame for each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Levels.Register();
		Application.LoadLevel("Splash");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	public static void Do(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		float seconds;
		KeyCode key;
		string command = words[0] + "/" + words.Length;
		if (command == "wait/2" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Engine.Run(seconds); return; }
		else if (command == "tap/1") Input.touchCount = 1;
		else if (command == "key/2" && Enum.TryParse(words[1], out key)) Input.key = key;
		else if (command == "load/2") Application.LoadLevel(words[1]);
		else if (command == "show/1") Console.Write(Engine.Show());
		else if ((command == "click/2" || command == "send/3") && GameObject.Find(words[1]) == null) Console.WriteLine("no active object " + words[1]);
		else if (command == "click/2") GameObject.Find(words[1]).SendMessage("OnMouseUpAsButton");
		else if (command == "send/3") GameObject.Find(words[1]).SendMessage(words[2]);
		else Console.WriteLine("unknown command: " + line + " (wait S, tap, key Escape, click NAME, send NAME METHOD, load NAME, show)");
		Engine.Frame();
	}
}
