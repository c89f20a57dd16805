using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAIWanderer7 : Photon.PunBehaviour

{
    public float playerSpeed = 0.17f;
    public bool isDead = false;
    public GameObject playerSprite;
    public GameObject bot7;
    public GameObject bot7Trail;
    /// <summary>
    /// Current heading; chooseDirection sets it every 0.5 s and MovePlayer applies it every frame.
    /// </summary>
    Vector2 direction;
    public RacecarTrail myTrail;
    public CustomizeTrail customTrail;
    public Rigidbody2D myRigidBody;
    public ParticleSystem particle;
    public Animation playerAnim;
    public Transform myTransform;
    /// <summary>
    /// A counter reaching 2 refuses its heading; any other accepted heading resets it to 0.
    /// </summary>
    int leftTurnCounter;
    int rightTurnCounter;
    int upTurnCounter;
    int downTurnCounter;
    public GameObject[] playerTrails;
    public AudioSource audioSource;
    public AudioClip pop;
    public AudioClip speedUp;
    public AudioClip death;
    private bool goingUp = false;
    private bool goingDown = false;
    private bool goingLeft = false;
    private bool goingRight = false;
    Vector2 aiUP = new Vector2(0, 1);
    Vector2 aiDOWN = new Vector2(0, -1);
    Vector2 aiLEFT = new Vector2(-1, 0);
    Vector2 aiRIGHT = new Vector2(1, 0);

    void Awake()
    {
        myTrail.lifeTime = 0;
        myTrail.transform.position = bot7Trail.transform.position;
        myTrail.mesh = new Mesh();
        bot7Trail.GetComponent<MeshFilter>().mesh = myTrail.mesh;
        myTrail.trailMaterial = bot7Trail.GetComponent<Renderer>().material;

        myTrail.collider = bot7Trail.GetComponent<PolygonCollider2D>();
        myTrail.collider.SetPath(0, null);
		customTrail.DisplayNumber (2);
        myTrail.lifeTime = 4f;

		myTransform = transform;
		// Wait2sec sends the racer back to this same point.
		myRigidBody.position = new Vector2 (-100f, 0f); // bot7 spawn
		direction = aiUP; // start direction
		goingUp = true;
		StartCoroutine ("MovePlayer");
		StartCoroutine ("chooseDirection");
		
	}


	void OnTriggerEnter2D(Collider2D c)
	{
		
		// Every other racer's trail tag is listed but BotTrail7, so touching that tag does
		// nothing.
		if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone" || c.tag == "BotTrail3" || c.tag == "BotTrail2" || c.tag == "BotTrail4" || c.tag == "BotTrail5" || c.tag == "BotTrail6" || c.tag == "BotTrail8" || c.tag == "BotTrail9" || c.tag == "BotTrail10" || c.tag == "BotTrail11")
		{	
			
			if (isDead==false)
				StartCoroutine ("Wait2sec");
			
		}

	}





	/// <summary>
	/// From the hit: it stops at 0 s, its trail lifetime is 0 at 2 s, it respawns heading up at 3
	/// s, and it is live with trail lifetime 5 at 4 s.
	/// </summary>
	IEnumerator Wait2sec()
	{
		isDead = true;
		playerSpeed = 0.0f;
		yield return new WaitForSeconds (2f);
        myTrail.lifeTime = 0f;
		yield return new WaitForSeconds (1f);
		myRigidBody.position = new Vector2 (-100f, 0f);
		direction = aiUP;
		goingUp = true;
		// After a respawn the racer moves at 0.22, faster than the 0.17 it starts with, and each
		// later death restores 0.22 again.
		playerSpeed = 0.22f;
		yield return new WaitForSeconds (1f);
		isDead = false;
        myTrail.lifeTime = 5f;

	}


	IEnumerator chooseDirection()
	{


		// prevInt also records refused rolls, so two rolls of the same heading in a row always
		// raise its counter, even if the first roll was refused.
		int prevInt = 0;
		while (true) 
		{
			yield return new WaitForSeconds (.5f);

			int randomInt = Random.Range (0, 4);


			if (randomInt == 0) 
			{
				// Example: heading left, a roll of 0 passes because goingDown is false; direction
				// becomes up, goingLeft is cleared and the left counter resets.
				if (goingDown == false && upTurnCounter < 2) 
				{
					direction = aiUP;
					goingRight = false;
					goingLeft = false;
					goingUp = true;

					if (prevInt == 0)
						upTurnCounter++;

					rightTurnCounter = 0;
					leftTurnCounter = 0;
					downTurnCounter = 0;
				}
			}

			else if (randomInt == 1) 
			{
				if (goingUp == false && downTurnCounter < 2) 
				{
					direction = aiDOWN;
					goingRight = false;
					goingLeft = false;
					goingDown = true;

					if (prevInt == 1)
						downTurnCounter++;

					rightTurnCounter = 0;
					upTurnCounter = 0;
					leftTurnCounter = 0;
				}
			}

			else if (randomInt == 2) 
			{
				if (goingRight == false && leftTurnCounter < 2) 
				{
					direction = aiLEFT;
					goingDown = false;
					goingUp = false;
					goingLeft = true;

					if (prevInt == 2)
						leftTurnCounter++;

					rightTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}

			else if (randomInt == 3) 
			{
				if (goingLeft == false && rightTurnCounter < 2) 
				{
					direction = aiRIGHT;
					goingDown = false;
					goingUp = false;
					goingRight = true;

					if (prevInt == 3)
						rightTurnCounter++;

					leftTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}


			prevInt = randomInt;




		}
	}


	/// <summary>
	/// The sprite rotation follows the heading (up 0°, left 90°, down 180°, right 270°), and the
	/// body moves playerSpeed along it in each frame.
	/// </summary>
	IEnumerator MovePlayer()
    {
        while (true)
        {
            if (direction == aiUP)
            { myTransform.rotation = Quaternion.Euler(0f, 0f, 0f); }
            else if (direction == aiDOWN)
            { myTransform.rotation = Quaternion.Euler(0f, 0f, 180f); }
            else if (direction == aiLEFT)
            { myTransform.rotation = Quaternion.Euler(0f, 0f, 90f); }
            else if (direction == aiRIGHT)
            { myTransform.rotation = Quaternion.Euler(0f, 0f, 270f); }


            // A zero playerSpeed during death makes this target the current position.
            myRigidBody.MovePosition(myRigidBody.position + direction * playerSpeed);
            yield return null;
        }
    }

}
