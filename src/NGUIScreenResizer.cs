using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class NGUIScreenResizer : MonoBehaviour 
{
	Resolution[] resolutions;

	void Start () 
	{
		StartCoroutine("Do");
	}

	IEnumerator Do()
	{
		// Waits until the end of the first frame before reading resolutions and cameras.
		yield return new WaitForEndOfFrame();
		resolutions = Screen.resolutions;
		float targetaspect = 1.6f;
		// Aspect comes from the window, whose size the camera rects are fractions of. Example: 1920x1080 gives 1.778,
		// and 1.778 / 1.6 = 1.111, so the pillarbox width is 0.9 with x 0.05.
		float windowaspect = (float)Screen.width / Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera[] camArray =  FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach(Camera camera in camArray)
		{
		// Cameras on layer 10 keep their rect.
		if(camera.gameObject.layer != 10)
		{
			// if the scaled height is less than current height, add letterbox
			if (scaleheight < 1.0f)
			{
				Rect rect = camera.rect;
				rect.width = 1.0f;
				rect.height = scaleheight;
				rect.x = 0;
				rect.y = (1.0f - scaleheight) / 2.0f;
				camera.rect = rect;
			}
			else // add pillarbox
			{
				float scalewidth = 1.0f / scaleheight;
				Rect rect = camera.rect;
				rect.width = scalewidth;
				rect.height = 1.0f;
				rect.x = (1.0f - scalewidth) / 2.0f;
				rect.y = 0;
				camera.rect = rect;
			}
		}
		}
	}
}
