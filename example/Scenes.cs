// The build's level list and its scenes, built in code as Unity would load them from the scene files:
// each root inactive while its components and references are set, then all activated in order.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds every scene of the game in code. Build is called with a build index, and each helper adds
/// objects to the scene that Build is filling at that moment.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Ground, the solids and the lift go on this layer. Wizards and enemies test ground against
	/// the mask 1 &lt;&lt; 8 = 256.
	/// </summary>
	public const int GroundLayer = 8;
	/// <summary>
	/// Holds 48 names indexed by build index. Index 0 is Start, 42 to 46 are the menus and hubs,
	/// and every other index is a numbered level.
	/// </summary>
	public static readonly string[] Levels = Enumerable.Range(0, 48).Select(Name).ToArray();
	/// <summary>
	/// This order is shared. The Shop puts its labels in it, its cost list lines up with it, and
	/// Playable adds one wizard prefab per name in it.
	/// </summary>
	public static readonly string[] Wizards = { "RedWizard", "BlueWizard", "GreenWizard", "YellowWizard", "PurpleWizard", "WhiteWizard", "BlackWizard", "GoldWizard" };

	/// <summary>
	/// Holds the root objects made during the current Build, so that Build can activate them once
	/// the scene is complete.
	/// </summary>
	static List<GameObject> s_roots;

	static string Name(int level)
	{
		// Numbered names come from the index minus one, split into tens. Index 1 gives W01L01,
		// index 41 gives (40/10+1, 40%10+1) = W05L01, and index 47 gives W05L07.
		switch (level)
		{
			case 0: return "Start";
			case 42: return "Title";
			case 43: return "Credits";
			case 44: return "Shop";
			case 45: return "LevelSelect";
			case 46: return "Town";
			default: return string.Format("W{0:00}L{1:00}", (level - 1) / 10 + 1, (level - 1) % 10 + 1);
		}
	}

	/// <summary>Engine.sceneBuilder.</summary>
	public static void Build(int level)
	{
		// A new list for each build, so roots from the previous scene are not activated again.
		s_roots = new List<GameObject>();
		// A level outside 0 to 47 throws here, because Levels has only 48 entries.
		switch (Levels[level])
		{
			case "Start": Start(); break;
			case "Title": Title(); break;
			case "Credits": Credits(); break;
			case "Shop": Shop(); break;
			case "Town": case "LevelSelect": Hub(Levels[level] == "Town"); break;
			// Every numbered level gets the same layout.
			default: Level(); break;
		}
		// Roots are activated in creation order. Children never went inactive themselves, so they
		// become active with their root.
		foreach (GameObject root in s_roots) root.SetActive(true);
	}

	/// <summary>
	/// Only root objects are made inactive and queued. Children stay active and follow their root's
	/// state. The position is set after parenting, so x and y are world coordinates even under a
	/// moved parent.
	/// </summary>
	static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent == null) { g.SetActive(false); s_roots.Add(g); }
		else g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, 0f);
		return g;
	}

	/// <summary>
	/// The size is in local units and is scaled by the object's transform.
	/// </summary>
	static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Makes a new child object under parent to hold the label, rather than putting the label on
	/// parent itself.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "")
	{
		var label = Obj(name, parent: parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Duration is the only particle setting given to these prefabs.
	/// </summary>
	static GameObject Particles(string name, float duration)
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<ParticleSystem>().duration = duration;
		return prefab;
	}

	/// <summary>
	/// Build index 0, which Program loads first. The splash moves on to Title after its endDelay of
	/// 2.
	/// </summary>
	static void Start()
	{
		Obj("PlayerPrefsCheck").AddComponent<PlayerPrefsCheck>();
		var splash = Obj("Splash").AddComponent<SplashScreenHandler>();
		splash.endDelay = 2f;
		splash.destination = "Title";
		var music = Obj("Music");
		music.AddComponent<AudioSource>().volume = 0.6f;
		// Three tracks of 90, 120 and 100 seconds, all named "Track".
		music.AddComponent<MusicManager>().tracks.AddRange(new[] { 90f, 120f, 100f }.Select(length => new AudioClip { name = "Track", length = length }));
		music.AddComponent<KeepSoundPlaying>();
		Obj("Ads").AddComponent<CacheAds>();
	}

	static void Title()
	{
		var panel = Obj("SessionStartPanel");
		var session = panel.AddComponent<SessionStartPanelHandler>();
		var tween = panel.AddComponent<TweenPosition>();
		// The panel's tween runs from 600 units below to the tween's default target, the origin.
		tween.from = new Vector3(0f, -600f, 0f);
		session.sessionStartTween = tween;
		session.newGameLabel = Label("GameButton", panel);
		Obj("Ads").AddComponent<ShowAd>().title = true;
		var web = Obj("WebPlayerPanel");
		web.AddComponent<UIPanel>();
		web.AddComponent<WebPlayerPanelHandler>();
		// Both store buttons are children of the web panel, so they are activated and deactivated
		// along with it.
		Obj("AppStore", parent: web).AddComponent<UIButton>();
		Obj("GooglePlay", parent: web).AddComponent<UIButton>();
	}

	static void Credits()
	{
		Obj("CreditsPanel").AddComponent<CreditsPanelHandler>();
		var typer = Obj("CreditsText").AddComponent<TextTyper>();
		typer.lettersPerSecond = 20;
		typer.text = "Thanks for playing Pixel Wizard!";
		// The typer's text sits on the TextTyper. The UILabel on the same object starts empty.
		typer.gameObject.AddComponent<UILabel>();
	}

	static void Shop()
	{
		var root = Obj("Shop");
		var shop = root.AddComponent<ShopHandler>();
		shop.googleAnalytics = root.AddComponent<GoogleAnalyticsV3>();
		root.AddComponent<ShopGoogleAnalytics>();
		var items = Obj("Wizards", parent: root);
		shop.centerOnChild = items.AddComponent<UICenterOnChild>();
		// Each wizard sits under Wizards, 2 units apart at x = 0, 2, up to 14. Each has a child
		// label named after it, such as "RedWizardButton", added to wizardLabels in Wizards order.
		for (int i = 0; i < Wizards.Length; i++) shop.wizardLabels.Add(Label(Wizards[i] + "Button", Obj(Wizards[i], 2f * i, 0f, items)));
		// There are eight costs, one for each entry of Wizards in the same order: RedWizard costs
		// 0 and GoldWizard costs 2000.
		shop.costPerWizards.AddRange(new[] { 0, 100, 200, 300, 500, 750, 1000, 2000 });
		shop.coinLabel = Label("Coins", root);
		shop.infoLabel = Label("Info", root);
		// The tween is on the label's own object, so it changes that label's colour alpha.
		shop.infoTween = shop.infoLabel.gameObject.AddComponent<TweenAlpha>();
		Obj("CoinPacks", parent: root).AddComponent<WebPlayerShopHandler>();
		Obj("Ads").AddComponent<ShowAd>().shop = true;
	}

	// What every playable scene holds: sounds, UI, camera, ground, pools and the wizard's spawner.
	static GameObject Playable()
	{
		// Seven sound objects, each named after its clip and each with a clip length of 1.
		foreach (string sound in new[] { "Shoot", "Jump", "Hurt", "Laugh1", "Laugh2", "Laugh3", "CoinSound" })
			Obj(sound).AddComponent<AudioSource>().clip = new AudioClip { name = sound, length = 1f };
		UI();
		// The z of -10 is kept, because CameraController changes only x and y when following.
		Obj("Main Camera").AddComponent<CameraController>().transform.position = new Vector3(0f, 0f, -10f);
		// Width 60 centred at x 10 covers x -20 to 40. Height 1 centred at y -0.5 puts the walking
		// surface at y = 0.
		var ground = Obj("Ground", 10f, -0.5f);
		ground.layer = GroundLayer;
		Box(ground, 60f, 1f);
		// Playable returns the sparkle prefab so that Level can give it to its coins as their
		// particles.
		GameObject sparkle = Particles("Sparkle", 0.5f);
		var pools = Obj("Pools").AddComponent<PoolSetup>();
		pools.sizePerPool = 5;
		pools.poolablePrefabs.Add(sparkle);

		// The wizard spawns at y 0.5, which is half the wizard's 1-unit box height above the
		// ground top, so it starts standing on the ground.
		var spawner = Obj("WizardSpawner", 0f, 0.5f).AddComponent<WizardSpawner>();
		spawner.googleAnalytics = spawner.gameObject.AddComponent<GoogleAnalyticsV3>();
		GameObject bolt = Engine.Prefab("MagicBolt");
		// A gravity scale of 0 keeps the bolt on a straight line instead of falling.
		bolt.AddComponent<Rigidbody2D>().gravityScale = 0f;
		Box(bolt, 0.25f, 0.25f);
		bolt.AddComponent<Animator>();
		bolt.AddComponent<Projectile>().onHitParticles = Particles("BoltHit", 0.3f);
		GameObject poof = Particles("Poof", 1f);
		// All eight wizards get the same speed, jump, health and bolt, and differ only by name.
		foreach (string name in Wizards)
		{
			GameObject wizard = Engine.Prefab(name);
			wizard.tag = "Player";
			wizard.AddComponent<Rigidbody2D>();
			Box(wizard, 0.5f, 1f);
			wizard.AddComponent<Animator>();
			wizard.AddComponent<SpriteRenderer>();
			var controller = wizard.AddComponent<WizardController>();
			controller.maxSpeed = 5f;
			controller.jumpForce = 400f;
			controller.doubleJump = true;
			controller.projectile = bolt;
			// Gives 256, the same ground mask the slime uses.
			controller.groundLayers = 1 << GroundLayer;
			var life = wizard.AddComponent<WizardLife>();
			life.health = 3;
			life.particlesPrefab = poof;
			spawner.wizardPrefabs.Add(wizard);
		}
		return sparkle;
	}

	static void UI()
	{
		var ui = Obj("UI");
		var controller = ui.AddComponent<UIController>();
		var controls = Obj("Controls", parent: ui);
		controls.AddComponent<UIPanel>();
		controls.AddComponent<ControlPanelHandler>();
		var panel = Obj("ControlsPanel", parent: controls);
		panel.AddComponent<UIPanel>();
		// Once the loop ends, button holds the last one created, DoorButton. It alone gets the
		// "Open" label and the fading tween.
		GameObject button = null;
		foreach (string name in new[] { "MoveLeft", "MoveRight", "Jump", "Attack", "Door" })
			(button = Obj(name + "Button", parent: panel)).AddComponent<VCButtonBase>().vcName = name;
		button.AddComponent<UILabel>().text = "Open";
		controller.doorButtonTweenAlpha = button.AddComponent<TweenAlpha>();
		// The door button's tween starts at alpha 0 and goes to the default 1.
		controller.doorButtonTweenAlpha.from = 0f;
		var pause = Obj("PauseButton", parent: ui);
		pause.AddComponent<VCButtonBase>().vcName = "Pause";
		pause.AddComponent<ButtonScaling>();

		// Parent UI is at the origin, so the local position is (0, 800, 0). That is copied into
		// tween.from, and the default to of zero slides the panel to the origin over 0.5 seconds.
		var pausePanel = Obj("PausePanel", 0f, 800f, ui);
		var tween = pausePanel.AddComponent<TweenPosition>();
		tween.from = pausePanel.transform.localPosition;
		tween.duration = 0.5f;
		// UIController and PausePanelHandler are given the same tween.
		controller.pausePanelTweenPos = tween;
		var handler = pausePanel.AddComponent<PausePanelHandler>();
		handler.pausePanelTweenPos = tween;
		// The controls panel is handed to the pause handler.
		handler.contPanel = panel;
		handler.muteAudioButton = Obj("MuteButton", parent: pausePanel).AddComponent<UIButton>();
		handler.muteAudioLabel = Label("Mute", handler.muteAudioButton.gameObject, "Mute");

		var stats = Obj("StatsPanel", parent: ui).AddComponent<StatsPanel>();
		stats.healthLabel = Label("Health", stats.gameObject);
		stats.deathsLabel = Label("Deaths", stats.gameObject);
		stats.coinsLabel = Label("Coins", stats.gameObject);

		var dialogue = Obj("Dialogue", parent: ui).AddComponent<Dialogue>();
		dialogue.speechbubbleLabel = Label("SpeechBubble", dialogue.gameObject);
		dialogue.speechbubbleLabel.gameObject.AddComponent<UILocalize>();
		dialogue.speechbubbleTween = dialogue.speechbubbleLabel.gameObject.AddComponent<TweenAlpha>();
		dialogue.modalTween = Label("ShopModal", dialogue.gameObject, "Visit the shop for new wizards!").gameObject.AddComponent<TweenAlpha>();
		// The speech bubble and shop modal both start at alpha 0 and fade towards the default of
		// 1.
		dialogue.speechbubbleTween.from = dialogue.modalTween.from = 0f;
	}

	/// <summary>
	/// Used both for coins placed in the scene and for the coin prefab that the hat drops.
	/// </summary>
	static Coin Coin(GameObject coin, GameObject particles)
	{
		coin.AddComponent<Animator>();
		Box(coin, 0.5f, 0.5f);
		var script = coin.AddComponent<Coin>();
		script.particlesPrefab = particles;
		return script;
	}

	/// <summary>
	/// A 2-unit-high trigger at y 1 has its bottom at y 0, on the ground. The name carries the
	/// target index, so a door to 46 is named Door46.
	/// </summary>
	static Door Door(float x, int levelID)
	{
		var door = Obj("Door" + levelID, x, 1f);
		Box(door, 1f, 2f, true);
		Obj("DoorLock", x, 1f, door);
		var script = door.AddComponent<Door>();
		script.levelID = levelID;
		return script;
	}

	/// <summary>
	/// Static boxes on GroundLayer with no Rigidbody2D. They match the 256 masks used for ground
	/// checks.
	/// </summary>
	static GameObject Solid(string name, float x, float y, float width, float height)
	{
		var solid = Obj(name, x, y);
		solid.layer = GroundLayer;
		Box(solid, width, height);
		return solid;
	}

	// An ordinary level, left to right: coins, a hat, a checkpoint flag, a trampoline, lava, a ledge with an
	// enemy under a point of interest, the exit door to the town and a wall; a lift on the left.
	static void Level()
	{
		GameObject sparkle = Playable();
		// Three coins at x 2, 3 and 4.
		for (int x = 2; x <= 4; x++) Coin(Obj("Coin", x, 0.5f), sparkle);
		GameObject coinPrefab = Engine.Prefab("Coin");
		Coin(coinPrefab, sparkle).activationDelay = 0.5f;
		coinPrefab.AddComponent<Rigidbody2D>();
		Box(coinPrefab, 0.5f, 0.5f);
		var hat = Obj("Hat", 7f, 0.5f);
		hat.AddComponent<Animator>();
		Box(hat, 0.5f, 0.5f, true);
		var hatScript = hat.AddComponent<Hat>();
		// The hat gives out three coins made from coinPrefab. Those coins have an activationDelay
		// of 0.5 and a body of their own.
		hatScript.amountOfCoins = 3;
		hatScript.coinPrefab = coinPrefab;

		var flag = Obj("Flag", 10f, 1f);
		Box(flag, 1f, 2f, true);
		flag.AddComponent<Animator>();
		flag.AddComponent<Checkpoint>();
		Obj("FlagSparkles", 10f, 1f, flag).AddComponent<ParticleSystem>();

		// Centred at y -0.25 with height 0.5, the trampoline's top lies flush with the ground
		// surface at y 0.
		Solid("Trampoline", 13f, -0.25f, 1f, 0.5f).AddComponent<BouncingPlatform>();
		// Covers x 16 to 18 and y 0 to 0.5, lying on top of the ground.
		var lava = Obj("Lava", 17f, 0.25f);
		Box(lava, 2f, 0.5f, true);
		lava.AddComponent<Animator>();
		lava.AddComponent<Lava>();

		// The ledge covers x 20 to 26 with its top at y 1. The 1-unit slime centred at y 1.5 rests
		// on it.
		Solid("Ledge", 23f, 0.5f, 6f, 1f);
		var slime = Obj("Slime", 23f, 1.5f);
		slime.tag = "Enemy";
		slime.AddComponent<Rigidbody2D>();
		Box(slime, 1f, 1f);
		slime.AddComponent<SpriteRenderer>();
		var enemy = slime.AddComponent<NPCController>();
		enemy.maxSpeed = 1f;
		enemy.health = 2;
		enemy.groundLayers = 1 << GroundLayer;
		var lookout = Obj("Lookout", 23f, 2f);
		Box(lookout, 6f, 4f);
		// The point of interest is a separate Treasure object at (23, 5), above the ledge.
		lookout.AddComponent<PointOfInterest>().pointOfInterest = Obj("Treasure", 23f, 5f).transform;

		// Index 46 is Town, so this exit returns the player to the town.
		Door(28f, 46).levelExit = true;
		// Spans x 30 to 31 and y 0 to 6 and closes the level's right end.
		Solid("Wall", 30.5f, 3f, 1f, 6f);

		var lift = Solid("Lift", -4f, 1.5f, 2f, 0.5f);
		// The lift has a second, thin trigger box. Its 0.25 offset puts its centre on the lift's
		// top edge, at 1.5 + 0.25 = 1.75.
		Box(lift, 1.8f, 0.2f, true).center = new Vector2(0f, 0.25f);
		var platform = lift.AddComponent<MovingPlatform>();
		// The lift travels between y 1.5 and y 4 at x -4, with 2 seconds between targets.
		platform.waypoints.AddRange(new[] { new Vector3(-4f, 1.5f, 0f), new Vector3(-4f, 4f, 0f) });
		platform.timeBetweenTargets = 2f;
		var bush = Obj("Bush", -1.5f, 0.5f);
		bush.AddComponent<SpriteRenderer>();
		Box(bush, 1f, 1f);
		bush.AddComponent<OcclussionSprite>();
		var crystal = Obj("Crystal", 5.3f, 3.2f);
		crystal.AddComponent<FitToGrid>();
		var spin = crystal.AddComponent<Rotate>();
		spin.angle = new Vector3(0f, 0f, 1f);
		// Spins 90 around z, along the angle axis (0, 0, 1).
		spin.speed = 90f;
	}

	// The town and the level select: doors to levels, a sign; the town adds the old man and its ad.
	static void Hub(bool town)
	{
		Playable();
		// Doors at x 4, 8 and 12 lead to build indices 1 to 3, which are W01L01 to W01L03.
		for (int level = 1; level <= 3; level++) Door(4f * level, level);
		// Each hub's door at x 16 leads to the other hub: 45 is LevelSelect and 46 is Town.
		Door(16f, town ? 45 : 46);
		var sign = Obj("Sign", -2f, 1f);
		Box(sign, 1f, 2f, true);
		sign.AddComponent<DialogueStarter>().Text = town ? "Welcome to the town!" : "Pick a level.";
		// The level select ends here. Only the town gets the old man and the town ad.
		if (!town) return;
		var oldMan = Obj("OldMan", -6f, 1f);
		Box(oldMan, 2f, 2f, true);
		var talk = oldMan.AddComponent<DialogueStarter>();
		talk.Key = "OldManBegins_1";
		var man = oldMan.AddComponent<OldManController>();
		man.DialogueStarter = talk;
		// Six spots at y 1, running left from x -6 in steps of 3 down to x -21.
		for (int i = 0; i < 6; i++) man.Checkpoints.Add(Obj("OldManSpot" + i, -6f - 3f * i, 1f).transform);
		Obj("Ads").AddComponent<ShowAd>().town = true;
	}
}
