/*
 * On Start, lets the screen auto-rotate among both landscape directions and upright portrait,
 * excluding upside-down portrait.
 */
using UnityEngine;

public class InGameOrientation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = true;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}
}
