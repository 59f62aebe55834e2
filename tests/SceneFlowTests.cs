/*
 * Drives the game's scene flow one frame at a time through Host, which steps frames, presses keys
 * and records a quit request, plus the inherited Load, Find and PlayLevel helpers. The tests cover
 * the splash fade and its timed hand-off to the menu, menu buttons, music carried across loads,
 * the back key, persistent singleton managers, level unlocking and the game-over buttons. Shared
 * state such as PlayerPrefs, StateManager.state and the manager instances carries between steps
 * within a test, so the order of calls inside each test matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneFlowTests : GameTest
{
	/// <summary>
	/// Calls the button's OnClick handler by message, without simulated input; a missing name gives
	/// null from GameObject.Find and so a NullReferenceException.
	/// </summary>
	static void Click(string button) => GameObject.Find(button).SendMessage("OnClick");

	[Fact]
	public void SplashFadesInThenLoadingOpensTheMenu()
	{
		Application.LoadLevel("SplashScreen");
		Host.Frame();
		var image = Find<Renderer>("Splash").material;
		// Full alpha is set first so the next check shows the splash script itself reset alpha to
		// 0.01 while keeping RGB.
		image.color = new Color(0.2f, 0.4f, 0.6f, 1f);
		Host.Frame();
		Assert.Equal((0.2f, 0.4f, 0.6f, 0.01f), (image.color.r, image.color.g, image.color.b, image.color.a));
		Assert.True(SoundEffectManager.Instance.effectsAudioSource.isPlaying);
		Host.Frame();
		Assert.True(image.color.a > 0.01f);
		// Half-second frames until the splash scene is gone; this never ends if the scene never
		// changes.
		while (Application.loadedLevelName == "SplashScreen")
			Host.Frame(0.5f);
		// The splash must have held for at least three seconds of game time.
		Assert.True(Time.time >= 3f);
		var text = Find<Text>("LevelName");
		// Halving timeScale before the frame shows the menu scene resets it to 1.
		Time.timeScale = 0.5f;
		Host.Frame();
		Assert.Equal(("MenuMainScene", 1f, "MenuMainScene"), (text.text, Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void AnimationEventsPlaysAnEffectThenGoesStraightToTheMenu()
	{
		Load("SplashScreen");
		// Stopping effects first means isPlaying below can only come from AnimationEvents.
		SoundEffectManager.Instance.effectsAudioSource.Stop();
		var events = new GameObject("SplashAnimation");
		events.AddComponent<AnimationEvents>();
		Host.Frame();
		Assert.True(SoundEffectManager.Instance.effectsAudioSource.isPlaying);
		// One frame later the menu is loaded, with no Loading scene between.
		events.SendMessage("GoToScene");
		Host.Frame();
		Assert.Equal("MenuMainScene", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSoundButtonMutesAndUnmutesAndPlayStartsTheGame()
	{
		Load("SplashScreen");
		Load("MenuMainScene");
		var sound = SoundEffectManager.Instance;
		Click("but-sound");
		// Mute zeroes music and effects; unmute restores 0.3 on menu music and 1 on the crash
		// explosion source, so both pairs of sources are covered.
		Assert.Equal(("but-slice10_10-off", 0f, 0f), (Find<UISprite>("but-sound").spriteName, sound.musicAudioSource.volume, sound.effectsAudioSource.volume));
		Click("but-sound");
		Assert.Equal(("but-slice10_10", 0.3f, 1f), (Find<UISprite>("but-sound").spriteName, sound.menuMusicAudioSource.volume, sound.crashexplosionAudioSource.volume));
		Click("but-play");
		Host.Frame();
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void EachMenuButtonDoesOnlyItsOwnAction()
	{
		Load("SplashScreen");
		Load("MenuMainScene");
		var panel = Find<MainMenuGUIController>("but-settings").panellang;
		Assert.True(panel.activeInHierarchy);
		Click("but-settings");
		Assert.False(panel.activeInHierarchy);
		Click("but-settings");
		Assert.True(panel.activeInHierarchy);
		// Each button suffix is paired with the language its click must set.
		foreach (var (button, language) in new[] { ("tr", "Turkish"), ("eng", "English"), ("esp", "Spanish"), ("de", "German"), ("it", "Italian"), ("fr", "French"), ("br", "Brasilian") })
		{
			Click("but-lang-" + button);
			Assert.Equal(language, Localization.language);
		}
		// A controller on an unrecognised name shares the same panel; clicking it must change
		// nothing: language stays Brasilian, no quit, no scene change, panel still shown.
		new GameObject("but-other").AddComponent<MainMenuGUIController>().panellang = panel;
		Click("but-other");
		Host.Frame();
		Assert.Equal(("Brasilian", false, "MenuMainScene", true), (Localization.language, Host.quit, Application.loadedLevelName, panel.activeInHierarchy));
		Click("but-exit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void RaceMusicCarriesOnBetweenLevelsAndMenuMusicTakesOver()
	{
		Load("SplashScreen");
		var sound = SoundEffectManager.Instance;
		Load("Level-1");
		Assert.Equal((false, true, true), (sound.menuMusicAudioSource.isPlaying, sound.musicAudioSource.isPlaying, sound.musicAudioSource.loop));
		// A fresh clip object is put in place; Assert.Same after the next level load shows the
		// manager keeps a playing clip instead of reassigning it.
		var playing = sound.musicAudioSource.clip = new AudioClip();
		Load("Level-2");
		Assert.Same(playing, sound.musicAudioSource.clip);
		Load("MenuMainScene");
		Assert.Equal((false, true, true), (sound.musicAudioSource.isPlaying, sound.menuMusicAudioSource.isPlaying, sound.menuMusicAudioSource.loop));
		playing = sound.menuMusicAudioSource.clip = new AudioClip();
		Load("MenuMainScene");
		Assert.Same(playing, sound.menuMusicAudioSource.clip);
	}

	[Fact]
	public void BackKeyLeavesALevelForTheMenuAndQuitsFromIt()
	{
		// Seeded at 4, the count reads 5 after one splash load.
		PlayerPrefs.SetInt("appTotalRunCount", 4);
		Load("SplashScreen");
		Assert.Equal(5, PlayerPrefs.GetInt("appTotalRunCount", 0));
		// Escape on the splash does nothing; in a level it routes through Loading to the menu; in
		// the menu it quits.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(("SplashScreen", false), (Application.loadedLevelName, Host.quit));
		Load("Level-1");
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(("Loading", "MenuMainScene"), (Application.loadedLevelName, GameConstantsManager.nextScene));
		Host.Frame();
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(("MenuMainScene", true), (Application.loadedLevelName, Host.quit));
		PlayerPrefs.DeleteAll();
		// With no stored count the display reports 1.
		Assert.Equal(1, GameConstantsManager.Instance.DisplayAppTotalRunCount());
	}

	[Fact]
	public void ManagersOutliveLoadsAndASecondCopyDestroysItself()
	{
		Load("SplashScreen");
		// Rebuilt on each call, so the comparison shows Instance returns the same objects after
		// two loads.
		MonoBehaviour[] Instances() => new MonoBehaviour[] { GameConstantsManager.Instance, SoundEffectManager.Instance, ScoreManager.Instance, LockManagerScript.Instance, AdvertiseManager.Instance };
		var first = Instances();
		Load("Level-1");
		Load("SplashScreen");
		Assert.Equal(first, Instances());
		foreach (var manager in first)
			Assert.Same(manager, Assert.Single(Object.FindObjectsOfType(manager.GetType())));
	}

	[Fact]
	public void LevelOneIsUnlockedAndOnlyALevelStartsPlay()
	{
		Load("SplashScreen");
		LockManagerScript.Instance.UnlockTheLevel("Level-2");
		// Unlocking Level-2 stores 1 under its name, and Level-1 also reads 1.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Level-1", 0), PlayerPrefs.GetInt("Level-2", 0)));
		StateManager.state = GameState.GAMEOVER;
		Load("Level-1");
		Assert.Equal(GameState.PLAYING, StateManager.state);
		StateManager.state = GameState.GAMEOVER;
		Load("MenuMainScene");
		new GameObject("LevelSelect").AddComponent<LevelSelectScript>();
		Host.Frame();
		// Menu and level-select scenes leave the game-over state alone; only a level load set
		// PLAYING.
		Assert.Equal(GameState.GAMEOVER, StateManager.state);
	}

	[Fact]
	public void GameOverButtonsLeadToTheMenuTheSameLevelOrTheNext()
	{
		PlayLevel();
		Find<UIManagerScripts>("GameManager").GotoMainMenuScene();
		Host.Frame();
		Assert.Equal("MenuMainScene", Application.loadedLevelName);
		Load("Level-2");
		var hero = GameObject.Find("hero");
		Find<UIManagerScripts>("GameManager").RestartSameScene();
		Host.Frame();
		// Unity's overloaded == reports the old, destroyed hero as null while a new one exists,
		// proving a real reload.
		Assert.Equal(("Level-2", true), (Application.loadedLevelName, hero == null && GameObject.Find("hero") != null));
		Load("Level-1");
		PlayerPrefs.SetInt("Level-2", 1);
		Find<UIManagerScripts>("GameManager").GotoNextScene();
		// The button sound starts at the call, before any frame.
		Assert.True(SoundEffectManager.Instance.buttonsAudioSource.isPlaying);
		Host.Frame();
		Assert.Equal(("Loading", "Level-2"), (Application.loadedLevelName, GameConstantsManager.nextScene));
		Host.Frame();
		Assert.Equal("Level-2", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelFallsBackToTheMenuWhenLockedOrNotInTheBuild()
	{
		PlayLevel();
		Find<UIManagerScripts>("GameManager").GotoNextScene();
		Host.Frame();
		Assert.Equal("MenuMainScene", Application.loadedLevelName);
		Load("Level-2");
		// Even with Level-3 marked unlocked the call ends on the menu with nextScene null,
		// skipping Loading.
		PlayerPrefs.SetInt("Level-3", 1);
		Find<UIManagerScripts>("GameManager").GotoNextScene();
		Host.Frame();
		Assert.Equal(("MenuMainScene", null), (Application.loadedLevelName, GameConstantsManager.nextScene));
	}
}
