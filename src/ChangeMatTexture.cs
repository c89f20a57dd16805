/*
 * Holds a material, candidate textures and a static index shared by all instances.
 */
using UnityEngine;

public class ChangeMatTexture : MonoBehaviour{ 

	public Material mat;
	public Texture[] textures;
	public static int textureNum = 0;

	void Start(){
		
	}
}
