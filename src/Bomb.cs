/*
 * Explode plays the crash sound, then hurts every active Enemy within bombRadius of the bomb.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	public float bombRadius = 10f;

	public void Explode()
	{
		SoundEffectManager.Instance.PlayCrashExplosionSound();

		foreach (Enemy enemy in FindObjectsOfType(typeof(Enemy)))
		{
			if (Vector3.Distance(transform.position, enemy.transform.position) <= bombRadius)
			{
				enemy.Hurt();
			}
		}
	}
}
