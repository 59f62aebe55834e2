/*
 * Marks the game state as playing whenever the loaded scene's name contains "Level-".
 */
using UnityEngine;

public class LevelSelectScript : MonoBehaviour   
{
	void Start()
	{
		if(Application.loadedLevelName.Contains("Level-"))
		{
			StateManager.state = GameState.PLAYING;
		}
	}
}
