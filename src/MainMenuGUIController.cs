/*
 * Handles main menu button clicks. The same component sits on each button, and OnClick picks an
 * action from that button's GameObject name: start the game scene, quit, toggle the language
 * panel, mute or restore audio through SoundEffectManager, or set the Localization language.
 */
using UnityEngine;

public class MainMenuGUIController : MonoBehaviour 
{
	public GameObject panellang;
	public bool isSoundOn = true;

	public void  Start(){
		NGUITools.SetActive(GameObject.Find("panel-lang"),true);
	}
	
	void OnClick()
	{
		
		// Matching is by exact GameObject name, so renaming a button in the scene makes its click
		// do nothing.
		if(this.gameObject.name == "but-play")
		{ 
			menuPlayButtonClicked(); 
		}

		if(this.gameObject.name == "but-exit")
		{ 
			menuExitButtonClicked(); 
		}
		else if(this.gameObject.name == "but-settings")
		{ 
			menuSettingsButtonClicked(); 
		}
		else if(this.gameObject.name == "but-sound")
		{
			menuSoundButtonClicked();
		}
		else if(this.gameObject.name == "but-lang-tr")
		{
			Localization.language="Turkish";

		}
		else if(this.gameObject.name == "but-lang-eng")
		{
			Localization.language="English";

		}
		else if(this.gameObject.name == "but-lang-esp")
		{
			Localization.language="Spanish";
 
		}
		else if(this.gameObject.name == "but-lang-de")
		{
			Localization.language="German";
		}
		else if(this.gameObject.name == "but-lang-it")
		{
			Localization.language="Italian";
		}
		else if(this.gameObject.name == "but-lang-fr")
		{
			Localization.language="French";
		}
		else if(this.gameObject.name == "but-lang-br")
		{
			Localization.language="Brasilian";
		}

	}

	// Handler of Main Menu Scripts

	void menuPlayButtonClicked()
	{
		
		Application.LoadLevel("GameScene");
		
	}


	void menuExitButtonClicked()
	{
		
		Application.Quit();
		
	}
	void menuSettingsButtonClicked()
	{
		
		panellang.SetActive(!panellang.activeInHierarchy);
		
	}

	void menuSoundButtonClicked()
	{
		
		UISprite soundSprite = this.gameObject.GetComponent<UISprite>();
		
		// isSoundOn is kept per component, so only the sound button's own copy tracks the mute
		// state. Turning sound back on restores 0.3 for music and 1 for effects, the same values
		// SoundEffectManager starts with.
		if(isSoundOn)
		{

			soundSprite.spriteName = "but-slice10_10-off";
			
			SoundEffectManager.Instance.setMusicVolume(0);

			SoundEffectManager.Instance.setEffectsVolume(0);			

			isSoundOn=!isSoundOn;
		}
		else if(!isSoundOn)
		{

			soundSprite.spriteName = "but-slice10_10";
			
			SoundEffectManager.Instance.setMusicVolume(0.3f);

			SoundEffectManager.Instance.setEffectsVolume(1f);

			isSoundOn=!isSoundOn;
		}
	}
}
