/*
 * Rockets remove themselves after two seconds or on their first trigger hit with anything other
 * than the player. What happens on a hit depends on the tag of the object struck.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

	// Public
	public GameObject explosion;
	private void Start ()
	{
		// Scheduled at spawn, so a rocket that hits nothing is still removed after two seconds.
		Destroy (gameObject, 2f);
	}
	// Private Method

	/// <summary>
	/// Spawns the explosion at the rocket, turned at random.
	/// </summary>
	private void OnExplode()
	{
		Quaternion randomRotation = Quaternion.Euler (0f, 0f, Random.Range (0f, 360f));
		Instantiate (explosion, transform.position, randomRotation);
	}
	private void OnTriggerEnter2D(Collider2D col)
	{
		// Tags are checked in order. Enemies are hurt and boxes destroyed, with an explosion.
		if (col.tag == "Enemy") {
			col.gameObject.GetComponent <Enemy> ().Hurt();
			OnExplode();
			Destroy(gameObject);
		}
		else if(col.tag == "BombPickup")
		{
			col.gameObject.GetComponent <Bomb>().Explode();
			// Destroys the pickup's root object, so the whole hierarchy goes rather than only the
			// collider's object. No explosion is spawned in this branch.
			Destroy (col.transform.root.gameObject);
			Destroy(gameObject);
		}
		
		else if (col.gameObject.tag == "Box") {
			OnExplode();
			Destroy(col.gameObject);
			Destroy(gameObject);
		} else if(col.gameObject.tag != "Player") {
			OnExplode();
			Destroy(gameObject);
		}
	}
}
