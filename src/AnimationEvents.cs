/*
 * Plays the effects sound when the object starts, and GoToScene loads the main menu scene.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SoundEffectManager.Instance.PlayEffectsSound();
	}
	
	public void GoToScene () {
		Application.LoadLevel("MenuMainScene");
	}
}
