/*
 * Sits on the character select screen's controls highlight. Changed turns off the highlight of
 * every control choice, so that only the one chosen next shows.
 */
using UnityEngine;

public class HighlightControls : MonoBehaviour {

	public GameObject[] highlights;

	public void Changed()
	{
		foreach (GameObject highlight in highlights)
		{
			highlight.SetActive(false);
		}
	}
}
