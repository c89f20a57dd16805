/*
 * Drives a bot that wanders on four headings. Awake wires its trail to bot2Trail, places it at
 * (-50, 0) heading up, and starts two coroutines that share the direction field. chooseDirection
 * rolls a new heading every half second, and MovePlayer turns the car to match and moves it every
 * frame. A trigger with a listed tag runs Wait2sec, which freezes the bot, clears its trail and
 * respawns it at the start point.
 */
using UnityEngine;

using System.Collections;

public class PlayerAIWanderer : Photon.PunBehaviour

{
	// Floats and others used for GameObjects and speed of racecar
	public float playerSpeed = 0.17f;
	public bool isDead = false;
	public GameObject playerSprite;
	public GameObject bot2;
	public GameObject bot2Trail;
	/// <summary>
	/// The current heading, always one of aiUP, aiDOWN, aiLEFT or aiRIGHT. MovePlayer reads it
	/// every frame; chooseDirection and Wait2sec write it.
	/// </summary>
	private Vector2 direction;
	public RacecarTrail myTrail;
	public CustomizeTrail customTrail;
	public Rigidbody2D myRigidBody;
	public ParticleSystem particle;
	public Animation playerAnim;
	public Transform myTransform;
	/// <summary>
	/// Each counter holds how many times in a row the same roll was accepted. chooseDirection
	/// resets the other three whenever it accepts a heading.
	/// </summary>
	private int leftTurnCounter;
	private int rightTurnCounter;
	private int upTurnCounter;
	private int downTurnCounter;

	Vector2 aiUP = new Vector2(0, 1);
	Vector2 aiDOWN = new Vector2(0, -1);
	Vector2 aiLEFT = new Vector2(-1, 0);
	Vector2 aiRIGHT = new Vector2(1, 0);

	public AudioSource audioSource;
	public AudioClip pop;
	public AudioClip speedUp;
	public AudioClip death;

	/// <summary>
	/// These flags block reversals. The vertical flags are cleared only when a horizontal heading
	/// is taken, and the horizontal ones only when a vertical heading is taken, so going up can
	/// never switch straight to going down.
	/// </summary>
	private bool goingUp = false;
	private bool goingDown = false;
	private bool goingLeft = false;
	private bool goingRight = false;

	public ParticleSystem deathParticle;

	void Awake()
	{
		myTrail.lifeTime = 0;    
		myTrail.transform.position = bot2Trail.transform.position; 
		myTrail.mesh = bot2Trail.GetComponent<MeshFilter>().mesh = new Mesh();  
		myTrail.trailMaterial = bot2Trail.GetComponent<Renderer>().material;
		myTrail.collider = bot2Trail.GetComponent<PolygonCollider2D>();
		myTrail.collider.SetPath(0, null);
		customTrail.DisplayNumber (2);
		myTrail.lifeTime = 4.0f; 

		myTransform = transform;

		// The bot is placed before MovePlayer starts, so its first step begins at the spawn point.
		myRigidBody.position = new Vector2 (-50, 0);
		direction = aiUP;
		goingUp = true;


		//Tell the movement script to start
		StartCoroutine("MovePlayer");
		StartCoroutine("chooseDirection");
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		//When hit DeadZone of other (enemy, trail, out of bounds, or trapped), die.
		if (c.tag == "Trail" ||
			c.tag == "PlayerControl" ||
			c.tag == "Deadzone" ||
			
			c.tag == "BotTrail3" ||
			c.tag == "BotTrail4" ||
			c.tag == "BotTrail5" ||
			c.tag == "BotTrail6" ||
			c.tag == "BotTrail7" ||
			c.tag == "BotTrail8" ||
			c.tag == "BotTrail9" ||
			c.tag == "BotTrail10" ||
			c.tag == "BotTrail11"	
		) 
		{
			// The tag list has no BotTrail2 entry, so touching that tag does nothing. The isDead
			// check stops a second hit during the four-second respawn from starting another
			// Wait2sec.
			if (!isDead) {
				StartCoroutine ("Wait2sec");
			}

		}
	}


