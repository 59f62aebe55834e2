/*
 * Persistent singleton that owns the game's audio sources and clip pools. Each Play method picks a
 * random clip from its pool, applies the stored volume and plays it on its own source. Music and
 * effects volumes are kept in two fields, and the setters push them to the sources; the main
 * menu's mute button uses these setters.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
	public static SoundEffectManager Instance;
	
	public AudioSource effectsAudioSource;

	public AudioSource musicAudioSource;

	public AudioSource menuMusicAudioSource;

	public AudioSource buttonsAudioSource;

	public AudioSource engineAudioSource;

	public AudioSource tyrebreakAudioSource;

	public AudioSource crashexplosionAudioSource;


	public AudioClip[] effectsClips;

	public AudioClip[] musicClips;

	public AudioClip[] menuMusicClips;

	public AudioClip[] buttonsClips;

	public AudioClip[] engineClips;

	public AudioClip[] tyrebreakClips;

	public AudioClip[] crashexplosionClips;

	/// <summary>
	/// These defaults match what the menu's sound toggle restores when sound is turned back on.
	/// </summary>
	private float musicVolume=0.3f;
	private float effectsVolume=1.0f;

	public void setMusicVolume(float newVolume)
	{
		musicVolume = newVolume;

		Instance.musicAudioSource.volume = musicVolume;
		Instance.menuMusicAudioSource.volume = musicVolume;
	}


	/// <summary>
	/// The buttons source is not set here; PlayButtonsSound applies effectsVolume each time it
	/// plays instead.
	/// </summary>
	public void setEffectsVolume(float newVolume)
	{
		effectsVolume = newVolume;
		
		Instance.effectsAudioSource.volume = effectsVolume;
		Instance.engineAudioSource.volume = effectsVolume;
		Instance.tyrebreakAudioSource.volume = effectsVolume;
		Instance.crashexplosionAudioSource.volume = effectsVolume;
	}
	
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

	/// <summary>
	/// Applies the default volumes before any Play call; the other sources get their volume when a
	/// setter runs or when they play.
	/// </summary>
	void Start()
	{
		musicAudioSource.volume = musicVolume;
		effectsAudioSource.volume = effectsVolume;
	}

	public void PlayEffectsSound()
	{
			effectsAudioSource.volume = effectsVolume;
			// Random.Range with int arguments excludes the upper bound, so the index runs from 0
			// to Length minus 1.
			effectsAudioSource.clip = effectsClips[Random.Range(0, effectsClips.Length)];
			effectsAudioSource.Play();

	}

	public void PlayCrashExplosionSound()
	{
		crashexplosionAudioSource.volume = effectsVolume;
		crashexplosionAudioSource.clip = crashexplosionClips[Random.Range(0, crashexplosionClips.Length)];
		crashexplosionAudioSource.Play();
		
	}

	public void PlayTyreBreakSound()
	{
		tyrebreakAudioSource.volume = effectsVolume;
		tyrebreakAudioSource.clip = tyrebreakClips[Random.Range(0, tyrebreakClips.Length)];
		tyrebreakAudioSource.Play();
		
	}

	public void PlayEngineSound()
	{

		engineAudioSource.volume = effectsVolume;

		// Callers can invoke this repeatedly. Volume is refreshed on every call, but a clip is
		// chosen and started only when the engine is silent, so the looping sound is not
		// restarted.
		if(!engineAudioSource.isPlaying)
		{
			// only set the engineclip and play the audio, if this only plays initially..
			engineAudioSource.clip = engineClips[Random.Range(0, engineClips.Length)];
			engineAudioSource.Play();
			engineAudioSource.loop=true;
		}
		
	}

	public void SetEnginePitch(float pitchValue)
	{
		engineAudioSource.pitch = pitchValue;
	}
	
	public void PlayMusicSound()
	{
		musicAudioSource.loop = true;
		menuMusicAudioSource.volume = musicVolume;
		musicAudioSource.clip = musicClips[Random.Range(0, musicClips.Length)];
		musicAudioSource.Play();
	}

	public void PlayMenuMusicSound()
	{
		menuMusicAudioSource.loop = true;
		menuMusicAudioSource.volume = musicVolume;
		menuMusicAudioSource.clip = menuMusicClips[Random.Range(0, menuMusicClips.Length)];
		menuMusicAudioSource.Play();
	}

	public void PlayButtonsSound()
	{
		buttonsAudioSource.volume = effectsVolume;
		buttonsAudioSource.clip = buttonsClips[Random.Range(0, buttonsClips.Length)];
		buttonsAudioSource.Play();
	}


	
	public void StopMenuMusicSound()
	{
		menuMusicAudioSource.Stop();
	}
	
	public void StopMusicSound()
	{
		musicAudioSource.Stop();
	}


	public void StopEngineSound()
	{
		engineAudioSource.Stop();
	}
}
