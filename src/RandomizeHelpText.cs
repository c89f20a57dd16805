/*
 * Holds the flag MainMenuScript sets on the play paths and clears on the credits and
 * character-select paths.
 */
using UnityEngine;

public class RandomizeHelpText : MonoBehaviour {

	public static bool firstLoadBool = false;
}
