using UnityEngine;
public class UIAdjustController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A 40x40 box 10 px from the left, with its top edge at mid-height: for a 600 px screen, y
		// is 260.
		transform.guiTexture.pixelInset = new Rect (10, Screen.height/ 2 - 40f, 40, 40);
	}
}
