/*
 * Checks Level-1's scripts as Program lays them: spawner timing, rockets and the bomb against
 * enemies, the score display and taunt, and how a round ends. Tests step time with Host.Frame
 * lengths chosen to land just before or after a due moment, and use Program.Fire in place of
 * physics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Shows whether OnPauseGame reached an object the level did not lay.
	/// </summary>
	class PauseListener : MonoBehaviour
	{
		public bool paused;
		void OnPauseGame() => paused = true;
	}

	static int Count(string name) => Object.FindObjectsOfType(typeof(GameObject)).Count(o => ((GameObject)o).name == name);

	[Fact]
	public void SpawnerSpawnsAfterItsDelayThenEverySpawnTimeUntilGameOver()
	{
		Load("SplashScreen");
		Application.LoadLevel("Level-1");
		Host.Frame();
		var spawner = Find<Spawner>("Spawner");
		spawner.spawnTime = 2f;
		spawner.transform.position = new Vector3(3f, 4f, 0f);
		spawner.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		// Start runs here at about 0.067 s, after the changes above, so spawns fall due near 1.067
		// s and 3.067 s; the frames below end at 0.967, 1.167, 2.967 and 3.167 s.
		Host.Frame();
		Host.Frame(0.9f);
		Assert.Equal((0, false), (Count("enemy(Clone)"), Find<ParticleSystem>("SpawnParticles").isPlaying));
		Host.Frame(0.2f);
		var enemy = GameObject.Find("enemy(Clone)");
		Assert.Equal((new Vector3(3f, 4f, 0f), 90f, "Enemy"), (enemy.transform.position, enemy.transform.rotation.eulerAngles.z, enemy.tag));
		Assert.True(Find<ParticleSystem>("SpawnParticles").isPlaying);
		Host.Frame(1.8f);
		Assert.Equal(1, Count("enemy(Clone)"));
		Host.Frame(0.2f);
		Assert.Equal(2, Count("enemy(Clone)"));
		StateManager.state = GameState.GAMEOVER;
		// Four more seconds would pass two due times, so the count holding at 2 shows the spawner
		// stops at game over.
		Host.Frame(4f);
		Assert.Equal(2, Count("enemy(Clone)"));
	}

	[Fact]
	public void RocketKillsAnEnemyForItsPointsAndEnds()
	{
		PlayLevel();
		Program.Fire(GameObject.Find("guard"));
		Host.Frame();
		Assert.Equal((100, null, 1, 0), (Find<Score>("Score").score, GameObject.Find("guard"), Count("explosion(Clone)"), Count("rocket(Clone)")));
	}

	[Fact]
	public void BombHurtsEnemiesInItsRadiusAndGoesWithItsRoot()
	{
		PlayLevel();
		var guard = Find<Enemy>("guard");
		guard.HP = 2;
		var far = Object.Instantiate(guard.gameObject, new Vector3(20f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
		Program.Fire(GameObject.Find("bomb"));
		Assert.True(SoundEffectManager.Instance.crashexplosionAudioSource.isPlaying);
		// The guard, one unit away, drops from 2 to 1; the copy at x 20 is outside the radius of 2
		// and keeps its copied HP of 2.
		Assert.Equal((1, 2), (guard.HP, ((GameObject)far).GetComponent<Enemy>().HP));
		guard.Hurt();
		// The first call kills it; the second finds it dead, so its 100 points count once.
		guard.Hurt();
		Host.Frame();
		Assert.Equal((100, null, null, 0), (Find<Score>("Score").score, GameObject.Find("BombCrate"), GameObject.Find("guard"), Count("rocket(Clone)")));
	}

	[Fact]
	public void RocketEndsOnABoxOrAnythingElseButIgnoresThePlayer()
	{
		PlayLevel();
		Program.Fire(GameObject.Find("box"));
		Program.Fire(GameObject.Find("hero"));
		Host.Frame();
		// The hero's rocket is ignored and stays; only the box's rocket explodes and ends.
		Assert.Equal((null, 1, 1), (GameObject.Find("box"), Count("explosion(Clone)"), Count("rocket(Clone)")));
		Host.Frame(2f);
		Assert.Equal(0, Count("rocket(Clone)"));
		// An untagged collider also ends a rocket.
		Program.Fire(new GameObject("wall").AddComponent<Collider2D>().gameObject);
		Host.Frame();
		Assert.Equal((2, 0), (Count("explosion(Clone)"), Count("rocket(Clone)")));
	}

	[Fact]
	public void ScoreShowsEveryFrameAndAChangeMakesTheHeroTaunt()
	{
		PlayLevel();
		var effects = SoundEffectManager.Instance.effectsAudioSource;
		effects.Stop();
		Find<PlayerControl>("hero").tauntDelay = 1f;
		Find<Score>("Score").score = 300;
		Host.Frame();
		Assert.Equal("Score 300", Find<GUIText>("Score").text);
		Host.Frame(0.9f);
		Assert.False(effects.isPlaying);
		Host.Frame(0.2f);
		Assert.True(effects.isPlaying);
		effects.Stop();
		Host.Frame(2f);
		Assert.False(effects.isPlaying);
	}

	[Fact]
	public void TimerEndsTheRoundAndAGoodScoreUnlocksTheNextLevel()
	{
		PlayLevel();
		Assert.Equal("Time 60", Find<GUIText>("Time").text);
		var listener = new GameObject("listener").AddComponent<PauseListener>();
		Find<Score>("Score").score = 3000;
		// 59 one-second frames leave one second on the clock; the 60th ends the round.
		for (var i = 0; i < 59; i++)
			Host.Frame(1f);
		Assert.Equal((GameState.PLAYING, "Time 1"), (StateManager.state, Find<GUIText>("Time").text));
		Host.Frame(1f);
		var panel = GameObject.Find("Panel");
		// The panel moves to the centre of the 1920 by 1080 screen.
		Assert.Equal((new Vector3(960f, 540f, 0f), true), (panel.transform.position, panel.GetComponent<Animator>().GetBool("GameOver")));
		Assert.Equal(("SCORE : 3000", "BEST : 3000"), (Find<Text>("ScoreFinalText").text, Find<Text>("BestFinalText").text));
		Assert.Equal((GameState.GAMEOVER, true, 1), (StateManager.state, listener.paused, PlayerPrefs.GetInt("Level-2", 0)));
		Assert.Contains("no ads", log.ToString());
	}

	[Fact]
	public void ARoundBelowTheBarUnlocksNothingAndKeepsTheBest()
	{
		Load("SplashScreen");
		PlayerPrefs.SetInt("bestScore_Level-1", 5000);
		Load("Level-1");
		Find<Score>("Score").score = 2999;
		// One 61-second frame runs the whole clock out; 2999 stays below the 3000 that unlocked
		// Level-2 above.
		Host.Frame(61f);
		Assert.Equal(("SCORE : 2999", "BEST : 5000", 0), (Find<Text>("ScoreFinalText").text, Find<Text>("BestFinalText").text, PlayerPrefs.GetInt("Level-2", 0)));
	}
}
