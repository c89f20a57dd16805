/*
 * Runs a bot's trail setup and crash handling. Awake points the shared myTrail at every object
 * tagged BotTrail, then starts MovePlayer. A trigger with a Trail, PlayerControl or Deadzone tag
 * marks the bot dead and plays its particle effect. The moveLeft, moveRight and moveDown
 * coroutines each push the rigidbody one fixed step per frame in their direction.
 */
using UnityEngine;

using System.Collections;

public class PlayerAI : Photon.PunBehaviour

{
	// Floats and others used for GameObjects and speed of racecar
	public float playerSpeed = 0.17f;
	public bool isDead = false;
	public GameObject playerSprite;
	public GameObject bot1;
	public GameObject bot1Trail;
	public OfflinePlayer seekTarget;
	public Rigidbody2D seekTargetRB;

	public RacecarTrail myTrail;
	public CustomizeTrail customTrail;
	public Rigidbody2D myRigidBody;
	public ParticleSystem particle;
	public Animation playerAnim;
	public Transform myTransform;
	public Camera cam;
	public GameObject[] playerTrails;

	public AudioSource audioSource;
	public AudioClip pop;
	public AudioClip speedUp;
	public AudioClip death;

	void Awake()
	{
		// FindGameObjectsWithTag returns an empty array when nothing carries the tag; the loop
		// body then never runs and myTrail keeps its inspector settings.
		playerTrails = GameObject.FindGameObjectsWithTag ("BotTrail");

		foreach (GameObject trail in playerTrails) 
		{
			if (trail.tag == "BotTrail") 
			{
				// Each pass rewires the same myTrail, so after the loop it follows the last object
				// found. lifeTime is zeroed first and is set to 4 only after the mesh, material
				// and collider are wired.
				myTrail.lifeTime = 0;    
				myTrail.transform.position = trail.transform.position; 
				myTrail.mesh = trail.GetComponent<MeshFilter>().mesh = new Mesh();  
				myTrail.trailMaterial = trail.GetComponent<Renderer>().material;
				myTrail.collider = trail.GetComponent<PolygonCollider2D>();
				myTrail.collider.SetPath(0, null);
				customTrail.DisplayNumber (CustomizeCharacter2.playerInt);
				myTrail.lifeTime = 4.0f;
			}
		}

		myTransform = transform;


		//Tell the movement script to start
		StartCoroutine("MovePlayer");

	}

	void OnTriggerEnter2D(Collider2D c)
	{
		//When hit DeadZone of other (enemy, trail, out of bounds, or trapped), die.
		if (c.tag == "Trail" ||
			c.tag == "PlayerControl" ||
			c.tag == "Deadzone"
		) 
		{
			isDead = true;
			// There is no isDead check here, so every further matching trigger replays the
			// particle.
			particle.Play ();

		}
	}

	IEnumerator moveLeft()
	{
		float goingLeftCount = 0.0f;

		// The count starts at 0 and the test is <=, so the loop runs 15001 frames. At the default
		// 0.17 per frame that is 2550.17 units; moveRight and moveDown use the same bound.
		while (goingLeftCount <= 15000.0f)
		{
			
				myRigidBody.MovePosition(myRigidBody.position + Vector2.left * playerSpeed);
			goingLeftCount ++;
			yield return null;
		}
	}



	IEnumerator moveRight()
	{
		
			
		float goingRightCount = 0.0f;

		while (goingRightCount <= 15000.0f) 
		{
			myRigidBody.MovePosition (myRigidBody.position + Vector2.right * playerSpeed);
			goingRightCount++;
			yield return null;
		}
		
	}


	IEnumerator moveDown()
	{
		float goingDownCount = 0.0f;

		while (goingDownCount <= 15000.0f) 
		{
				myRigidBody.MovePosition(myRigidBody.position + Vector2.down * playerSpeed);
			goingDownCount ++;
			yield return null;
		}
		
		
	}

	IEnumerator MovePlayer()
	{
		// This loop only yields each frame and does nothing else.
		while (true) {



			yield return null;

		}
	}



}
