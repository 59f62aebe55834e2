/*
 * A persistent singleton counts app launches in PlayerPrefs and handles the Escape key by scene.
 * The key is ignored on the splash and loading scenes and quits the app from the main menu. From
 * any scene whose name contains "Level-", it goes back to the menu through the Loading scene.
 */
using UnityEngine;

public class GameConstantsManager : MonoBehaviour {

	#region SINGLETON PATTERN
	public static GameConstantsManager Instance;
	#endregion

	#region PUBLIC VARIABLES
	
	public static int scoreToUnlockNextLevel = 3000;
	public static string nextScene;
	
	#endregion
	
	#region HIDDEN VARIABLES
	
	//App logic
	int appTotalRunCount;

	#endregion

	#region INITIALIZATION
	
	void Awake()
	{
		//Singleton Pattern
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		
		Instance = this;
		DontDestroyOnLoad(gameObject); //dontdestroy
	}
	
	
	// Use this for initialization
	void Start () {
		UpdateAppTotalRunCount();
	}
	#endregion
	
	#region UPDATE
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (Application.loadedLevelName == "SplashScreen")
			{
				return;
			}
			else if(Application.loadedLevelName == "Loading")
			{
				return;
			}
			else if (Application.loadedLevelName == "MenuMainScene")
			{
				Application.Quit();
			}
			else if (Application.loadedLevelName.Contains("Level-"))
			{
				// nextScene is static, so the value set here survives the scene load.
				nextScene = "MenuMainScene";
				Application.LoadLevel("Loading");
			}
		}
	}
	#endregion
	
	#region PRIVATE METHODS
	public void UpdateAppTotalRunCount()
	{
		appTotalRunCount = PlayerPrefs.GetInt("appTotalRunCount", 0);
		// The count goes up once in each Start of the instance that survives, e.g. a stored 4
		// becomes 5.
		appTotalRunCount++;
		PlayerPrefs.SetInt("appTotalRunCount",appTotalRunCount);
	}
	#endregion
	
	#region PUBLIC METHODS
	public int DisplayAppTotalRunCount()
	{
		// The default here is 1, while UpdateAppTotalRunCount uses 0, so a count that was never
		// saved reads as 1.
		appTotalRunCount = PlayerPrefs.GetInt("appTotalRunCount", 1);
		Debug.Log("appTotalRunCount "+appTotalRunCount);
		return appTotalRunCount;
	}
	#endregion

}
