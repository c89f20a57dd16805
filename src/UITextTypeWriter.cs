/*
 * Reveals a UI Text one character every 0.1 seconds. Awake saves the text set in the scene, blanks
 * it and starts the coroutine, so a 20-character string takes about 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour 
{
    private Text txt;
	private string story;

	void Awake()
	{
        txt = GetComponent<Text>();
		story = txt.text;
        txt.text = string.Empty;
		StartCoroutine("PlayText");
	}
		
	IEnumerator PlayText()
	{
            foreach (char c in story)
	        {
	            txt.text += c;
	            yield return new WaitForSeconds(0.1f);
	        }
	}

    /// <summary>
    /// Replays the string saved in Awake, appending its characters to whatever the Text now shows.
    /// </summary>
    public void ChangeNames()
    {
        StartCoroutine("PlayText");
    }
}
