using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts clean, with the example's build and scene layouts, and reads what the game logs.
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Host.scenes = Program.scenes;
		Host.layout = Program.Lay;
		Screen.SetResolution(1920, 1080, true);
		GameConstantsManager.nextScene = null;
		StateManager.state = GameState.PLAYING;
		// An ad that a failed test left ready is used up.
		if (HZVideoAd.isAvailable("default"))
			HZVideoAd.show("default");
		if (HZInterstitialAd.isAvailable("default"))
			HZInterstitialAd.show("default");
		if (HZIncentivizedAd.isAvailable("default"))
			HZIncentivizedAd.show("default");
		System.Console.SetOut(log);
	}

	// Loads the scene, then runs the frame in which its scripts start.
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
		Host.Frame();
	}

	protected static void PlayLevel()
	{
		Load("SplashScreen");
		Load("Level-1");
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
