/*
 * On start, picks the music for the loaded scene. Level scenes stop the menu music and start the
 * game music, and the main menu does the reverse. The isPlaying checks keep a track that is
 * already playing from restarting.
 */
using UnityEngine;

public class SomeSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Music managing!
		if (Application.loadedLevelName.Contains("Level-"))
		{
			SoundEffectManager.Instance.StopMenuMusicSound();
			if (!SoundEffectManager.Instance.musicAudioSource.isPlaying)
			{
				SoundEffectManager.Instance.PlayMusicSound();
			}
		}
		else if(Application.loadedLevelName == "MenuMainScene")
		{
			SoundEffectManager.Instance.StopMusicSound();
			if (!SoundEffectManager.Instance.menuMusicAudioSource.isPlaying)
			{
				SoundEffectManager.Instance.PlayMenuMusicSound();
			}
		}
	}
}
