/*
 * Controls a wandering bot whose movement and heading loops, started by name in Awake, never end;
 * a crash only pauses the bot. MovePlayer moves the rigidbody every frame along direction times
 * playerSpeed, and chooseDirection tries a new heading every half second under reversal and repeat
 * limits. A trigger hit while isDead is false runs Wait2sec, which plays death particles and
 * zeroes speed to freeze the bot. It then clears the trail, puts the bot back at (0, 50) heading
 * up and restores speed. A second later it clears isDead and brings the trail back.
 */
using System.Collections;
using UnityEngine;

public class PlayerAIWanderer3 : Photon.PunBehaviour
{
	private IEnumerator Wait2sec()
	{
		// Set before the first yield so further hits during this death are ignored. With speed 0
		// both loops keep running, so the bot stays in place, but chooseDirection can still rotate
		// it.
		this.isDead = true;
		this.deathParticle.Play();
		this.playerSpeed = 0f;
		yield return new WaitForSeconds(2f);
		this.myTrail.lifeTime = 0f;
		yield return new WaitForSeconds(1f);
		// Moved while isDead is still true, so for the next second hits at the start point are
		// ignored.
		this.myRigidBody.position = new Vector2(0f, 50f);
		this.direction = this.aiUP;
		this.goingUp = true;
		// Speed comes back as a fixed 0.17, not the value held before the crash.
		this.playerSpeed = 0.17f;
		yield return new WaitForSeconds(1f);
		this.isDead = false;
		this.myTrail.lifeTime = 5f;
		yield break;
	}

	private void Awake()
	{
		this.myTrail.lifeTime = 0f;
		this.myTrail.transform.position = this.bot3Trail.transform.position;
		this.myTrail.mesh = (this.bot3Trail.GetComponent<MeshFilter>().mesh = new Mesh());
		this.myTrail.trailMaterial = this.bot3Trail.GetComponent<Renderer>().material;
		this.myTrail.collider = this.bot3Trail.GetComponent<PolygonCollider2D>();
		this.myTrail.collider.SetPath(0, null);
		this.customTrail.DisplayNumber(2);
		this.myTrail.lifeTime = 4f;
		this.myTransform = base.transform;
		this.myRigidBody.position = new Vector2(0f, 50f);
		this.direction = this.aiUP;
		this.goingUp = true;
		// Both coroutines are started by name and loop with no exit, so they run for the lifetime
		// of the object.
		base.StartCoroutine("MovePlayer");
		base.StartCoroutine("chooseDirection");
	}

