// The host that Unity's player would be: it lays out each scene with the game's scripts and the values that
// the inspector would hold (art and sound are blank placeholders), then plays the game a frame at a time on
// the stand-ins in stubs/, and acts as the physics in the level.
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

/// <summary>
/// Main plays one scripted run from the splash to quitting and prints what it sees; the tests reuse
/// scenes, Lay and Fire.
/// </summary>
public static class Program
{
	/// <summary>
	/// The build order: Application.loadedLevel is a scene's index here, so Level-1 is 4, and
	/// LoadLevel by number picks from this array.
	/// </summary>
	public static readonly string[] scenes = { "SplashScreen", "Loading", "MenuMainScene", "GameScene", "Level-1", "Level-2" };

	// The rocket prefab of the loaded level, for the host to fire.
	public static GameObject rocket;

	// Unity runs each Awake as its script is added here, so what an Awake looks up by name comes first.
	public static void Lay(string scene)
	{
		// GameScene matches no branch, so it loads as an empty scene.
		if (scene == "SplashScreen")
			SplashScreen();
		else if (scene == "Loading")
			Add<SceneLoader>("SceneLoader").txtLevelName = Add<Text>("LevelName");
		else if (scene == "MenuMainScene")
			Menu();
		else if (scene.StartsWith("Level-"))
			Level();
	}

	/// <summary>
	/// Made as a scene object, not a prefab, so the component's Awake runs inside this call.
	/// </summary>
	static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();

	static void SplashScreen()
	{
		// No other layout makes these managers, which is why the tests load SplashScreen before a
		// level.
		Add<GameConstantsManager>("GameConstantsManager");
		var sound = Add<SoundEffectManager>("SoundEffectManager");
		// Each call adds a new AudioSource to the manager's object, so no two channels share a
		// source; each clip list holds one blank clip.
		AudioSource Source() => sound.gameObject.AddComponent<AudioSource>();
		AudioClip[] Clips() => new[] { new AudioClip() };
		(sound.effectsAudioSource, sound.effectsClips) = (Source(), Clips());
		(sound.musicAudioSource, sound.musicClips) = (Source(), Clips());
		(sound.menuMusicAudioSource, sound.menuMusicClips) = (Source(), Clips());
		(sound.buttonsAudioSource, sound.buttonsClips) = (Source(), Clips());
		(sound.engineAudioSource, sound.engineClips) = (Source(), Clips());
		(sound.tyrebreakAudioSource, sound.tyrebreakClips) = (Source(), Clips());
		(sound.crashexplosionAudioSource, sound.crashexplosionClips) = (Source(), Clips());
		Add<ScoreManager>("ScoreManager");
		Add<LockManagerScript>("LockManager");
		Add<AdvertiseManager>("AdvertiseManager");
		Add<Camera>("Camera").gameObject.AddComponent<NGUIScreenResizer>();
		// Main reads this renderer's material to watch its alpha over the first frames.
		var image = Add<Renderer>("Splash").gameObject;
		image.AddComponent<SplashToMenu>().img = image;
	}

	static void Menu()
	{
		Add<SomeSettings>("SomeSettings");
		// One panel shared by every button's controller, active until a script hides it.
		var panel = new GameObject("panel-lang");
		foreach (var name in new[] { "but-play", "but-exit", "but-settings", "but-sound", "but-lang-tr", "but-lang-eng", "but-lang-esp", "but-lang-de", "but-lang-it", "but-lang-fr", "but-lang-br" })
		{
			var button = new GameObject(name);
			// Only the sound button gets a sprite, starting at this name, which Main prints as the
			// sound is toggled.
			if (name == "but-sound")
				button.AddComponent<UISprite>().spriteName = "but-slice10_10";
			button.AddComponent<MainMenuGUIController>().panellang = panel;
		}
	}

	static void Level()
	{
		// The level's three manager scripts share one object; Main later calls GotoNextScene on
		// it.
		var manager = new GameObject("GameManager");
		manager.AddComponent<LevelSelectScript>();
		manager.AddComponent<SomeSettings>();
		manager.AddComponent<UIManagerScripts>();
		Add<Collider2D>("hero", "Player").gameObject.AddComponent<PlayerControl>();
		Add<GUIText>("Score").gameObject.AddComponent<Score>();
		Add<Animator>("Panel");
		Add<Text>("ScoreFinalText");
		Add<Text>("BestFinalText");
		Add<GUIText>("Time").gameObject.AddComponent<TimeCountDown>();
		Add<GUITexture>("GUITexture").gameObject.AddComponent<UIAdjustController>();

		// A prefab: it takes no messages and is not found until the spawner copies it.
		var enemy = new GameObject("enemy", true) { tag = "Enemy" };
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<Enemy>();
		var spawner = Add<Spawner>("Spawner");
		spawner.enemies = new[] { enemy };
		spawner.spawnDelay = spawner.spawnTime = 1f;
		Add<ParticleSystem>("SpawnParticles").transform.parent = spawner.transform;

		rocket = new GameObject("rocket", true);
		rocket.AddComponent<Rocket>().explosion = new GameObject("explosion", true);

		var crate = new GameObject("BombCrate");
		var bomb = Add<Collider2D>("bomb", "BombPickup").gameObject;
		bomb.AddComponent<Bomb>().bombRadius = 2f;
		bomb.transform.parent = crate.transform;
		// The guard sits at x 6, one unit from the bomb at x 5 and inside its radius of 2, so the
		// bomb hurts it.
		bomb.transform.position = new Vector3(5f, 0f, 0f);
		var guard = Add<Collider2D>("guard", "Enemy").gameObject;
		guard.AddComponent<Enemy>();
		guard.transform.position = new Vector3(6f, 0f, 0f);
		Add<Collider2D>("box", "Box");
	}

