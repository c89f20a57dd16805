/*
 * Drives the player's vehicle in a run. FixedUpdate moves the rigidbody one step per physics tick
 * along whichever of four direction flags is set, and on-screen buttons, controller-style handlers
 * and swipes read in Update change those flags and play turn animations. Awake wires the trail
 * object into myTrail, removes the main menu camera and hides input widgets according to stored
 * preferences. Trigger contacts either add a point through OfflineScoreManager or end the run,
 * which stops movement and loads scene 1 two seconds later. A polling coroutine ranks Photon
 * players' scores into a five-row scoreboard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.Advertisements;

using UnityEngine.EventSystems; // Required when using Event data.


public class OfflinePlayer : MonoBehaviour
{
        public bool isDead;

        public GameObject playerSprite;
        public RacecarTrail myTrail;
        public CustomizeTrail customTrail;
        public Rigidbody2D myRigidBody;
        public ParticleSystem particle;
        public Animation playerAnim;
        public Transform myTransform;
        /// <summary>
        /// Awake sets goingUp, and every turn clears one flag while setting another, so exactly one
        /// flag is true and MovePlayer's if-else chain follows it.
        /// </summary>
        bool goingUp;
        bool goingDown;
        bool goingLeft;
        bool goingRight;

        public Camera cam;
        public Animation scoreAnim, maxSpeedAnim;
        public Text speedText;
        /// <summary>
        /// World units moved per physics tick, so at 0.17 and a 50 Hz FixedUpdate the vehicle
        /// covers 8.5 units per second. Death sets it to 0, and AnimateCamera scales it for a
        /// while.
        /// </summary>
        public float playerSpeed = 0.17f;

		int previousPositionCount;
		int previousListSize;
		bool dispInit;
		Text firstPlaceDisp, secondPlaceDisp, thirdPlaceDisp, fourthPlaceDisp, fifthPlaceDisp;
		Text firstPlaceScore, secondPlaceScore, thirdPlaceScore, fourthPlaceScore, fifthPlaceScore;
		/// <summary>
		/// Running best score per rank. The -1 start lets any score, even 0, win its first
		/// comparison. Because previousListSize starts at 0, the first poll with players in the
		/// room resets all of these to 0 anyway.
		/// </summary>
		int firstPlaceScoreNum = -1, secondPlaceScoreNum = -1, thirdPlaceScoreNum = -1, fourthPlaceScoreNum = -1, fifthPlaceScoreNum = -1;
		string firstPlayer, secondPlayer, thirdPlayer, fourthPlayer, fifthPlayer;

		string[] topFiveNames;
		int[] topFiveScores;

        public OfflineScoreManager playerScoreMgr;
        public GameObject[] playerTrails;

        GameObject MainMenuCam;

        public AudioSource audioSource;
        public AudioClip pop, maxSpeed, death;
        bool playOnce;

		public Animation playerSpriteAnim, powerUpAnim;

		int speedUpInt;
		public Animation newBestAnim; 

		public GameObject CameraGO, CanvasGO;
		/// <summary>
		/// isSet blocks pointer turns for 0.3 s after an accepted tap, but only while wait4 is
		/// still false. wait4 becomes true 4 s after Awake, and taps are no longer throttled after
		/// that.
		/// </summary>
		private bool isSet;
		private bool wait4;
		public GameObject leftButtonGO, rightButtonGO, controllerGO;

        void Awake()
        {

            // Every trail tagged "Trail" is wired into myTrail, so with several tagged trails the
            // last one wins. lifeTime stays 0 while the mesh, material and collider are set up and
            // is raised to 4 only afterwards.
            foreach (var trail in playerTrails)
            {
                if (trail.tag == "Trail")
                {
                    myTrail.lifeTime = 0;
                    myTrail.transform.position = trail.transform.position;

                    // One new Mesh is given to both the MeshFilter and myTrail, so whatever
                    // myTrail writes into it is what the trail object renders.
                    myTrail.mesh = trail.GetComponent<MeshFilter>().mesh = new Mesh();
                    myTrail.trailMaterial = trail.GetComponent<Renderer>().material;
                    myTrail.collider = trail.GetComponent<PolygonCollider2D>();
                    myTrail.collider.SetPath(0, null);

                    customTrail.DisplayNumber(CustomizeCharacter2.playerInt);

                    myTrail.lifeTime = 4;
                }
            }

            MainMenuCam = GameObject.FindGameObjectWithTag("MainMenuCamera");
            Destroy(MainMenuCam);

            // The three preferences are checked independently, so their effects add up. LeftRight
            // hides only the controller, Swipe hides both buttons and the controller, and
            // Controller hides the two buttons. With none set to 1, all three stay visible.
            if (PlayerPrefs.GetInt("LeftRight") == 1)
            {
                controllerGO.SetActive(false);
            }

            if (PlayerPrefs.GetInt("Swipe") == 1)
            {
                leftButtonGO.SetActive(false);
                rightButtonGO.SetActive(false);
                controllerGO.SetActive(false);
            }

            if (PlayerPrefs.GetInt("Controller") == 1)
            {
                leftButtonGO.SetActive(false);
                rightButtonGO.SetActive(false);
            }

            goingUp = true;

            myTransform = transform;
			// Opens the 4-second window during which pointer taps start TapFix.
			StartCoroutine("Wait4sec");
        }

		void InitDisplays()

		{
			// Looks up the ten scoreboard Text components by tag only once. Each tag must exist in
			// the loaded scene, because FindGameObjectWithTag returns null when nothing carries
			// it, and GetComponent would then fail.
			if (!dispInit)
			{
				firstPlaceDisp = GameObject.FindGameObjectWithTag("FirstDisplay").GetComponent<Text>();
				secondPlaceDisp = GameObject.FindGameObjectWithTag("SecondDisplay").GetComponent<Text>();
				thirdPlaceDisp = GameObject.FindGameObjectWithTag("ThirdDisplay").GetComponent<Text>();
				fourthPlaceDisp = GameObject.FindGameObjectWithTag("FourthDisplay").GetComponent<Text>();
				fifthPlaceDisp = GameObject.FindGameObjectWithTag("FifthDisplay").GetComponent<Text>();

				firstPlaceScore = GameObject.FindGameObjectWithTag("FirstScore").GetComponent<Text>();
				secondPlaceScore = GameObject.FindGameObjectWithTag("SecondScore").GetComponent<Text>();
				thirdPlaceScore = GameObject.FindGameObjectWithTag("ThirdScore").GetComponent<Text>();
				fourthPlaceScore = GameObject.FindGameObjectWithTag("FourthScore").GetComponent<Text>();
				fifthPlaceScore = GameObject.FindGameObjectWithTag("FifthScore").GetComponent<Text>();

				dispInit = true;
			}
		}

        IEnumerator updateScoreBoard()
        {
            // Loops for as long as the component lives, polling every 4 seconds (3 + 1).
            while (true)
            {
				yield return new WaitForSeconds(3f);

                yield return new WaitForSeconds(1f);

                InitDisplays();

                topFiveNames = new string[5];
                topFiveScores = new int[5];

                //clears the leaderboard text when the player count changes
                if (previousListSize != PhotonNetwork.playerList.Length)
                {
                    firstPlaceDisp.text = "1. ";
                    firstPlaceScore.text = string.Empty;

                    secondPlaceDisp.text = "2. ";
                    secondPlaceScore.text = string.Empty;

                    thirdPlaceDisp.text = "3. ";
                    thirdPlaceScore.text = string.Empty;

                    fourthPlaceDisp.text = "4. ";
                    fourthPlaceScore.text = string.Empty;

                    fifthPlaceDisp.text = "5. ";
                    fifthPlaceScore.text = string.Empty;

                    firstPlayer = string.Empty;
                    firstPlaceScoreNum = 0;

                    secondPlayer = string.Empty;
                    secondPlaceScoreNum = 0;

                    thirdPlayer = string.Empty;
                    thirdPlaceScoreNum = 0;

                    fourthPlayer = string.Empty;
                    fourthPlaceScoreNum = 0;

                    fifthPlayer = string.Empty;
                    fifthPlaceScoreNum = 0;

                    previousListSize = PhotonNetwork.playerList.Length;
                }
                
                List<int> playerScoresList = new List<int>(); //keeps track of every players's score
                List<string> playerNamesList = new List<string>(); //keeps track of every player's name in order of whatever

                foreach (PhotonPlayer player in PhotonNetwork.playerList) //adds every player's score
                {
					playerScoresList.Add(player.GetScore());
					playerNamesList.Add(player.name);
                }

                // The ranks start empty on every poll. Each score goes into the first rank it
                // matches or beats and shifts that rank's holder and the ones below down a rank.
                // With [3, 5], the 5 takes first and moves 3 to second; with [5, 5], both show.
                firstPlayer = secondPlayer = thirdPlayer = fourthPlayer = fifthPlayer = string.Empty;
                firstPlaceScoreNum = secondPlaceScoreNum = thirdPlaceScoreNum = fourthPlaceScoreNum = fifthPlaceScoreNum = 0;
                for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
                {
                    if (playerScoresList[i] >= firstPlaceScoreNum)
                    {
						fifthPlaceScoreNum = fourthPlaceScoreNum; fifthPlayer = fourthPlayer;
						fourthPlaceScoreNum = thirdPlaceScoreNum; fourthPlayer = thirdPlayer;
						thirdPlaceScoreNum = secondPlaceScoreNum; thirdPlayer = secondPlayer;
						secondPlaceScoreNum = firstPlaceScoreNum; secondPlayer = firstPlayer;
						firstPlaceScoreNum = playerScoresList[i];
						firstPlayer = playerNamesList[i];
                    }
					else if (playerScoresList[i] <= firstPlaceScoreNum && playerScoresList[i] >= secondPlaceScoreNum)
					{
						fifthPlaceScoreNum = fourthPlaceScoreNum; fifthPlayer = fourthPlayer;
						fourthPlaceScoreNum = thirdPlaceScoreNum; fourthPlayer = thirdPlayer;
						thirdPlaceScoreNum = secondPlaceScoreNum; thirdPlayer = secondPlayer;
						secondPlaceScoreNum = playerScoresList[i];
						secondPlayer = playerNamesList[i];
					} 

					else if (playerScoresList[i] <= secondPlaceScoreNum && playerScoresList[i] >= thirdPlaceScoreNum)
					{
						fifthPlaceScoreNum = fourthPlaceScoreNum; fifthPlayer = fourthPlayer;
						fourthPlaceScoreNum = thirdPlaceScoreNum; fourthPlayer = thirdPlayer;
						thirdPlaceScoreNum = playerScoresList[i];
						thirdPlayer = playerNamesList[i];
					} 

					else if (playerScoresList[i] <= thirdPlaceScoreNum && playerScoresList[i] >= fourthPlaceScoreNum)
					{
						fifthPlaceScoreNum = fourthPlaceScoreNum; fifthPlayer = fourthPlayer;
						fourthPlaceScoreNum = playerScoresList[i];
						fourthPlayer = playerNamesList[i];
					}
					else if (playerScoresList[i] <= fourthPlaceScoreNum && playerScoresList[i] >= fifthPlaceScoreNum)
					{
						fifthPlaceScoreNum = playerScoresList[i];
						fifthPlayer = playerNamesList[i];
					}
                }

				topFiveNames[0] = firstPlayer;
				topFiveNames[1] = secondPlayer;
				topFiveNames[2] = thirdPlayer;
				topFiveNames[3] = fourthPlayer;
				topFiveNames[4] = fifthPlayer;

				topFiveScores[0] = firstPlaceScoreNum;
				topFiveScores[1] = secondPlaceScoreNum;
				topFiveScores[2] = thirdPlaceScoreNum;
				topFiveScores[3] = fourthPlaceScoreNum;
				topFiveScores[4] = fifthPlaceScoreNum;

                // A row is written only when its name is set and differs from the row above, so
                // one name never fills two consecutive rows. A skipped row keeps whatever text it
                // already had.
                if (firstPlayer != null) //sets displayed names to whatever player is first place
                {
					firstPlaceDisp.text = "1. " + topFiveNames[0];
					firstPlaceScore.text = topFiveScores[0].ToString();
                }

				if (secondPlayer != null && topFiveNames[1] != topFiveNames[0]) //sets displayed names to whatever player is second place
				{
					secondPlaceDisp.text = "2. " + topFiveNames[1];
					secondPlaceScore.text = topFiveScores[1].ToString();
				}

				if (thirdPlayer != null && topFiveNames[2] != topFiveNames[1]) 
				{
					thirdPlaceDisp.text = "3. " + topFiveNames[2];
					thirdPlaceScore.text = topFiveScores[2].ToString();
				}
				if (fourthPlayer != null && topFiveNames[3] != topFiveNames[2])
				{
					fourthPlaceDisp.text = "4. " + topFiveNames[3];
					fourthPlaceScore.text = topFiveScores[3].ToString();
				}
				if (fifthPlayer != null && topFiveNames[4] != topFiveNames[3])
				{
					fifthPlaceDisp.text = "5. " + topFiveNames[4];
					fifthPlaceScore.text = topFiveScores[4].ToString();
				}
            }
        }

        //game logic
        void OnTriggerEnter2D(Collider2D c)
        {
                // Each entry into a WhiteGrid trigger adds one point through the score manager.
                if (c.tag == "WhiteGrid")
                {
                        playerScoreMgr.scorePickup();
                        scoreAnim.Play("ScaleText"); //scales the player score whenever they pick up a drip

                }

                // The vehicle dies on contact with any trail tagged Trail, another PlayerControl
                // object, the dead zone, or bot trails 2 to 11.
                if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone" || c.tag == "BotTrail2" 
			|| c.tag == "BotTrail3" || c.tag == "BotTrail4" || c.tag == "BotTrail5" || c.tag == "BotTrail6"
			|| c.tag == "BotTrail7" || c.tag == "BotTrail8" || c.tag == "BotTrail9" || c.tag == "BotTrail10"
			|| c.tag == "BotTrail11")
                {
                        // The isDead guard makes the death sequence run once even when several
                        // fatal contacts arrive, so this handler starts LoadMainMenu only once.
                        if (!isDead)
                        {
                                isDead = true;
                                particle.Play();

                                if (PlayerPrefs.GetInt("sfx") == 1)
                                {
                                        audioSource.PlayOneShot(death);
                                }

                                // The direction flags stay set, so MovePlayer keeps calling
                                // MovePosition with a zero step until the scene changes.
                                playerSpeed = 0;
                                playerSpriteAnim.Play("FadeSpriteOut");



                                StartCoroutine(LoadMainMenu());
							   
                        }
                }
        }

        /// <summary>
        /// Raises speed by a quarter and zooms the camera out by 20 × 0.2 = 4 units over about 0.5
        /// s, then restores speed and zooms back in the same way. For example, 0.17 becomes 0.2125
        /// and then 0.17 again. The division returns the earlier value only if nothing changed
        /// playerSpeed in between; a speed set to 0 by death stays 0.
        /// </summary>
        IEnumerator AnimateCamera()
        {

                playerSpeed = playerSpeed * 1.25f;

                for (int step = 0; step < 20; step++)
                {
                        cam.orthographicSize += 0.2f;
                        yield return new WaitForSeconds(0.025f);
                }

                playerSpeed = playerSpeed / 1.25f;

                for (int step = 0; step < 20; step++)
                {
                        cam.orthographicSize -= 0.2f;
                        yield return new WaitForSeconds(0.025f);
                }
        }

        IEnumerator LoadMainMenu()
        {
                // The static score is cleared before the wait, so the next run counts from 0.
                // Scene build index 1 loads after two seconds, while the death particles and fade
                // play.
                OfflineScoreManager.score = 0;
                yield return new WaitForSeconds(2f);
                SceneManager.LoadScene(1);
        }

		/// <summary>
		/// Only records that 4 seconds have passed since Awake.
		/// </summary>
		IEnumerator Wait4sec()
		{
			yield return new WaitForSeconds(4f);

			wait4 = true;
		}

		/// <summary>
		/// While isSet is true, the pointer handlers ignore input. During the first 4 seconds this
		/// drops any tap that comes less than 0.3 s after an accepted one.
		/// </summary>
		IEnumerator TapFix()
		{
			isSet = true;
			yield return new WaitForSeconds(0.3f);
			isSet = false;
		}
	


		/// <summary>
		/// Turns counter-clockwise relative to the heading: up to left, left to down, down to
		/// right, right to up. Nothing happens while dead or during a TapFix window.
		/// </summary>
		public void OnPointerDownLeft()
		{
			if (!isDead && !isSet)
			{
				if(!wait4)
				{
					StartCoroutine("TapFix");
				}

				if (goingUp)
				{
					goingUp = false;
					goingLeft = true;
					this.playerAnim.Play("TurnLeftFromUp");
				}

				else if (goingRight)
				{
					goingRight = false;
					goingUp = true;
					this.playerAnim.Play("TurnLeftFromRight");
				}

				else if (goingDown)
				{
					goingDown = false;
					goingRight = true;
					this.playerAnim.Play("TurnLeftFromDown");
				}

				else if (goingLeft)
				{
					goingLeft = false;
					goingDown = true;
					this.playerAnim.Play("TurnLeftFromLeft");
				}
			}

		}

		/// <summary>
		/// Clockwise counterpart: up to right, right to down, down to left, left to up.
		/// </summary>
		public void OnPointerDownRight()
		{
			if (!isDead && !isSet)
			{
				if(!wait4)
				{
					StartCoroutine("TapFix");
				}
				if (goingUp)
				{
					goingUp = false;
					goingRight = true;
					this.playerAnim.Play("TurnRightFromUp");
				}

				else if (goingRight)
				{
					goingRight = false;
					goingDown = true;
					this.playerAnim.Play("TurnRightFromRight");
				}

				else if (goingDown)
				{
					goingDown = false;
					goingLeft = true;
					this.playerAnim.Play("TurnRightFromDown");
				}

				else if (goingLeft)
				{
					goingLeft = false;
					goingUp = true;
					this.playerAnim.Play("TurnRightFromLeft");
				}
			}
		}

		void FixedUpdate()
		{
			MovePlayer();
		}

		public void MovePlayer()
		{
			// Counts consecutive ticks in which the body has not moved. Every direction branch
			// resets the count in the same call, so it reaches 5, and the menu is loaded, only on
			// ticks where no direction flag is set.
			if (myRigidBody.position == previousPlayerPos)
			{
				previousPositionCount++;
				if (previousPositionCount == 5)
				{
					StartCoroutine(LoadMainMenu());
				}
			}

			if (goingUp)
			{				
				// One tick moves playerSpeed units along the heading.
				myRigidBody.MovePosition(myRigidBody.position + (Vector2.up * playerSpeed));
				previousPositionCount = 0;
			}

			else if (goingRight)
			{
				myRigidBody.MovePosition(myRigidBody.position + (Vector2.right * playerSpeed));
				previousPositionCount = 0;

			}

			else if (goingDown)
			{
				myRigidBody.MovePosition(myRigidBody.position + (-Vector2.up * playerSpeed));
				previousPositionCount = 0;

			}

			else if (goingLeft)
			{
				myRigidBody.MovePosition(myRigidBody.position + (-Vector2.right * playerSpeed));
				previousPositionCount = 0;

			}
			// MovePosition takes effect in the following simulation step, so this still reads the
			// position from before this tick's move. The next tick compares against that value.
			previousPlayerPos = myRigidBody.position;
		}

		Vector2 previousPlayerPos;

		/// <summary>
		/// These handlers set an absolute direction. Left and Right act only while moving
		/// vertically, and Up and Down only while moving horizontally, so a press never reverses
		/// the vehicle. The animation names the turn relative to the heading, so heading down and
		/// pressing left plays a right turn. Unlike the pointer handlers, these check neither
		/// isDead nor isSet.
		/// </summary>
		public void ControllerLeft()
		{
			if (goingUp)
			{
				goingUp = false;
				goingLeft = true;
				this.playerAnim.Play("TurnLeftFromUp");
			}

			else if (goingDown)
			{
				goingDown = false;
				goingLeft = true;
				this.playerAnim.Play("TurnRightFromDown");
			}

		}

		public void ControllerRight()
		{
			if (goingUp)
			{
				goingUp = false;
				goingRight = true;
				this.playerAnim.Play("TurnRightFromUp");
			}

			else if (goingDown)
			{
				goingDown = false;
				goingRight = true;
				this.playerAnim.Play("TurnLeftFromDown");

			}
		}
			
		/// <summary>
		/// Only acts while moving horizontally. Heading left, up is a right turn; heading right, it
		/// is a left turn.
		/// </summary>
		public void ControllerUp()
		{
			if (goingLeft)
			{
				goingLeft = false;
				goingUp = true;
				this.playerAnim.Play("TurnRightFromLeft");
			}

			else if (goingRight)
			{
				goingRight = false;
				goingUp = true;
				this.playerAnim.Play("TurnLeftFromRight");
			}

		}

		public void ControllerDown()
		{
			if (goingLeft)
			{
				goingLeft = false;
				goingDown = true;
				this.playerAnim.Play("TurnLeftFromLeft");
			}

			else if (goingRight)
			{
				goingRight = false;
				goingDown = true;
				this.playerAnim.Play("TurnRightFromRight");
			}

		}

		private int thisInt = 1;

		
		/// <summary>
		/// Swipe state: the start position in screen pixels and the start time come from the last
		/// Began touch. A swipe must cover more than 50 pixels in under 0.5 seconds.
		/// </summary>
		private Vector2 fingerStartPos = Vector2.zero;
		private float minSwipeDist = 50.0f;
		private float maxSwipeTime = 0.5f;
		private Touch initialTouch = new Touch();
		private float fingerStartTime = 0.0f;
		private bool isSwipe = false;
		private float distance;
		private bool hasSwiped;



		void Update()
		{
			// Read only when the Swipe preference is 1. All touches share one start position and
			// time, so a second finger's Began overwrites the first's.
			if (Input.touchCount > 0 && PlayerPrefs.GetInt("Swipe") == 1)
			{
				foreach (Touch touch in Input.touches)
				{
					switch (touch.phase)
					{
					case TouchPhase.Began:
						isSwipe = true;

						fingerStartTime = Time.time;
						fingerStartPos = touch.position;

						break;
					case TouchPhase.Canceled:
						isSwipe = false;
						break;
					case TouchPhase.Ended:

						float gestureTime = Time.time - fingerStartTime;
						float gestureDist = (touch.position - fingerStartPos).magnitude;

						// Example: a touch from (100, 200) to (180, 230) in 0.3 s covers about
						// 85.4 pixels, which is over 50, so it counts. Since |80| > |30| it is
						// horizontal, and positive x makes it a right swipe. Equal |x| and |y|
						// count as vertical.
						if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
						{                                                                     
							Vector2 direction = touch.position - fingerStartPos;
							Vector2 swipeType = Vector2.zero;

							if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
							{
								swipeType = Vector2.right * Mathf.Sign(direction.x);
							}
							else
							{
								swipeType = Vector2.up * Mathf.Sign(direction.y);
							}

							// Swipes follow the same absolute rules as the Controller handlers, so
							// a swipe along the current axis of travel changes nothing.
							if (swipeType.x != 0.0f)
							{
								if (swipeType.x > 0.0f)
								{
									// MOVE RIGHT HERE
									if (goingUp)
									{
										goingUp = false;
										goingRight = true;
										this.playerAnim.Play("TurnRightFromUp");
									}

									else if (goingDown)
									{
										goingDown = false;
										goingRight = true;
										this.playerAnim.Play("TurnLeftFromDown");
									}
								}
								else
								{
									// MOVE LEFT HERE
									if (goingUp)
									{
										goingUp = false;
										goingLeft = true;
										this.playerAnim.Play("TurnLeftFromUp");
										// TO LEFT
									}

									else if (goingDown)
									{
										goingDown = false;
										goingLeft = true;
										this.playerAnim.Play("TurnRightFromDown");
									}
								}
							}

							if (swipeType.y != 0.0f)
							{
								if (swipeType.y > 0.0f)
								{
									// MOVE FORWARD HERE
									if (goingLeft)
									{
										goingLeft = false;
										goingUp = true;
										this.playerAnim.Play("TurnRightFromLeft");

									}

									else if (goingRight)
									{
										goingRight = false;
										goingUp = true;
										this.playerAnim.Play("TurnLeftFromRight");
									}
								}
								else
								{
									// MOVE DOWN OR BACKWARDS HERE
									if (goingLeft)
									{
										goingLeft = false;
										goingDown = true;
										this.playerAnim.Play("TurnLeftFromLeft");
									}

									else if (goingRight)
									{
										goingRight = false;
										goingDown = true;
										this.playerAnim.Play("TurnRightFromRight");
									}

								}
							}
						}
						break;
					}
				}
			} 
		}      
	
    }
