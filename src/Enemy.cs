using UnityEngine;

public class Enemy : MonoBehaviour
{
	public int HP = 1;
	public int score = 100;

	private bool dead;

	public void Hurt()
	{
		HP--;

		// A second hit in the frame of its death must not count its points twice.
		if (HP <= 0 && !dead)
		{
			dead = true;
			GameObject.Find("Score").GetComponent<Score>().score += score;
			Destroy(gameObject);
		}
	}
}
