/*
 * Start copies the static playerInt into CharacterSelectScript.skinNumber and shows colorSprites
 * at that index; ChangeCharacter swaps to any other index.
 */
using UnityEngine;

public class CustomizeCharacter2 : Photon.PunBehaviour {

	public Sprite[] colorSprites;
	public SpriteRenderer thisRenderer;
	
	public static int playerInt;
	
	// Use this for initialization
	void Start () {
		
		CharacterSelectScript.skinNumber = playerInt;
		
		ChangeCharacter(playerInt);
	}
	
	public void ChangeCharacter(int skinNum)
	{
		// change character color main
		thisRenderer.sprite = colorSprites[skinNum];
	}
}
