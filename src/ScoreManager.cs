/*
 * Persistent singleton that holds the running score in memory and each level's best score in
 * PlayerPrefs, keyed by the loaded scene name.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour 
{
	public static ScoreManager Instance;
	private int currentScore;
	private int bestScore;
	
	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			Instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	void Start()
	{
		currentScore = 0;  
	}
		
	//==========Current Score Management

	public int getCurrentScore()
	{
		return currentScore;
	}

	public void addCurrentScore(int newScoreValueToAdd)
	{
		currentScore = currentScore + newScoreValueToAdd;

	}

	public void resetCurrentScore()
	{
		currentScore = 0;
	}

	//==========Best Score Management

	public int GetBestScore()
	{
		// The key depends on the scene loaded now, for example "bestScore_Level-3", so calls
		// always target that level; a level with nothing saved reads 0.
		bestScore = PlayerPrefs.GetInt("bestScore_"+Application.loadedLevelName,0);
		return bestScore;
	}
	
	public void SaveBestScore(int currentScore)
	{
		bestScore = GetBestScore();
		// Only a strictly higher score is written, so a tie keeps the old record.
		if(currentScore>bestScore)
		{
			PlayerPrefs.SetInt("bestScore_"+Application.loadedLevelName,currentScore);
		}
	}

	public void ResetPlayerScoreForTestingPurposes()
	{
		PlayerPrefs.SetInt("bestScore_"+Application.loadedLevelName,0);
	}


	


}
