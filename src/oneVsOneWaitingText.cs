/*
 * Cycles a Text through zero to three trailing dots, half a second per step, for as long as
 * findingOpp is false. The flag is read only between full cycles, so after it turns true up to two
 * seconds of dots may still play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class oneVsOneWaitingText : MonoBehaviour 
{
    public Text txt;
	/// <summary>
	/// Static, so one value is shared by every instance. Start sets it false, so the loop keeps
	/// running until something sets it.
	/// </summary>
	public static bool findingOpp = false;

	void Start () {
		findingOpp = false;
		StartCoroutine(thisEnum());
	}

	IEnumerator thisEnum()
	{
		while(findingOpp == false)
		{
			txt.text = "Finding an opponent";
			yield return new WaitForSeconds(0.5f);
			txt.text = "Finding an opponent.";
			yield return new WaitForSeconds(0.5f);
			txt.text = "Finding an opponent..";
			yield return new WaitForSeconds(0.5f);
			txt.text = "Finding an opponent...";
			yield return new WaitForSeconds(0.5f);
		}
	}
}
