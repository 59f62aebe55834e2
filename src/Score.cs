/*
 * Shows the current score each frame and makes the "hero" taunt once for every frame in which the
 * score changed.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	// Public Properties
	public int score = 0;
	
	// Private Properties
	private PlayerControl playerControl;
	private int previousScore = 0;
	
	// Private Methods
	private void Awake ()
	{
		playerControl = GameObject.Find ("hero").GetComponent <PlayerControl> ();
	}
	private void Update ()
	{
		guiText.text = "Score " + score;
		
		
		// The null check skips the taunt once the hero's component is gone.
		if (previousScore != score && playerControl != null) {
			playerControl.StartCoroutine (playerControl.Taunt ());		
		}
		
		
		previousScore = score;
	}

}
