/*
 * Spawns a random enemy prefab on a fixed repeating timer until the game is over.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	
	// Public Properties
	public GameObject[] enemies;
	public float spawnTime = 5f;
	public float spawnDelay = 3f;
	
	
	void  Start ()
	{
		// With the defaults, spawns run at 3, 8 and 13 seconds, and so on.
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
	}
	
	// private methods
	void  Spawn ()
	{
		if (StateManager.state != GameState.GAMEOVER) { 
			// The integer Range excludes its upper bound, so any index of the array can be chosen.
			int i = Random.Range (0, enemies.Length);
			Instantiate (enemies[i], transform.position, transform.rotation);
			
			foreach (ParticleSystem ps in GetComponentsInChildren <ParticleSystem> ()) {
				ps.Play ();
			}
		}
	}
}
