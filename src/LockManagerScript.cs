/*
 * Keeps one persistent instance that stores level unlock flags in PlayerPrefs as 1 under keys like
 * "Level-2", and unlocks the first level on every start.
 */
using UnityEngine;

public class LockManagerScript : MonoBehaviour
{
	public static LockManagerScript Instance;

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

	void Start () 
	{
		// Unlock 1 level in the beginning (significant to testing in editor mode)

		PlayerPrefs.SetInt("Level-1",1);

		if(GameConstantsManager.Instance.DisplayAppTotalRunCount() == 1)
		{ 
		}
	}

	// For testing Purpose..


	private void LockAllLevels()
	{
		for (int i = 2; i <= 18; i++) 
		{
			if(PlayerPrefs.GetInt("Level-"+i,0) == 1)
			{
				PlayerPrefs.SetInt("Level-"+i,0);
			}
		}
		
		PlayerPrefs.SetInt("Level-1",1);
	}


	/// <summary>
	/// Any key name is accepted as given; GotoNextScene in UIManagerScripts reads these flags to
	/// decide whether the next level may load.
	/// </summary>
	public void UnlockTheLevel(string levelName)
	{
		PlayerPrefs.SetInt(levelName,1);
	}
	
}
