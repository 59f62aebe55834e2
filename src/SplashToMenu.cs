/*
 * Shows a splash image that fades in from transparent while a sound plays. After three seconds it
 * sets nextScene to the main menu and loads the Loading scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SplashToMenu : MonoBehaviour
{
	public GameObject img;
	
	void Start()
	{
		
		// Alpha starts at zero so the fade begins fully transparent.
		img.transform.renderer.material.color = new Color(img.transform.renderer.material.color.r,
		                                                  img.transform.renderer.material.color.g,
		                                                  img.transform.renderer.material.color.b,0);
		
		StartCoroutine(MenuDelay());
		StartCoroutine(FadeIn(100));
		
	}
	
	IEnumerator MenuDelay()
	{
		SoundEffectManager.Instance.PlayEffectsSound();
		yield return new WaitForSeconds(3);
		GameConstantsManager.nextScene = "MenuMainScene";
		Application.LoadLevel("Loading");
	}
	
	
	IEnumerator FadeIn(float time)
	{
		SoundEffectManager.Instance.PlayEffectsSound();
		float alfa=0;
		
		while(time >=0)
		{
			
			// With time starting at 100, each frame adds about 0.01, so alpha reaches 1 after
			// roughly 100 frames. Time drops only by deltaTime per frame, so the step barely
			// changes over that span.
			alfa+=(1/time);
			
			time-=Time.deltaTime;
			img.transform.renderer.material.color = new Color(img.transform.renderer.material.color.r, 
			                                                  img.transform.renderer.material.color.g, 
			                                                  img.transform.renderer.material.color.b, alfa);
			
			yield return null;
		}
		
	}
	
}
