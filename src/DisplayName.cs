/*
 * On start, shows the player name saved under "Player Name" in the linked text.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Displays the name from the input field.
/// </summary>
public class DisplayName : MonoBehaviour {

	public Text txt;

	private string value;

	// Use this for initialization
	void Start () {
		value = PlayerPrefs.GetString("Player Name");
		txt.text = value;
	}

}
