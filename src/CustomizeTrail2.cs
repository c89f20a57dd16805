/*
 * On start, loads the saved "character" preference into CharacterSelectScript.skinNumber, then
 * uses it as one shared index into thisSprite and thisTexture.
 */
using UnityEngine;

public class CustomizeTrail2 : MonoBehaviour {

	public SpriteRenderer spriteRend;
	public Material mat;
	
	public Sprite[] thisSprite;
	public Texture[] thisTexture;
	
	public static int textureNum;
	
	// Use this for initialization
	void Start () {
		
		CharacterSelectScript.skinNumber = PlayerPrefs.GetInt("character");
		
		DisplayNumber();
	}
	
	// change particle color
	public void DisplayNumber()
	{
		textureNum = CharacterSelectScript.skinNumber;
		
		spriteRend.sprite = thisSprite[textureNum];
		// Setting mainTexture changes the referenced material itself, so every renderer using mat
		// shows the new texture.
		mat.mainTexture = thisTexture[textureNum];
	}
}
