/*
 * Drives a bot that wanders on four headings from (75, 0), with its trail wired to bot11Trail.
 * Movement and steering run as two coroutines whose loops last only while isAlive is true. A
 * trigger with a listed tag clears isAlive so both loops end, clears the trail, and after three
 * seconds respawnBot places the bot back and restarts both coroutines. myCollider is switched on
 * four seconds after Awake.
 */
using UnityEngine;

using System.Collections;

public class PlayerAIWanderer11 : Photon.PunBehaviour
{
	// Floats and others used for GameObjects and speed of racecar
	public float playerSpeed = 0.17f;
	public bool isDead = false;
	public GameObject playerSprite;
	public GameObject bot11;
	public GameObject bot11Trail;
	private Vector2 direction;
	public RacecarTrail myTrail;
	public CustomizeTrail customTrail;
	public Rigidbody2D myRigidBody;
	public ParticleSystem particle;
	public Animation playerAnim;
	public Transform myTransform;
	private int leftTurnCounter;
	private int rightTurnCounter;
	private int upTurnCounter;
	private int downTurnCounter;
	public GameObject[] playerTrails;


	Vector2 aiUP = new Vector2(0, 1);
	Vector2 aiDOWN = new Vector2(0, -1);
	Vector2 aiLEFT = new Vector2(-1, 0);
	Vector2 aiRIGHT = new Vector2(1, 0);

	public AudioSource audioSource;
	public AudioClip pop;
	public AudioClip speedUp;
	public AudioClip death;

	private bool goingUp = false;
	private bool goingDown = false;
	private bool goingLeft = false;
	private bool goingRight = false;
	public PolygonCollider2D myCollider;

	/// <summary>
	/// isAlive gates both loop coroutines and the trigger. It is false from the hit until
	/// respawnBot runs.
	/// </summary>
	private bool isAlive = true;

	void Awake()
	{
		playerTrails = GameObject.FindGameObjectsWithTag ("BotTrail11");

		myTrail.lifeTime = 0;    
		myTrail.transform.position = bot11Trail.transform.position; 
		myTrail.mesh = bot11Trail.GetComponent<MeshFilter>().mesh = new Mesh();  
		myTrail.trailMaterial = bot11Trail.GetComponent<Renderer>().material;
		myTrail.collider = bot11Trail.GetComponent<PolygonCollider2D>();
		myTrail.collider.SetPath(0, null);
		customTrail.DisplayNumber (2);
		myTrail.lifeTime = 4.0f; 

		myTransform = transform;

		myRigidBody.position = new Vector2 (75, 0);
		direction = aiUP;
		goingUp = true;

		// activateMyCollider enables myCollider four seconds after Awake; nothing in this class
		// disables it again.
		StartCoroutine ("activateMyCollider");
		//Tell the movement script to start
		StartCoroutine("MovePlayer");
		StartCoroutine("chooseDirection");
	}

	IEnumerator activateMyCollider()
	{
		yield return new WaitForSeconds (4);
		myCollider.enabled = true;
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		//When hit DeadZone of other (enemy, trail, out of bounds, or trapped), die.
		if (c.tag == "Trail" ||
			c.tag == "PlayerControl" ||
			c.tag == "Deadzone" ||
			c.tag == "BotTrail2" ||
			c.tag == "BotTrail3" ||
			c.tag == "BotTrail4" ||
			c.tag == "BotTrail5" ||
			c.tag == "BotTrail6" ||
			c.tag == "BotTrail7" ||
			c.tag == "BotTrail8" ||
			c.tag == "BotTrail9" ||
			c.tag == "BotTrail10"
		) 
		{
			// Only the first hit while alive starts Wait2sec. BotTrail11 is not in the tag list.
			if (isAlive)
				StartCoroutine ("Wait2sec");
		}
	}

	IEnumerator Wait2sec()
	{
		// Clearing isAlive ends both loops: MovePlayer at its next frame, and chooseDirection
		// after its current half-second wait plus one last roll. Both have exited well before
		// respawnBot restarts them three seconds later, so only one copy of each runs at a time.
		isAlive = false;
		yield return new WaitForSeconds (2f);
		// The bot is not frozen by a speed change; it stops because MovePlayer has exited. The
		// trail lifetime drops to 0 two seconds after the hit.
		myTrail.lifeTime = 0.0f;
		yield return new WaitForSeconds (1f);
		StartCoroutine ("respawnBot");

	}

	IEnumerator respawnBot()
	{
		// The trail lifetime comes back as 5, not the 4 set in Awake.
		myTrail.lifeTime = 5.0f;
		myRigidBody.position = new Vector2 (75, 0);
		// isAlive must be true before the StartCoroutine calls, or the new loops would see false
		// and exit at once.
		isAlive = true;
		direction = aiUP;
		// The turn counters and the horizontal flags carry over from before the hit; only prevInt
		// starts at 0 again in the new chooseDirection.
		goingUp = true;
		StartCoroutine("MovePlayer");
		StartCoroutine("chooseDirection");
		yield return null;
	}

	IEnumerator chooseDirection()
	{
		int prevInt = 0;

		while (isAlive) 
		{

			// The wait runs before the isAlive check is repeated, so a roll can still change
			// direction just after a hit.
			yield return new WaitForSeconds (0.5f);

			int randomInt = UnityEngine.Random.Range(0, 4);

			//bot11 will choose to go north, 
			if (randomInt == 0) 
			{
				// From a fresh start with prevInt 0, the first accepted up roll already counts as
				// a repeat, so upTurnCounter goes 0 to 1 and then to 2, and a third 0 is refused.
				if (!goingDown && upTurnCounter < 2 ) 
				{
					direction = aiUP;
					goingRight = false;
					goingLeft = false;
					goingUp = true;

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


			// prevInt is stored even when the roll was refused.
			prevInt = randomInt;
		}
	}

	IEnumerator MovePlayer()
	{
		// The loop checks isAlive each frame, so the bot stops where it crashed.
		while (isAlive) {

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

			// Each frame the bot moves by direction times playerSpeed, 0.17 units by default.
			myRigidBody.MovePosition (myRigidBody.position + direction * playerSpeed);

			yield return null;

		}
	}
}