	// What the physics would do: a rocket meets the target's collider.
	public static void Fire(GameObject target)
	{
		// The copy is a scene object, so its scripts Awake at once; a target without a Collider2D
		// sends null.
		var shot = (GameObject)Object.Instantiate(rocket, target.transform.position, Quaternion.Euler(0f, 0f, 0f));
		shot.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
	}

	static void Until(System.Func<bool> done)
	{
		// Capped at 10000 frames, about 167 seconds of game time at 1/60 s each, so an endless
		// wait returns without error.
		for (var frames = 0; !done() && frames < 10000; frames++)
			Host.Frame();
	}

	/// <summary>
	/// A missing or inactive button makes Find return null and this throw.
	/// </summary>
	static void Click(string button) => GameObject.Find(button).SendMessage("OnClick");

	static void Main()
	{
		// Set before the first LoadLevel, since the load reads the scene list and calls the
		// layout.
		Host.scenes = scenes;
		Host.layout = Lay;
		Screen.SetResolution(1920, 1080, true);

		// LoadLevel only queues the scene; it is laid at the end of the next frame, and its
		// scripts start in the frame after.
		Application.LoadLevel("SplashScreen");
		Host.Frame();
		var splash = GameObject.Find("Splash").GetComponent<Renderer>().material;
		Host.Frame();
		Host.Frame();
		WriteLine("splash alpha after two frames: " + splash.color.a + ", camera rect x " + GameObject.Find("Camera").GetComponent<Camera>().rect.x);
		Until(() => Application.loadedLevelName == "MenuMainScene");
		Host.Frame();

		var sound = SoundEffectManager.Instance;
		void ShowSound() => WriteLine("sound button: " + GameObject.Find("but-sound").GetComponent<UISprite>().spriteName + ", music " + sound.musicAudioSource.volume + ", effects " + sound.effectsAudioSource.volume);
		Click("but-sound");
		ShowSound();
		Click("but-sound");
		ShowSound();
		Click("but-lang-de");
		WriteLine("language: " + Localization.language);
		Click("but-settings");
		WriteLine("language panel shown: " + GameObject.Find("but-settings").GetComponent<MainMenuGUIController>().panellang.activeInHierarchy);
		Click("but-play");
		Host.Frame();

		// Nothing in the game leads from GameScene to a level, so the host loads one.
		Application.LoadLevel("Level-1");
		Host.Frame();
		Host.Frame();
		Fire(GameObject.Find("box"));
		Fire(GameObject.Find("bomb"));
		// No frame cap: the loop relies on the level's timer to set GAMEOVER, firing at every
		// active enemy each frame meanwhile.
		while (StateManager.state != GameState.GAMEOVER)
		{
			Host.Frame();
			foreach (Enemy enemy in Object.FindObjectsOfType(typeof(Enemy)))
				Fire(enemy.gameObject);
		}
		WriteLine(GameObject.Find("Time").GetComponent<GUIText>().text + ", " + GameObject.Find("Score").GetComponent<GUIText>().text);
		WriteLine(GameObject.Find("ScoreFinalText").GetComponent<Text>().text + ", " + GameObject.Find("BestFinalText").GetComponent<Text>().text);
		// An unlocked level is stored as 1 under its scene name.
		WriteLine("Level-2 unlocked: " + (PlayerPrefs.GetInt("Level-2", 0) == 1));

		GameObject.Find("GameManager").GetComponent<UIManagerScripts>().GotoNextScene();
		Until(() => Application.loadedLevelName == "Level-2");
		Host.Frame();
		Host.Press(KeyCode.Escape);
		Until(() => Application.loadedLevelName == "MenuMainScene");
		Host.Frame();
		// Waits for Escape in the menu to reach Application.Quit, which here only sets Host.quit.
		Host.Press(KeyCode.Escape);
		Until(() => Host.quit);
		WriteLine("quit");
	}
}
