using UnityEngine;

public class DeactiveParticles : MonoBehaviour {

	public GameObject particleObject;
	
	// Use this for initialization
	void Awake () {
	
		// activate the object if the player has particles turned on
		if(PlayerPrefs.GetInt("particles") == 1)
		{
			particleObject.SetActive(true);
		}
	}
}
