/*
 * Taunt, run as a coroutine, waits tauntDelay seconds and then plays the effects sound.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
	public float tauntDelay = 1f;

	public IEnumerator Taunt()
	{
		yield return new WaitForSeconds(tauntDelay);
		SoundEffectManager.Instance.PlayEffectsSound();
	}
}
