/*
 * On start, loads the saved "character" preference into CharacterSelectScript.skinNumber and shows
 * the matching colorSprites entry on the UI image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizeCharacter : MonoBehaviour {

	public Sprite[] colorSprites;
	
	public Image thisRenderer;
	
	// Use this for initialization
	void Start () {
		
		CharacterSelectScript.skinNumber = PlayerPrefs.GetInt("character");
		
		ChangeCharacter();
	}
	
	public void ChangeCharacter()
	{
		thisRenderer.sprite = colorSprites[CharacterSelectScript.skinNumber];
	}
}
