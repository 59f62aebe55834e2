/*
 * Scene navigation for end-of-level buttons: go to the main menu, reload the current scene, or
 * move to the next numbered level if it exists and is unlocked.
 */
using UnityEngine;

public class UIManagerScripts : MonoBehaviour 
{
	
	void Start()
	{
		
	}

	public void GotoMainMenuScene()
	{
		Application.LoadLevel("MenuMainScene");
		
	}
	
	public void RestartSameScene()
	{
		Application.LoadLevel(Application.loadedLevel);
		
	}

	public void GotoNextScene()
	{
		// For "Level-3" the split gives "3", so the next level is "Level-4"; a locked or missing
		// next level returns to the main menu.
		string[] levelNoString = Application.loadedLevelName.Split('-');

		int levelNoInt = int.Parse(levelNoString[1]);



		if(Application.CanStreamedLevelBeLoaded("Level-"+(levelNoInt+1).ToString()))
		{

			int  isLevelUnLocked = PlayerPrefs.GetInt("Level-"+(levelNoInt+1).ToString(),0);

			if(isLevelUnLocked == 1)
			{ 
				SoundEffectManager.Instance.PlayButtonsSound(); 

				GameConstantsManager.nextScene = "Level-"+(levelNoInt+1).ToString();
				Application.LoadLevel("Loading");
				
			}
			else
			{ 

				Application.LoadLevel("MenuMainScene");

			}
		}
		else
		{
			Application.LoadLevel("MenuMainScene");
		}
	}
}
