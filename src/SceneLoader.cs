/*
 * Restores normal time scale, shows the target scene name, then loads
 * GameConstantsManager.nextScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {
	
	public Text txtLevelName;
	
	void Start()
	{
		Time.timeScale = 1f;
		
		txtLevelName.text = GameConstantsManager.nextScene;
		
		Application.LoadLevel(GameConstantsManager.nextScene);
	}
}
