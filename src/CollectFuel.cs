using UnityEngine;

public class CollectFuel : MonoBehaviour {

	public Transform thisTrans;
	
	// called when it enters a trigger
	private void OnTriggerEnter2D(Collider2D c)
	{
			
		// controlable can pick up
		if(c.tag == "PlayerControl")
		{
		}
	}
}
