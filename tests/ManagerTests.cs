/*
 * Checks the managers the splash scene lays, reached through their Instance: current and per-level
 * best scores, ads against the Heyzap classes, sound sources and volumes, and the camera and GUI
 * texture fitted to the screen. Ad readiness comes only from each test's own fetch calls.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ManagerTests : GameTest
{
	[Fact]
	public void ScoreManagerAddsResetsAndKeepsTheBestPerLevel()
	{
		Load("SplashScreen");
		var scores = ScoreManager.Instance;
		scores.addCurrentScore(200);
		scores.addCurrentScore(50);
		Assert.Equal(250, scores.getCurrentScore());
		scores.resetCurrentScore();
		Assert.Equal(0, scores.getCurrentScore());
		Load("Level-1");
		scores.SaveBestScore(500);
		scores.SaveBestScore(400);
		// 400 is below the stored 500, so the best stays; it is kept under bestScore_ plus the
		// loaded scene's name.
		Assert.Equal((500, 500), (scores.GetBestScore(), PlayerPrefs.GetInt("bestScore_Level-1", 0)));
		Load("Level-2");
		// Level-2 has its own key, still unset.
		Assert.Equal(0, scores.GetBestScore());
		Load("Level-1");
		scores.ResetPlayerScoreForTestingPurposes();
		Assert.Equal(0, scores.GetBestScore());
	}

	[Fact]
	public void AdsStartAndShowWhatIsReadyAndRightShiftTakesAScreenshot()
	{
		Load("SplashScreen");
		Assert.Contains("Heyzap started for YOUR_HEYZAP_PUBLISHER_ID", log.ToString());
		HZInterstitialAd.fetch("default");
		AdvertiseManager.Instance.ShowAds();
		new GameObject("Interstitial").AddComponent<ReklamInterstital>();
		// The press counts in the next frame, so the screenshot is named by that frame's time.
		Host.Press(KeyCode.RightShift);
		Host.Frame();
		// The one ready interstitial goes to ShowAds, so the ReklamInterstital added after it
		// finds none.
		Assert.Matches("hz Interstital[\\s\\S]*no ads[\\s\\S]*captured", log.ToString());
		Assert.True(File.Exists("motorbike_" + Time.time + ".png"));
	}

	[Fact]
	public void AdPriorityIsVideoThenInterstitialThenIncentivized()
	{
		Load("SplashScreen");
		HZIncentivizedAd.fetch("default");
		HZInterstitialAd.fetch("default");
		HZVideoAd.fetch("default");
		for (var i = 0; i < 4; i++)
			AdvertiseManager.Instance.ShowAds();
		// Four calls with three ads ready: video, interstitial and incentivized in that order
		// though fetched in reverse, then none.
		Assert.Matches("hz video[\\s\\S]*hz Interstital[\\s\\S]*hz Incent[\\s\\S]*no ads", log.ToString());
	}

	[Fact]
	public void SoundManagerPlaysFromItsListsAtTheSetVolumes()
	{
		Load("SplashScreen");
		var sound = SoundEffectManager.Instance;
		sound.setEffectsVolume(0.5f);
		sound.setMusicVolume(0.2f);
		// The effects volume goes to four sources and the music volume to two.
		Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0.5f, 0.2f, 0.2f }, new[] { sound.effectsAudioSource.volume, sound.engineAudioSource.volume, sound.tyrebreakAudioSource.volume, sound.crashexplosionAudioSource.volume, sound.musicAudioSource.volume, sound.menuMusicAudioSource.volume });
		sound.PlayEffectsSound();
		sound.PlayCrashExplosionSound();
		sound.PlayTyreBreakSound();
		sound.PlayButtonsSound();
		sound.PlayEngineSound();
		sound.PlayMusicSound();
		sound.PlayMenuMusicSound();
		foreach (var (source, clips, loop) in new[] { (sound.effectsAudioSource, sound.effectsClips, false), (sound.crashexplosionAudioSource, sound.crashexplosionClips, false), (sound.tyrebreakAudioSource, sound.tyrebreakClips, false), (sound.buttonsAudioSource, sound.buttonsClips, false), (sound.engineAudioSource, sound.engineClips, true), (sound.musicAudioSource, sound.musicClips, true), (sound.menuMusicAudioSource, sound.menuMusicClips, true) })
			Assert.Equal((true, clips[0], loop), (source.isPlaying, source.clip, source.loop));
		var engineClip = sound.engineAudioSource.clip = new AudioClip();
		sound.engineAudioSource.volume = 0.1f;
		sound.PlayEngineSound();
		sound.SetEnginePitch(1.5f);
		// After these calls the engine keeps the clip set on it, is back at the effects volume of
		// 0.5 and has pitch 1.5.
		Assert.Equal((engineClip, 0.5f, 1.5f), (sound.engineAudioSource.clip, sound.engineAudioSource.volume, sound.engineAudioSource.pitch));
		sound.StopEngineSound();
		sound.StopMusicSound();
		sound.StopMenuMusicSound();
		Assert.Equal((false, false, false), (sound.engineAudioSource.isPlaying, sound.musicAudioSource.isPlaying, sound.menuMusicAudioSource.isPlaying));
	}

	[Fact]
	public void CamerasOffLayerTenArePillarboxedAndTheGuiTextureSitsAtMidHeight()
	{
		Application.LoadLevel("SplashScreen");
		Host.Frame();
		// Added on layer 10 before the frame in which scripts start, and its rect stays full.
		var ui = new GameObject("UICamera") { layer = 10 }.AddComponent<Camera>();
		Host.Frame();
		var rect = Find<Camera>("Camera").rect;
		// On 1920 by 1080, an aspect of 1.778, a width of 0.9 gives 1.6; the 0.05 margins centre
		// it.
		Assert.Equal((0.05, 0.0, 0.9, 1.0), (System.Math.Round(rect.x, 3), System.Math.Round(rect.y, 3), System.Math.Round(rect.width, 3), System.Math.Round(rect.height, 3)));
		Assert.Equal(new Rect(0f, 0f, 1f, 1f), ui.rect);
		Load("Level-1");
		// An inset 40 high at y 500 is centred on 540, half of 1080.
		Assert.Equal(new Rect(10f, 500f, 40f, 40f), Find<GUITexture>("GUITexture").pixelInset);
	}

	[Fact]
	public void ANarrowerScreenIsLetterboxed()
	{
		Screen.SetResolution(1280, 1024, true);
		Load("SplashScreen");
		var rect = Find<Camera>("Camera").rect;
		// 1280 by 1024 is 1.25; a height of 1.25 / 1.6 = 0.781 leaves 0.109 above and below.
		Assert.Equal((0.0, 0.109, 1.0, 0.781), (System.Math.Round(rect.x, 3), System.Math.Round(rect.y, 3), System.Math.Round(rect.width, 3), System.Math.Round(rect.height, 3)));
		// The same window on a display whose largest mode is wider keeps its letterbox.
		Screen.resolutions = new[] { Screen.resolutions[0], new Resolution { width = 1920, height = 1080 } };
		Load("SplashScreen");
		Assert.Equal(rect, Find<Camera>("Camera").rect);
	}
}