	IEnumerator Wait2sec()
	{
		// Timeline from the hit: the trail lifetime drops to 0 at 2 s, the bot is teleported at 3
		// s, and hits count again with trail lifetime 5 at 4 s.
		isDead = true;
		deathParticle.Play();
		// A speed of 0 holds the bot in place, because MovePlayer multiplies the direction by
		// playerSpeed.
		playerSpeed = 0;
		yield return new WaitForSeconds (2f);
		myTrail.lifeTime = 0.0f;
		yield return new WaitForSeconds (1f);

		myRigidBody.position = new Vector2 (-50, 0);
		direction = aiUP;
		goingUp = true;
		// The respawn speed is 0.15, below the 0.17 the bot starts with. Only goingUp is set here;
		// the horizontal flags keep the values they had before the hit.
		playerSpeed = 0.15f;

		yield return new WaitForSeconds (1f);
		isDead = false;
		myTrail.lifeTime = 5.0f;
	}

	IEnumerator chooseDirection()
	{
		int prevInt = 0;

		while (true) 
		{

			// The wait comes first, so the bot keeps its spawn heading for at least half a second.
			yield return new WaitForSeconds (0.5f);

			// The int overload of Random.Range excludes the maximum, giving 0 to 3 for up, down,
			// left and right.
			int randomInt = UnityEngine.Random.Range(0, 4);

			//bot will choose to go north, 
			if (randomInt == 0) 
			{
				if (!goingDown && upTurnCounter < 2 ) 
				{
					direction = aiUP;
					goingRight = false;
					goingLeft = false;
					goingUp = true;

					// The counter rises only when the previous roll was also 0. From spawn
					// (prevInt 0, counter 0), two rolls of 0 raise it to 1 and then 2, and a third
					// roll of 0 is refused because 2 is not below 2.
					if (prevInt == 0) {
						upTurnCounter ++;
					}
					rightTurnCounter = 0;
					leftTurnCounter = 0;
					downTurnCounter = 0;
				}
					

			} 
			else if (randomInt == 1) {

				if(!goingUp && downTurnCounter <2)
				{
					
					direction = aiDOWN;
					goingRight = false;
					goingLeft = false;
					goingDown = true;
					if (prevInt == 1) {
						downTurnCounter ++;
					}
					rightTurnCounter = 0;
					upTurnCounter = 0;
					leftTurnCounter = 0;
				}
			} else if (randomInt == 2) {

				if (!goingRight && leftTurnCounter <2) 
				{
					
					direction = aiLEFT;
					goingDown = false;
					goingUp = false;
					goingLeft = true;
					// Example after turning left from up: four rolls of 2 leave leftTurnCounter at
					// 0, 1 and 2, and the fourth roll is refused.
					if (prevInt == 2) {
						leftTurnCounter ++;
					}
					rightTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			} else if (randomInt == 3) {

				if (!goingLeft && rightTurnCounter < 2) 
				{
				
					direction = aiRIGHT;
					goingDown = false;
					goingUp = false;
					goingRight = true;
					if (prevInt == 3) {
						rightTurnCounter ++;
					}
					leftTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}


			// prevInt is stored even when the roll was refused, so a refused roll still counts
			// toward the next streak check.
			prevInt = randomInt;
		}
	}

	IEnumerator MovePlayer()
	{
		while (true) {
			
			// The z rotations are: up 0, left 90, down 180 and right 270 degrees.
			if (direction == aiUP) 
			{
				myTransform.rotation = Quaternion.Euler (0, 0, 0);

			}

			if (direction == aiDOWN)
			{
				myTransform.rotation = Quaternion.Euler (0, 0, 180);
			}

			if (direction == aiLEFT)
			{
				myTransform.rotation = Quaternion.Euler (0, 0, 90);
			}

			if (direction == aiRIGHT) 
			{
				myTransform.rotation = Quaternion.Euler (0, 0, 270);
			}
				
				// The step is applied per frame and not scaled by time, so at 0.17 the bot moves
				// 0.17 units each frame.
				myRigidBody.MovePosition (myRigidBody.position + direction * playerSpeed);

			yield return null;

		}
	}



}
