/*
 * Tints the sprite renderer with an entry from colors, chosen at start by the saved "character"
 * preference or later by an explicit index.
 */
using UnityEngine;

public class CustomizePowerUpColor : MonoBehaviour {

	public static int playerInt;
	
	public Color[] colors;
	public SpriteRenderer thisRenderer;
	
	// Use this for initialization
	void Start () {
		
		ChangeCharacter();
	
	}
	
	public void ChangeCharacter()
	{
		thisRenderer.color = colors[PlayerPrefs.GetInt("character")];
	}
	
	public void ChangeCharacterColor(int colorNum)
	{
		thisRenderer.color = colors[colorNum];
	}
}
