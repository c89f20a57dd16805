/*
 * Respawns defeated bots. Each bot has a public static dead flag that any code can set, and the
 * coroutine checks the flags once a second. For each flag that is set, it instantiates that bot's
 * trail prefab and then its bot prefab from Resources, and then clears the flag. Because the flags
 * are static, every instance of this component shares them.
 */
using UnityEngine;
using System.Collections;

  
public class BotManager : MonoBehaviour {

	/// <summary>
	/// A value of true means bot 2 will be respawned on the next one-second tick.
	/// </summary>
	public static bool bot2Dead = false;
	public static bool bot3Dead = false;
	public static bool bot4Dead = false;
	public static bool bot5Dead = false;
	public static bool bot6Dead = false;
	public static bool bot7Dead = false;
	public static bool bot8Dead = false;
	public static bool bot9Dead = false;
	public static bool bot10Dead = false;
	public static bool bot11Dead = false;

	void Start () {
		StartCoroutine(spawnWanderingBots());
	}
	
	int getBotCount(){
		// Counts every active object tagged PlayerControl, which can include more than bots. It
		// returns zero when the returned array is empty.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("PlayerControl");
		int numBots = gos.Length;

		return(numBots);
	}

	IEnumerator spawnWanderingBots() {
		while(true){
			// The wait comes first, so a flag set now is handled within about one second, and all
			// bots that died in the same second respawn together.
			yield return new WaitForSeconds(1);
			if(bot2Dead){
				// The trail is instantiated before the bot. The flag is cleared only after both,
				// so each death yields one respawn.
				Instantiate(Resources.Load("OfflineBotTrail2") as GameObject);
				Instantiate(Resources.Load("bot2") as GameObject);
				bot2Dead = false;
			}
			if(bot3Dead){
				Instantiate(Resources.Load("OfflineBotTrail3") as GameObject);
				Instantiate(Resources.Load("bot3") as GameObject);
				bot3Dead = false;
			}
			if(bot4Dead){
				Instantiate(Resources.Load("OfflineBotTrail4") as GameObject);
				Instantiate(Resources.Load("bot4") as GameObject);
				bot4Dead = false;
			}
			if(bot5Dead){
				Instantiate(Resources.Load("OfflineBotTrail5") as GameObject);
				Instantiate(Resources.Load("bot5") as GameObject);
				bot5Dead = false;
			}
			if(bot6Dead){
				Instantiate(Resources.Load("OfflineBotTrail6") as GameObject);
				Instantiate(Resources.Load("bot6") as GameObject);
				bot6Dead = false;
			}
			if(bot7Dead){
				Instantiate(Resources.Load("OfflineBotTrail7") as GameObject);
				Instantiate(Resources.Load("bot7") as GameObject);
				bot7Dead = false;
			}
			if(bot8Dead){
				Instantiate(Resources.Load("OfflineBotTrail8") as GameObject);
				Instantiate(Resources.Load("bot8") as GameObject);
				bot8Dead = false;
			}
			if(bot9Dead){
				Instantiate(Resources.Load("OfflineBotTrail9") as GameObject);
				Instantiate(Resources.Load("bot9") as GameObject);
				bot9Dead = false;
			}
			if(bot10Dead){
				Instantiate(Resources.Load("OfflineBotTrail10") as GameObject);
				Instantiate(Resources.Load("bot10") as GameObject);
				bot10Dead = false;
			}
			if(bot11Dead){
				Instantiate(Resources.Load("OfflineBotTrail11") as GameObject);
				Instantiate(Resources.Load("bot11") as GameObject);
				bot11Dead = false;
			}
			// The loop never exits, so the coroutine keeps polling until it is stopped.
			yield return null;
		}
	}

}
