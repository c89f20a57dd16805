/*
 * Steers a bot that wanders in four axis-aligned headings with a trail behind it, and restarts it
 * from (-80, -80) after it crashes. Awake sets up the trail object, places the bot and starts the
 * collider timer, the per-frame MovePlayer loop and the half-second chooseDirection loop. Both
 * loops depend on the static isAlive flag. Wait2sec clears that flag on a hit, which ends the
 * loops, then clears the trail and hands off to respawnBot, which sets the flag again and restarts
 * them.
 */
using System.Collections;
using UnityEngine;

public class PlayerAIWanderer14 : Photon.PunBehaviour
{
	/// <summary>
	/// Static, shared by all instances of this class; it is the exit condition for both movement
	/// loops.
	/// </summary>
	public static bool isAlive = true;

	public bool isDead;
			
	public GameObject playerSprite;

	public GameObject bot14;

	public GameObject bot14Trail;
	
	private Vector2 direction;
		
	public RacecarTrail myTrail;
	
	public CustomizeTrail customTrail;

	public Rigidbody2D myRigidBody;

	public ParticleSystem particle;

	public Animation playerAnim;

	public Transform myTransform;

	public float playerSpeed = 0.17f;

	/// <summary>
	/// Repeat counters: a heading picked twice in a row is refused on the next try, and each
	/// accepted heading zeroes the counters of the other three.
	/// </summary>
	int leftTurnCounter;

	int rightTurnCounter;

	int upTurnCounter;

	int downTurnCounter;

	Vector2 aiUP = new Vector2 (0, 1);

	Vector2 aiDOWN = new Vector2 (0, -1);

	Vector2 aiLEFT = new Vector2 (-1, 0);

	Vector2 aiRIGHT = new Vector2 (1, 0);
			

	public AudioSource audioSource;

	public AudioClip pop;

	public AudioClip speedUp;

	public AudioClip death;
	
	/// <summary>
	/// Heading flags that block picking the direct opposite of the current direction.
	/// </summary>
	bool goingUp;
	
	bool goingDown;
	
	bool goingLeft;
	
	bool goingRight;

	public PolygonCollider2D myCollider;
	
	private void Awake()
	{
		// Trail life is 0 during wiring, so nothing is laid down until it is set to 4 at the end
		// of setup.
		this.myTrail.lifeTime = 0;
		this.myTrail.transform.position = this.bot14Trail.transform.position;
		// One new Mesh is shared by the MeshFilter and myTrail.
		this.myTrail.mesh = ( this.bot14Trail.GetComponent<MeshFilter>().mesh = new Mesh() );
		this.myTrail.trailMaterial = this.bot14Trail.GetComponent<Renderer>().material;
		this.myTrail.collider = this.bot14Trail.GetComponent<PolygonCollider2D>();
		this.myTrail.collider.SetPath (0, null);
		this.customTrail.DisplayNumber(2);
		this.myTrail.lifeTime = 4;
		myTransform = transform;
		// Same start point and heading as respawnBot.
		myRigidBody.position = new Vector2 (-80f, -80f);
		isAlive = true;
		direction = aiUP;
		goingUp = true;
		StartCoroutine (activateMyCollider ());
		StartCoroutine (MovePlayer ());
		StartCoroutine (chooseDirection ());
	}

	IEnumerator activateMyCollider()
	{
		// After this 4-second delay the collider is enabled, and only then can hits trigger a
		// death.
		yield return new WaitForSeconds (4);
		myCollider.enabled = true;
	}

	private void OnTriggerEnter2D (Collider2D c)
	{
		if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone" || c.tag == "BotTrail2" || c.tag == "BotTrail3" || c.tag == "BotTrail4" || c.tag == "BotTrail5" || c.tag == "BotTrail6" || c.tag == "BotTrail7" || c.tag == "BotTrail8" || c.tag == "BotTrail9" || c.tag == "BotTrail10" || c.tag == "BotTrail11")
		{
			// Any of the listed tags starts a death, but only while isAlive is true, so
			// overlapping hits start only one Wait2sec.
			if (isAlive)
				StartCoroutine (Wait2sec ());
		}
	}

	IEnumerator Wait2sec()
	{
		// Runs before the first yield; the loops see false and end, MovePlayer within a frame and
		// chooseDirection within 0.5 s, long before the respawn 3 s later.
		isAlive = false;
		yield return new WaitForSeconds (2);
		myTrail.lifeTime = 0;
		yield return new WaitForSeconds (1);
		StartCoroutine (respawnBot ());
		
	}

	IEnumerator respawnBot()
	{
		this.myTrail.lifeTime = 5;
		myRigidBody.position = new Vector2 (-80f, -80f);
		// Set before the loops restart, since each loop checks it first.
		isAlive = true;
		direction = aiUP;
		goingUp = true;
		StartCoroutine (MovePlayer ());
		StartCoroutine (chooseDirection ());
		yield return null;
	}

	IEnumerator chooseDirection()
	{
		// prevInt tracks the last roll, even a refused one. Example: two 0 rolls in a row from the
		// start raise upTurnCounter 0→1→2, and a third 0 is then refused.
		int prevInt = 0;
		while (isAlive) {
			yield return new WaitForSeconds (0.5f);
			// The integer overload excludes 4, giving 0 up, 1 down, 2 left, 3 right.
			int randomInt = Random.Range (0, 4);
			if (randomInt == 0)
			{
				if(!goingDown && upTurnCounter < 2)
				{
					direction = aiUP;
					goingRight = false;
					goingLeft = false;
					goingUp = true;
					if(prevInt == 0)
					{
						upTurnCounter++;
					}
					rightTurnCounter = 0;
					leftTurnCounter = 0;
					downTurnCounter = 0;
				}
			}
			else if (randomInt == 1) 
			{
				if(!goingUp && downTurnCounter < 2)
				{
					direction = aiDOWN;
					goingRight = false;
					goingLeft = false;
					goingDown = true;
					if(prevInt == 1)
					{
						downTurnCounter++;
					}
					rightTurnCounter = 0;
					upTurnCounter = 0;
					leftTurnCounter = 0;
				}
			}
			else if (randomInt == 2) 
			{
				if(!goingRight && leftTurnCounter < 2)
				{
					direction = aiLEFT;
					goingDown = false;
					goingUp = false;
					goingLeft = true;
					if(prevInt == 2)
					{
						leftTurnCounter++;
					}
					rightTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}
			else if (randomInt == 3) 
			{
				if(!goingLeft && rightTurnCounter < 2)
				{
					direction = aiRIGHT;
					goingDown = false;
					goingUp = false;
					goingRight = true;
					if(prevInt == 3)
					{
						rightTurnCounter++;
					}
					leftTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}
			prevInt = randomInt;
		}
	}

	IEnumerator MovePlayer()
	{
		while (isAlive)
		{
			// The z angle follows the heading: up 0, left 90, down 180, right 270.
			if(direction == aiUP)
			{
				myTransform.rotation = Quaternion.Euler(0, 0, 0);
			}
			if(direction == aiDOWN)
			{
				myTransform.rotation = Quaternion.Euler(0, 0, 180);
			}
			if(direction == aiLEFT)
			{
				myTransform.rotation = Quaternion.Euler(0, 0, 90);
			}
			if(direction == aiRIGHT)
			{
				myTransform.rotation = Quaternion.Euler(0, 0, 270);
			}
			// The step is per frame, so speed follows frame rate: 0.17 at 30 fps is about 5.1
			// units a second.
			myRigidBody.MovePosition(myRigidBody.position + direction * playerSpeed);
			yield return null;
		}
	}
}
