/*
 * Runs a sixty-second countdown and ends the round when it reaches zero. At that point it shows
 * the final and best scores, pauses every object and shows ads. It then unlocks the next level if
 * enough points were scored.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCountDown : MonoBehaviour {

	private float timeDown;
	private PlayerControl playerControl;
	private int nextTime ;
	private Score score;
	private Animator animPanel;
	private Text ScoreFinalText ; 
	private Text BestFinalText ;
	private bool callPanel;
	

	// Use this for initialization
	void  Start () {

		timeDown = 60f;
	}
	
	/// <summary>
	/// Awake runs before Start, so these lookups are ready before the first Update.
	/// </summary>
	void Awake()
	{
		animPanel = GameObject.Find ("Panel").GetComponent<Animator> ();
		score =  GameObject.Find ("Score").GetComponent <Score>();
		ScoreFinalText = GameObject.Find ("ScoreFinalText").GetComponent<Text>();
		BestFinalText = GameObject.Find ("BestFinalText").GetComponent<Text>();
	}
	void Update () {

		if (StateManager.state != GameState.GAMEOVER)
		{

		// Flooring shows "Time 0" while 0.4 seconds still remain.
		guiText.text = "Time " + Mathf.FloorToInt(timeDown);

		timeDown = timeDown - Time.deltaTime;



		// callPanel keeps this block from running twice. Once the state is GAMEOVER, Update does
		// nothing anyway.
		if (Mathf.CeilToInt(timeDown) <= 0 && callPanel == false)
		{
			// Moves the panel to the screen centre before its animation plays.
			GameObject.Find ("Panel").transform.position = new Vector3(Screen.width/2f,Screen.height/2f,0);
			animPanel.SetBool("GameOver", true);
			callPanel = true;
			ScoreFinalText.text = "SCORE : " + score.score.ToString();
			ScoreManager.Instance.SaveBestScore(score.score);
			BestFinalText.text = "BEST : " + ScoreManager.Instance.GetBestScore();
			StateManager.state = GameState.GAMEOVER;
				
			// Every object receives OnPauseGame, including this one, whose handler sets GAMEOVER
			// again.
			Object[] objects = Object.FindObjectsOfType( typeof(GameObject) );
			foreach( GameObject gameObj in objects )
			{
					gameObj.SendMessage( "OnPauseGame", SendMessageOptions.DontRequireReceiver );
			}
			
			AdvertiseManager.Instance.ShowAds();


			if(score.score >= GameConstantsManager.scoreToUnlockNextLevel && Application.loadedLevelName.Contains("Level-"))
			{
				// Skips the six characters of "Level-". For example, "Level-3" gives 3, which
				// unlocks "Level-4".
				int currentLevel = int.Parse(Application.loadedLevelName.Substring(6));

				LockManagerScript.Instance.UnlockTheLevel("Level-"+(currentLevel+1));

			}

		}
		}
	}

	void OnPauseGame()
	{
		StateManager.state = GameState.GAMEOVER;
	}
	void OnResumeGame()
	{
		StateManager.state = GameState.PLAYING;
	}


}
