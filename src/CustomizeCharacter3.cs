/*
 * Sets the UI image to the colorSprites entry indexed by the saved "character" preference, read
 * fresh on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizeCharacter3 : Photon.PunBehaviour {

	public Sprite[] colorSprites;
	
	public Image thisRenderer;
	
	// Use this for initialization
	void Start () {
		
		ChangeCharacter();
	}
	
	public void ChangeCharacter()
	{
		thisRenderer.sprite = colorSprites[PlayerPrefs.GetInt("character")];
	}
}