	private IEnumerator chooseDirection()
	{
		// prevInt keeps the last roll, even a refused one. Example: roll 0 gives up with
		// upTurnCounter 0→1, roll 1 is refused while heading up, then roll 0 finds prevInt 1 and
		// does not increment.
		int prevInt = 0;
		while (true)
		{
			yield return new WaitForSeconds(0.5f);
			// The integer Random.Range excludes 4: 0 up, 1 down, 2 left, 3 right.
			int randomInt = Random.Range(0, 4);
			if (randomInt == 0)
			{
				if (!this.goingDown && this.upTurnCounter < 2)
				{
					this.direction = this.aiUP;
					this.goingRight = false;
					this.goingLeft = false;
					this.goingUp = true;
					if (prevInt == 0)
					{
						this.upTurnCounter++;
					}
					this.rightTurnCounter = 0;
					this.leftTurnCounter = 0;
					this.downTurnCounter = 0;
				}
			}
			else if (randomInt == 1)
			{
				if (!this.goingUp && this.downTurnCounter < 2)
				{
					this.direction = this.aiDOWN;
					this.goingRight = false;
					this.goingLeft = false;
					this.goingDown = true;
					if (prevInt == 1)
					{
						this.downTurnCounter++;
					}
					this.rightTurnCounter = 0;
					this.upTurnCounter = 0;
					this.leftTurnCounter = 0;
				}
			}
			else if (randomInt == 2)
			{
				if (!this.goingRight && this.leftTurnCounter < 2)
				{
					this.direction = this.aiLEFT;
					this.goingDown = false;
					this.goingUp = false;
					this.goingLeft = true;
					if (prevInt == 2)
					{
						this.leftTurnCounter++;
					}
					this.rightTurnCounter = 0;
					this.upTurnCounter = 0;
					this.downTurnCounter = 0;
				}
			}
			else if (randomInt == 3 && !this.goingLeft && this.rightTurnCounter < 2)
			{
				this.direction = this.aiRIGHT;
				this.goingDown = false;
				this.goingUp = false;
				this.goingRight = true;
				if (prevInt == 3)
				{
					this.rightTurnCounter++;
				}
				this.leftTurnCounter = 0;
				this.upTurnCounter = 0;
				this.downTurnCounter = 0;
			}
			prevInt = randomInt;
		}
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone" || c.tag == "BotTrail2" || c.tag == "BotTrail4" || c.tag == "BotTrail5" || c.tag == "BotTrail6" || c.tag == "BotTrail7" || c.tag == "BotTrail8" || c.tag == "BotTrail9" || c.tag == "BotTrail10" || c.tag == "BotTrail11")
		{
			// Wait2sec sets isDead for 4 seconds in total (2 + 1 + 1), and hits during that time
			// start nothing.
			if (!this.isDead)
			{
				base.StartCoroutine("Wait2sec");
			}
		}
	}

	private IEnumerator MovePlayer()
	{
		while (true)
		{
			// direction only ever holds one of the four heading vectors, so at most one branch of
			// this chain runs.
			if (this.direction == this.aiUP)
			{
				this.myTransform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
			else if (this.direction == this.aiDOWN)
			{
				this.myTransform.rotation = Quaternion.Euler(0f, 0f, 180f);
			}
			else if (this.direction == this.aiLEFT)
			{
				this.myTransform.rotation = Quaternion.Euler(0f, 0f, 90f);
			}
			else if (this.direction == this.aiRIGHT)
			{
				this.myTransform.rotation = Quaternion.Euler(0f, 0f, 270f);
			}
			// A per-frame step; while Wait2sec holds speed at 0, the bot does not move.
			this.myRigidBody.MovePosition(this.myRigidBody.position + this.direction * this.playerSpeed);
			yield return null;
		}
	}

	public float playerSpeed = 0.17f;

	public bool isDead;

	public GameObject playerSprite;

	public GameObject bot3;

	public GameObject bot3Trail;

	/// <summary>
	/// The current heading, set by Awake, Wait2sec and chooseDirection to one of the aiUP, aiDOWN,
	/// aiLEFT or aiRIGHT vectors.
	/// </summary>
	private Vector2 direction;

	public RacecarTrail myTrail;

	public CustomizeTrail customTrail;

	public Rigidbody2D myRigidBody;

	public ParticleSystem particle;

	public Animation playerAnim;

	public Transform myTransform;

	/// <summary>
	/// Repeat counters: a heading accepted twice in a row is refused until another heading is
	/// accepted, which resets the others.
	/// </summary>
	private int leftTurnCounter;

	private int rightTurnCounter;

	private int upTurnCounter;

	private int downTurnCounter;

	public GameObject[] playerTrails;

	public AudioSource audioSource;

	public AudioClip pop;

	public AudioClip speedUp;

	public AudioClip death;

	public ParticleSystem deathParticle;

	private Vector2 aiUP = new Vector2(0f, 1f);

	private Vector2 aiDOWN = new Vector2(0f, -1f);

	private Vector2 aiLEFT = new Vector2(-1f, 0f);

	private Vector2 aiRIGHT = new Vector2(1f, 0f);

	/// <summary>
	/// Heading flags that stop chooseDirection from picking the exact opposite of the current
	/// heading.
	/// </summary>
	private bool goingUp;

	private bool goingDown;

	private bool goingLeft;

	private bool goingRight;
}
