/*
 * Controls one player avatar over the Photon network. The owning client steers it by swipe,
 * on-screen turn buttons or direction-pad calls and moves it each physics step, while other
 * clients replay the streamed direction and position. Start sets up the camera, HUD, trail and
 * controls from PlayerPrefs, then launches coroutines that bind this player's trail object, resend
 * trail state, name and skin every two seconds, and poll a top-three scoreboard. Steering only
 * swaps four heading flags and the rigidbody rotation; MovePlayer feeds those flags through a
 * six-step delay buffer, and OnPhotonSerializeView streams a buffer entry, the death flag and the
 * position. Trigger contacts charge and fire speed boosts, start power-ups, hand out kill score
 * through RPCs, and on death end the round and return to the menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Runs on every copy of a player; photonView.isMine separates the owning client, which simulates
/// and sends, from remote copies, which receive and replay.
/// </summary>
public class Player : Photon.PunBehaviour {

    /// <summary>
    /// Set once a 1v1 win has been shown; it then stops OnTriggerEnter2D from starting displayLoss
    /// and stops OnPhotonPlayerDisconnected from showing a second win.
    /// </summary>
    private bool runOnce = false;

    /// <summary>
    /// Set by the owner on death and streamed to remote copies, which overwrite it from each
    /// received packet. Swipe input and the left/right buttons ignore input once it is true.
    /// </summary>
    public bool isDead = false;
    public GameObject playerSprite;
    public Rigidbody2D myRigidBody;
    /// <summary>
    /// Distance moved per MovePlayer or SyncedMovement call, not per second. AnimateCamera triples
    /// it during a boost and death sets it to 0.
    /// </summary>
    public float playerSpeed = 0.25f;

    public ParticleSystem deathParticle;

    public Animation playerAnim;


    public Transform myTransform;

    /// <summary>
    /// Start sets goingUp, and each turn handler clears the current flag as it sets another, so one
    /// flag is true at a time. MovePlayer maps them to codes 0 up, 1 down, 2 left, 3 right.
    /// </summary>
    bool goingUp;
    bool goingDown;
    bool goingLeft;
    bool goingRight;
    public GameObject myCamera;
    public GameObject myCanvas;

    /// <summary>
    /// The left/right button handlers do nothing while this is true.
    /// </summary>
    bool isSet = false;

    public Camera cam;

    GameObject MainMenuCam;
   
    public Animation scoreAnim;

    public Animation TrailKillAnim;

    public Text speedText;

    public Text TrailKillText;

    int previousPositionCount;

    /// <summary>
    /// Player count seen at the last scoreboard poll; a change makes updateScoreBoard blank all
    /// rows before re-ranking.
    /// </summary>
    int previousListSize;


    bool dispInit = false;

    Text firstPlaceDisp;
    Text secondPlaceDisp;
    Text thirdPlaceDisp;

    Text firstPlaceScore;
    Text secondPlaceScore;
    Text thirdPlaceScore;

    public Text playerNameText;

    /// <summary>
    /// Working rank values for updateScoreBoard; each poll resets them to 0 and empty names before
    /// ranking.
    /// </summary>
    int firstPlaceScoreNum = -1;
    int secondPlaceScoreNum = -1;
    int thirdPlaceScoreNum = -1;
    string firstPlayer;
    string secondPlayer;
    string thirdPlayer;

    string[] topThreeNames;
    int[] topThreeScores;


    public PlayerScoreManager playerScoreMgr;

    public GameObject[] playerTrails;



    float prevListSizeForTrails;

    public AudioSource audioSource;
    public AudioClip speedBoostSound;
    public AudioClip powerUpSound;

    public AudioClip death;

    bool doneOnce;



    public Animation playerSpriteAnim;

    public Animation powerUpAnim;
    public CustomizePowerUpColor pwrUp;


    public GameObject crownImage;
    bool crownActive = false;

    bool isBoosting = false;

    bool winAdded = false;

    public Text winlossText;

    public GameObject nameCanvas;

    public Text nameText;

    public Player playerController;

    public RacecarTrail trailController;

    public CustomizeCharacter2 customChar;

    public CustomizeTrail customTrail;


    public PolygonCollider2D playerPolygonCollider2D;
    
    // This is the position the player object with trail follows

    Vector2 pos = new Vector2();

    Quaternion rot = new Quaternion();

    int rotDirection;

    float syncTime = 0f;


    bool OnevOneOpponentDied = false;

    /// <summary>
    /// Set by displayLoss; blocks displayWin and OnPhotonPlayerDisconnected from declaring a win
    /// for a player who has already lost.
    /// </summary>
    bool youLost = false;

    Vector2 previousPlayerPos = default(Vector2);

    private double lastSynchronizationTime = 0.000001;


    Vector2 syncEndPosition = Vector2.zero;

    /// <summary>
    /// On remote copies, the direction code last received from the owner; SyncedMovement steps in
    /// this direction every frame.
    /// </summary>
    int previousMoveDirection = 0;

    /// <summary>
    /// Delay line of direction codes, seeded with six zeros in Start. MovePlayer appends the
    /// current heading and moves by index 0, so a turn reaches the rigidbody six physics steps
    /// after it is made.
    /// </summary>
    List<int> bufferedMoveList;

    Vector2 fingerStartPos = Vector2.zero;

    float fingerStartTime = 0.0f;

    bool isSwipe = false;

    /// <summary>
    /// A touch counts as a swipe only if it ends within maxSwipeTime seconds of starting and
    /// travels more than minSwipeDist screen pixels.
    /// </summary>
    float minSwipeDist = 50f;

    float maxSwipeTime =  0.5f;

    float distance = 0f;
    bool hasSwiped = false;

    Touch initialTouch = new Touch();

    public Animation SpeedBoostButtonAnim;
    /// <summary>
    /// Set when boostCharge reaches 10; while set, grid pickups stop charging, and AnimateCamera
    /// clears it after a regular boost.
    /// </summary>
    bool boostReady = false;

    public Animation X3TrailButtonAnim;
    bool X3TrailReady = false;

    public Animation X3FuelButtonAnim;

    /// <summary>
    /// Static, so every Player instance in the scene shares it; true for 10 seconds after an X2Fuel
    /// pickup and cleared on death.
    /// </summary>
    public static bool x3fuelBool = false;

    int x3Int;

    bool ifFirstJoin = true;

    /// <summary>
    /// Marks a boost started by a power-up; SpeedBoost lets such a boost fire without a full
    /// charge, and AnimateCamera clears the flag.
    /// </summary>
    bool boostingAlready = false;

    /// <summary>
    /// Set by SpeedBoost on any call made without a power-up. A regular boost empties boostCharge
    /// and plays the used clip; the flag stays set until AnimateCamera finishes.
    /// </summary>
    bool regularBoost = false;

    public Animation speedTextAnim;

    /// <summary>
    /// Number of WhiteGrid pickups toward a boost, from 0 to 10; a regular boost needs exactly 10.
    /// </summary>
    int boostCharge;

    public GameObject leftButtonGO;
    public GameObject rightButtonGO;

    public GameObject controllerGO;

    public Animation CameraAnim;

    /// <summary>
    /// True from the start of a speed increase until 0.2 s after it ends; blocks new boosts and
    /// grid charging.
    /// </summary>
    bool inBoost;

    void Start()
    {
        // Pairing with a trail relies on trail objects spawned over the network, so it runs only
        // online.
        if (!NetworkManager.offlineMode)
        {
            StartCoroutine("trailGrab");
        }
        crownImage.SetActive(false);

        // Only the owner activates its camera, HUD canvas and controller; remote copies never
        // activate them here.
        if (photonView.isMine)
        {

            //for finding the camera //
            myCamera.SetActive(true);

            //found myCanvas//
            myCanvas.SetActive(true);

            if (!NetworkManager.offlineMode)
            {
                //enable the referenced player coming in
                playerController.enabled = true;
            }

            else
            {
                // Offline, the controller is enabled after OfflineEnum's one-second delay instead
                // of at once.
                StartCoroutine("OfflineEnum");
            }
            trailController.enabled = true;

            // The floating name tag is hidden on the owner's own avatar; other clients fill in
            // theirs through playerNameTag.
            nameCanvas.SetActive(false);
            nameText.enabled = false;

        }

        // Removes the menu scene's camera tagged MainMenuCamera so the player camera takes over.
        MainMenuCam = GameObject.FindGameObjectWithTag("MainMenuCamera");
        Destroy(MainMenuCam);

        // PlayerPrefs values chosen in the menu decide which controls appear: 1 under LeftRight
        // shows the turn buttons, 1 under Controller shows the direction pad.
        if (PlayerPrefs.GetInt("LeftRight") == 1)
        {
            leftButtonGO.SetActive(true);
            rightButtonGO.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Controller") == 1)
        {
            controllerGO.SetActive(true);
        }


        if (PlayerPrefs.GetInt("1v1mode") == 0)
        {
            // Looked up only outside 1v1 mode; OnTriggerEnter2D plays it under the same check.
            scoreAnim = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Animation>();

        }


        speedTextAnim = GameObject.FindGameObjectWithTag("MaxSpeedText").GetComponent<Animation>();


        // Every player starts heading up, at rotation 0.
        goingUp = true;

        // Six zero entries make the first six physics steps move up regardless of input, and they
        // keep bufferedMoveList[5] readable by OnPhotonSerializeView before MovePlayer has run.
        bufferedMoveList = new List<int>();
        previousMoveDirection = 0;
        bufferedMoveList.Add(0);
        bufferedMoveList.Add(0);
        bufferedMoveList.Add(0);
        bufferedMoveList.Add(0);
        bufferedMoveList.Add(0);
        bufferedMoveList.Add(0);

        myTransform = transform;

        if (photonView.isMine)
        {
            // Only the owner times its own trail start; remote copies are switched on by the
            // activateMyTrail RPC.
            StartCoroutine("trailActivate");
        }


        if (!NetworkManager.offlineMode)
        {

            // The scoreboard runs only outside 1v1, while the 2-second state rebroadcast runs in
            // both modes.
            if (PlayerPrefs.GetInt("1v1mode") == 0)
            {
                StartCoroutine("updateScoreBoard");

            }
                

            StartCoroutine("activateTrails");
        }



    }



    /// <summary>
    /// Owner movement runs at the fixed physics rate, so speed per second depends on the timestep;
    /// for example, 0.25 per step at 50 steps a second is 12.5 units a second.
    /// </summary>
    void FixedUpdate()
    {
        if (photonView.isMine)
        {
            MovePlayer();
        }
    }

    void Update()
    {
        // Remote copies advance in Update, once per rendered frame, using the last streamed data.
        if (!photonView.isMine)
        {
            if (!NetworkManager.offlineMode)
            {
                SyncedMovement();
            }
        }

        // Swipe steering applies only to the owner, online, with the Swipe preference set to 1 and
        // the player alive; each touch in the frame is handled on its own.
        if (photonView.isMine && !NetworkManager.offlineMode && Input.touchCount > 0 && PlayerPrefs.GetInt("Swipe") == 1 && isDead == false)
        {
            foreach (Touch touch in Input.touches)
            {

                if (touch.phase == TouchPhase.Began)
                {
                    // Records when and where the touch began, so the end phase can measure
                    // duration and distance.
                    isSwipe = true;
                    fingerStartTime = Time.time;
                    fingerStartPos = touch.position;
                }

                else if (touch.phase == TouchPhase.Canceled)
                {
                    isSwipe = false;
                }


                else if (touch.phase == TouchPhase.Ended)
                {

                    // Example: a touch from (100,200) to (220,170) lasting 0.3 s covers about 124
                    // pixels, which is above 50, so it counts; |120| > |-30| makes it a rightward
                    // swipe.
                    float swipeTime = Time.time - fingerStartTime;
                    float swipeDist = (touch.position - fingerStartPos).magnitude;

                    if ((isSwipe) && (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist))
                    {


                        //swipe success

                        Vector2 dir = touch.position - fingerStartPos;


                        Vector2 swipeType = Vector2.zero;

                        if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
                        {
                            //left/right
                            swipeType = Vector2.right * Mathf.Sign(dir.x);
                        }

                        else
                        {
                            //up/down
                            swipeType = Vector2.up * Mathf.Sign(dir.y);

                        }

                        // A horizontal swipe turns only a player heading up or down, and a
                        // vertical swipe turns only one heading left or right, so a swipe can
                        // never reverse the heading. Rotations are -90 right, -270 left, 0 up,
                        // -180 down.
                        if (swipeType.x != 0)
                        {
                            if (swipeType.x > 0)
                            {
                                if (goingUp)
                                {
                                    goingUp = false;
                                    goingRight = true;
                                    myRigidBody.rotation = -90;
                                }

                                else if (goingDown)
                                {
                                    goingDown = false;
                                    goingRight = true;
                                    myRigidBody.rotation = -90;

                                }


                            }

                            else
                            {
                                if (goingUp)
                                {
                                    goingUp = false;
                                    goingLeft = true;
                                    myRigidBody.rotation = -270;
                                }

                                else if (goingDown)
                                {
                                    goingDown = false;
                                    goingLeft = true;
                                    myRigidBody.rotation = -270;
                                }

                            }

                        }

                        if (swipeType.y != 0)
                        {
                            if (swipeType.y > 0)
                            {

                                if (goingLeft)
                                {
                                    goingLeft = false;
                                    goingUp = true;
                                    myRigidBody.rotation = 0;
                                }

                                else if (goingRight)
                                {
                                    goingRight = false;
                                    goingUp = true;
                                    myRigidBody.rotation = 0;
                                }
                            }

                            else
                            {
                                if (goingLeft)
                                {
                                    goingLeft = false;
                                    goingDown = true;
                                    myRigidBody.rotation = -180;
                                }

                                else if (goingRight)
                                {
                                    goingRight = false;
                                    goingDown = true;
                                    myRigidBody.rotation = -180;
                                }
                            }
                        }

                    }

                }

            }
        }
    }


    /// <summary>
    /// Pairs this player with the trail object whose PhotonView ID is exactly one above its own,
    /// e.g. player view 1001 with trail 1002. The RacecarTrail is pointed at that object's
    /// position, mesh filter, a fresh mesh, material and polygon collider, with lifetime 0 until
    /// trailActivate or activateMyTrail raises it.
    /// </summary>
    IEnumerator trailGrab()
    {
        
        playerTrails = GameObject.FindGameObjectsWithTag("Trail");
    
        foreach (GameObject trail in playerTrails)
        {
            if (trail.GetPhotonView().viewID - 1 == photonView.viewID)
            {

                //setting the trails so that players can have their own trails
                                
                trailController.lifeTime = 0;
                trailController.transform.position = trail.transform.position;

                trailController.meshFilter = trail.GetComponent<MeshFilter>();

                Mesh newMesh = new Mesh();
                trail.GetComponent<MeshFilter>().mesh = newMesh;

                trailController.mesh = newMesh;

                trailController.trailMaterial = trail.GetComponent<Renderer>().material;

                trailController.collider = trail.GetComponent<PolygonCollider2D>();

                trailController.collider.SetPath(0, null);

                // Applies the local CustomizeCharacter2.playerInt look; on remote copies that
                // shows the local player's choice until changePlayerSkin arrives.
                customTrail.DisplayNumber(CustomizeCharacter2.playerInt);

            }

        }

        // ActivateBoxCollider is started only from here, so the player's collider is enabled only
        // when trailGrab runs.
        StartCoroutine("ActivateBoxCollider");

        yield return new WaitForSeconds(1f);

    }

    /// <summary>
    /// Both waits can apply: with 1v1mode and onlinemode both set to 1, the trail starts after 7
    /// seconds. Lifetime 4 is the normal length that death and X3TrailEnum also restore.
    /// </summary>
    IEnumerator trailActivate()
    {

        if (PlayerPrefs.GetInt("1v1mode") == 1)
        {
            yield return new WaitForSeconds(3f);
        }

        if (PlayerPrefs.GetInt("onlinemode") == 1)
        {
            yield return new WaitForSeconds(4f);  // wait a little while so player spawns somewhere before initializing the trail
        }

        trailController.lifeTime = 4;
        // Targets Others because the owner has already set its own lifetime on the line above.
        photonView.RPC("activateMyTrail", PhotonTargets.Others);
    }


    /// <summary>
    /// Owner-only loop that runs for the object's whole life: every 2 seconds it resends trail
    /// activation, the stored player name and the chosen skin, so clients that joined since the
    /// last send also receive them.
    /// </summary>
    IEnumerator activateTrails()
    {
        if (photonView.isMine)
        {

            while (true)
            {
                yield return new WaitForSeconds(2);

                photonView.RPC("activateMyTrail", PhotonTargets.Others);

                photonView.RPC("playerNameTag", PhotonTargets.Others, PlayerPrefs.GetString("Player Name"));

                photonView.RPC("changePlayerSkin", PhotonTargets.Others, CustomizeCharacter2.playerInt);

                prevListSizeForTrails = PhotonNetwork.playerList.Length;

            }
        }
    }



    /// <summary>
    /// Photon calls this on each serialization tick. The write order and types (int direction, bool
    /// isDead, Vector2 position, int rotation value) must match the read order exactly, because the
    /// stream is read by position.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

        if (!NetworkManager.offlineMode)
        {
            // bufferedMoveList[5] is the heading appended one MovePlayer call before the newest,
            // not index 0 that the owner is applying now, so the direction remote copies replay
            // can run about five steps ahead of the owner's delayed move.
            if (stream.isWriting)
            {
                //We own this player: send the others our data

                //This sends the current move Direction

                stream.SendNext(bufferedMoveList[5]);

                stream.SendNext(isDead);

                stream.SendNext(myRigidBody.position);

                stream.SendNext(rotDirection);



            }
            else
            {

                //Network player, receive data
                previousMoveDirection = (int)stream.ReceiveNext();

                isDead = (bool)stream.ReceiveNext();

                pos = (Vector2)stream.ReceiveNext();

                rotDirection = (int)stream.ReceiveNext();

            }
        }
    }

    /// <summary>
    /// Snaps the rigidbody to the last received position at once; the 20-second wait after it has
    /// no further effect.
    /// </summary>
    IEnumerator syncNetPos()
    {
        myRigidBody.position = pos;
        yield return new WaitForSeconds(20f);
    }

    /// <summary>
    /// Each frame it snaps the rigidbody to the last streamed position, then asks for one
    /// playerSpeed step along the received direction code and sets the matching rotation; a code
    /// outside 0 to 3 moves nothing.
    /// </summary>
    void SyncedMovement()
    {
        StartCoroutine(syncNetPos());

        if (previousMoveDirection == 0)
        {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.up * playerSpeed);
            myRigidBody.rotation = 0;

        }

        else if (previousMoveDirection == 1)
        {
            myRigidBody.MovePosition(myRigidBody.position + -Vector2.up * playerSpeed);
            myRigidBody.rotation = -180;

        }

        else if (previousMoveDirection == 2)
        {
            myRigidBody.MovePosition(myRigidBody.position + -Vector2.right * playerSpeed);
            myRigidBody.rotation = -270;

        }

        else if (previousMoveDirection == 3)
        {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.right * playerSpeed);
            myRigidBody.rotation = -90;
        }
    }

 
    public void MovePlayer()
    {
        //This is so that when the player is moving up, we can move in one hop when the player presses a button

        if (bufferedMoveList.Count >= 7)
        {
            // Once seven entries are held, every entry shifts down one and the seventh is dropped,
            // leaving six, and the append below brings it back to seven. A heading appended at
            // index 6 reaches index 0 after six more calls. The first call finds only the six
            // seeded entries and skips the shift.
            bufferedMoveList[0] = bufferedMoveList[1];
            bufferedMoveList[1] = bufferedMoveList[2];
            bufferedMoveList[2] = bufferedMoveList[3];
            bufferedMoveList[3] = bufferedMoveList[4];
            bufferedMoveList[4] = bufferedMoveList[5];
            bufferedMoveList[5] = bufferedMoveList[6];
            bufferedMoveList.RemoveAt(6); //6 = max buffer size + 1
        }

        if (goingUp) // 0, up
        {
            bufferedMoveList.Add(0);
        }
        else if (goingDown) // 1, down
        {
            bufferedMoveList.Add(1);
        }
        else if (goingLeft) // 2, left
        {
            bufferedMoveList.Add(2);

        }
        else if (goingRight) //3, right
        {
            bufferedMoveList.Add(3);

        }

        //NOW HERE, WE CHECK OUR PREVIOUS MOVEMENT FIRST, THEN EXECUTE

        if (bufferedMoveList[0] == 0)
        {
            //ok we were previously going UP
            myRigidBody.MovePosition(myRigidBody.position + Vector2.up * playerSpeed);
        }

        else if (bufferedMoveList[0] == 1)
        {
            myRigidBody.MovePosition(myRigidBody.position + -Vector2.up * playerSpeed);
        }

        else if (bufferedMoveList[0] == 2)
        {
            myRigidBody.MovePosition(myRigidBody.position + -Vector2.right * playerSpeed);
        }

        else if (bufferedMoveList[0] == 3)
        {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.right * playerSpeed);
        }
        
    }

    /// <summary>
    /// Finds the six scoreboard Text objects by tag once and caches them; dispInit stops later
    /// polls from searching again. In 1v1 mode nothing is looked up.
    /// </summary>
    void InitDisplays()
    {
        if (!dispInit && PlayerPrefs.GetInt("1v1mode") == 0)
        {
            firstPlaceDisp = GameObject.FindGameObjectWithTag("FirstDisplay").GetComponent<Text>();
            secondPlaceDisp = GameObject.FindGameObjectWithTag("SecondDisplay").GetComponent<Text>();
            thirdPlaceDisp = GameObject.FindGameObjectWithTag("ThirdDisplay").GetComponent<Text>();

            firstPlaceScore = GameObject.FindGameObjectWithTag("FirstScore").GetComponent<Text>();
            secondPlaceScore = GameObject.FindGameObjectWithTag("SecondScore").GetComponent<Text>();
            thirdPlaceScore = GameObject.FindGameObjectWithTag("ThirdScore").GetComponent<Text>();

            dispInit = true;
        }
    }


    /// <summary>
    /// Polls every 4 seconds for the object's whole life, reading each PhotonPlayer's score and
    /// name and writing the top three to the cached Text rows.
    /// </summary>
    IEnumerator updateScoreBoard()
    {
        while (true)
        {
            //YIELD RETURN HERE TO SOLVE LAG ISSUES
            yield return new WaitForSeconds(4f);


            InitDisplays();

            topThreeNames = new string[3];
            topThreeScores = new int[3];

            // When the player count changes, every row is blanked first so a player who left is
            // not left on screen.
            if (previousListSize != PhotonNetwork.playerList.Length)
            {
                firstPlaceDisp.text = "1. ";
                firstPlaceScore.text = "";

                secondPlaceDisp.text = "2. ";
                secondPlaceScore.text = "";

                thirdPlaceDisp.text = "3. ";
                thirdPlaceScore.text = "";

                firstPlayer = "";
                firstPlaceScoreNum = 0;

                secondPlayer = "";
                secondPlaceScoreNum = 0;

                thirdPlayer = "";
                thirdPlaceScoreNum = 0;

                previousListSize = PhotonNetwork.playerList.Length;


            }


            List<int> playerScoresList = new List<int>();
            List<string> playerNamesList = new List<string>();

            // THIS IS WHERE THE FIRST PLACE NAMES AND SCORES PAIR INFORMATION ARE PROCESSED

            foreach(PhotonPlayer player in PhotonNetwork.playerList)
            {
                // Scores and names are built in parallel, so index i in both lists refers to the
                // same entry of playerList.
                playerScoresList.Add(player.GetScore());
                playerNamesList.Add(player.name);
            }

            // the ranks start empty on every poll, and a player who takes a rank moves its holder down
            firstPlayer = secondPlayer = thirdPlayer = "";
            // Only a strictly greater score moves a rank, so scores of 0 or below never place, and
            // a tie with first drops to second. Example, scores 5, 10, 3: 5 takes first; 10 beats
            // it and pushes 5 to second; 3 is below 10 and 5 but above 0, so it takes third,
            // giving 10, 5, 3.
            firstPlaceScoreNum = secondPlaceScoreNum = thirdPlaceScoreNum = 0;
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
            {
                // The >= plus != test amounts to a strict greater-than. Taking first moves the old
                // first to second and the old second to third.
                if (playerScoresList[i] >= firstPlaceScoreNum && playerScoresList[i] != firstPlaceScoreNum)   // if this player has a score greater than curr 1st place, make him 1st
                {
                    thirdPlaceScoreNum = secondPlaceScoreNum; thirdPlayer = secondPlayer;
                    secondPlaceScoreNum = firstPlaceScoreNum; secondPlayer = firstPlayer;
                    firstPlaceScoreNum = playerScoresList[i];
                    firstPlayer = playerNamesList[i];


                    // Only the owning copy changes the crown, comparing the local PhotonPlayer's
                    // name and score with the new leader and mirroring the result to others. If
                    // the names differ but the scores tie, neither branch runs and the crown stays
                    // as it was. The check repeats each time first place changes in the loop, so a
                    // later leader can switch it off again.
                    if (PhotonNetwork.player.name == firstPlayer && PhotonNetwork.player.GetScore() == firstPlaceScoreNum && photonView.isMine)
                    {
                        crownImage.SetActive(true);
                        photonView.RPC("renderCrown", PhotonTargets.Others);
                    }

                    else if (PhotonNetwork.player.name != firstPlayer && PhotonNetwork.player.GetScore() != firstPlaceScoreNum && photonView.isMine)
                    {
                        crownImage.SetActive(false);
                        photonView.RPC("disableCrown", PhotonTargets.Others);
                    }

                }

                //these below check priority in the list

                else if (playerScoresList[i] <= firstPlaceScoreNum && playerScoresList[i] > secondPlaceScoreNum && playerScoresList[i] != secondPlaceScoreNum) // make this person second
                {
                    // Example: scores 20, 20, 5. The second 20 fails the first-place test, then
                    // lands here because it is not above 20 but is above 0, so both players show
                    // 20.
                    thirdPlaceScoreNum = secondPlaceScoreNum; thirdPlayer = secondPlayer;
                    secondPlaceScoreNum = playerScoresList[i];
                    
                    secondPlayer = playerNamesList[i];
                }

                else if (playerScoresList[i] <= secondPlaceScoreNum && playerScoresList[i] > thirdPlaceScoreNum && playerScoresList[i] != thirdPlaceScoreNum) // make this person third
                {
                    // Third place is overwritten without shifting anyone, because nothing ranks
                    // below it.
                    thirdPlaceScoreNum = playerScoresList[i];
                    
                    thirdPlayer = playerNamesList[i];

                }

            }

            // The arrays are rebuilt every poll from the rank fields just before display.
            topThreeNames[0] = firstPlayer;
            topThreeNames[1] = secondPlayer;
            topThreeNames[2] = thirdPlayer;

            topThreeScores[0] = firstPlaceScoreNum;
            topThreeScores[1] = secondPlaceScoreNum;
            topThreeScores[2] = thirdPlaceScoreNum;


            if (firstPlayer != null)
            {
                firstPlaceDisp.text = "1. " + topThreeNames[0];
                firstPlaceScore.text = topThreeScores[0].ToString();

            }

            // A row is written only when its name differs from the row above, so an empty lower
            // rank that matches an empty higher one keeps its old text. Example: a lone player
            // with score 0 never ranks, so row one shows "1. " and 0, and rows two and three are
            // left unchanged.
            if (secondPlayer != null && topThreeNames[1] != topThreeNames[0])
            {
                secondPlaceDisp.text = "2. " + topThreeNames[1];
                secondPlaceScore.text = topThreeScores[1].ToString();

            }

            if (thirdPlayer != null && topThreeNames[2] != topThreeNames[1])
            {
                thirdPlaceDisp.text = "3. " + topThreeNames[2];
                thirdPlaceScore.text = topThreeScores[2].ToString();
            }


        }
    }
    



    /// <summary>
    /// Power-up boost that does not need a charge, plus 10 seconds with the shared x3fuelBool set.
    /// A second pickup inside that window starts another coroutine, and the first one still clears
    /// the flag at its own 10-second mark.
    /// </summary>
    IEnumerator X2FuelEnum()
    {
        boostingAlready = true;
        SpeedBoost();
        X3FuelButtonAnim.Play();
        x3fuelBool = true;
        yield return new WaitForSeconds(10f);
        x3fuelBool = false;

    }

    /// <summary>
    /// Owner-only: fires a power-up boost and sets the trail lifetime to 12 on every client,
    /// sending it once a second ten times in all, then returns every copy to 4 about ten seconds
    /// after pickup.
    /// </summary>
    IEnumerator X3TrailEnum()
    {

        if (photonView.isMine)
        {
            boostingAlready = true;
            SpeedBoost();
            X3TrailButtonAnim.Play();

            // All includes this client, so the owner's own trail also changes through the RPC.
            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 12);

            yield return new WaitForSeconds(1f);

            photonView.RPC("setTrailLength", PhotonTargets.All, 4);

        }


    }

    /// <summary>
    /// Used for the regular boost and by both power-ups. Because &amp;&amp; binds tighter than ||,
    /// it fires when a full charge of 10 is held while alive and no boost is running, or when a
    /// power-up has set boostingAlready and no boost is running; the power-up path skips the isDead
    /// check.
    /// </summary>
    public void SpeedBoost()
    {

        // set this when a power up is entered
        if(boostingAlready == false)
        {
            regularBoost = true;
        }

        if(boostCharge == 10 && isDead == false && inBoost == false || boostingAlready && !inBoost)
        {           

            // Only a regular boost spends the charge; power-up boosts leave it as it is.
            if (regularBoost)
            {
                boostCharge = 0;
            }

            powerUpAnim.Play();

            // Remote copies play the power-up animation tinted by the sender's character
            // preference value.
            photonView.RPC("PowerUpAnim", PhotonTargets.Others, PlayerPrefs.GetInt("character"));


            speedTextAnim.Play();
            // AnimateCamera performs the speed change and clears the boost flags afterwards.
            StartCoroutine("AnimateCamera");

        }



    }


    /// <summary>
    /// Pickups are handled only on the owning copy, but the death check further down runs on every
    /// copy that detects the contact.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c)
    {
        if (photonView.isMine)
        {

            if (c.tag == "X2Fuel")
            {
                StartCoroutine(X2FuelEnum());
            }

            if (c.tag == "X3Trail")
            {
                StartCoroutine(X3TrailEnum());
            }

            if (c.tag == "WhiteGrid")
            {
                // Each grid pickup adds one charge, up to 10, unless a boost is running or already
                // ready, and plays the button clip for that level; at 10 the button shows ready.
                if (inBoost == false && boostReady == false)
                {

                    if (boostCharge < 10)
                    {
                        boostCharge++;
                    }

                    if (boostCharge == 1)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost01");

                    }

                    else if (boostCharge == 2)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost02");
                    }


                    else if (boostCharge == 3)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost04");
                    }


                    else if (boostCharge == 4)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost06");
                    }


                    else if (boostCharge == 5)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost08");
                    }


                    else if (boostCharge == 6)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost09");
                    }

                    else if (boostCharge == 7)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost07");
                    }


                    else if (boostCharge == 8)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost08");
                    }


                    else if (boostCharge == 9)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoost09");
                    }

                    else if (boostCharge == 10)
                    {
                        SpeedBoostButtonAnim.Play("SpeedBoostReady");

                        boostReady = true;
                    }
                }


                // Grid pickups score only outside 1v1 mode, and they score whether or not a charge
                // was added.
                if (PlayerPrefs.GetInt("1v1mode") == 0)
                {
                    playerScoreMgr.scorePickup();
                    scoreAnim.Play("ScaleText");
            
                }




            }
        }

        // Any Trail, PlayerControl or Deadzone contact kills the player; isDead keeps later
        // contacts from repeating the death.
        if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone")
        {
            if (!isDead)
            {
                // Death clears the shared offline flag, so later checks of
                // NetworkManager.offlineMode see online mode.
                if (NetworkManager.offlineMode)
                {
                    NetworkManager.offlineMode = false;
                }
                x3fuelBool = false;
                // Lifetime returns to the normal 4 in case an X3Trail power-up had raised it.
                trailController.lifeTime = 4;


                isDead = true;
                deathParticle.Play();

                crownImage.SetActive(false);

                if (PlayerPrefs.GetInt("onlinemode") == 1)
                {

                    // Kill credit goes to the owner of the object hit, and only when that object
                    // has a PhotonView owned by someone else and the game is not 1v1; giveScore
                    // then runs for this avatar on that player's client.
                    if (c.gameObject.GetComponent<PhotonView>() != null && c.gameObject.GetComponent<PhotonView>().owner != photonView.owner && PlayerPrefs.GetInt("1v1mode") == 0)
                    {

                        photonView.RPC("giveScore", c.gameObject.GetComponent<PhotonView>().owner, PhotonNetwork.player.name);
                    
                    }

                    // The stored HighScore only ever goes up.
                    if (PlayerScoreManager.score > PlayerPrefs.GetInt("HighScore"))
                    {
                        PlayerPrefs.SetInt("HighScore", PlayerScoreManager.score);
                    }




                }


                if (PlayerPrefs.GetInt("sfx") == 1)
                {
                    audioSource.PlayOneShot(death, 1f);
                }

                photonView.RPC("playDeathParticle", PhotonTargets.Others);

                // Speed 0 halts MovePlayer; a boost still running divides 0 by 3, so the player
                // stays stopped.
                playerSpeed = 0;

                playerSpriteAnim.Play("FadeSpriteOut");

                // A loss is shown in 1v1 only while both players are still in the room.
                if (PlayerPrefs.GetInt("1v1mode") == 1)
                {
                    Debug.Log(PhotonNetwork.room.playerCount);
                    if (runOnce == false && PhotonNetwork.room.playerCount == 2)
                    {
                        StartCoroutine(displayLoss());
                    }

                }

                // Every death returns to the menu after LoadMainMenu's 2-second wait.
                StartCoroutine(LoadMainMenu());

            }
        }
    }

    /// <summary>
    /// Owner-only 1v1 win: shown once because of runOnce and never after a loss; records the win,
    /// then reaches the menu after 1 second here plus LoadMainMenu's 2.
    /// </summary>
    IEnumerator displayWin()
    {
        if (photonView.isMine && runOnce == false && youLost == false)
        {
            runOnce = true;
            Debug.Log("WIN");
            crownImage.SetActive(true);
            winlossText.text = "YOU WIN!";
            PlayerWinLossRatio.addWin();

            yield return new WaitForSeconds(1f);

            StartCoroutine(LoadMainMenu());
        }
    }

    IEnumerator OfflineEnum()
    {
        yield return new WaitForSeconds(1.0f);


        playerController.enabled = true;
    }

    /// <summary>
    /// Clears PhotonJoin.isSet before and after a 2-second pause, leaves the room and loads build
    /// index 1.
    /// </summary>
    IEnumerator LoadMainMenu()
    {
        //load main menu


        PhotonJoin.isSet = false;

        yield return new WaitForSeconds(2);

        PhotonNetwork.LeaveRoom();
        PhotonJoin.isSet = false;
        SceneManager.LoadScene(1);

    }


    /// <summary>
    /// Keeps the owner's polygon collider off while it spawns: 1.75 seconds in 1v1 or with
    /// offlinemode set, 4 seconds with onlinemode set, and 5.75 seconds when both preferences
    /// apply.
    /// </summary>
    IEnumerator ActivateBoxCollider()
    {

        if (PlayerPrefs.GetInt("1v1mode") == 1 || PlayerPrefs.GetInt("offlinemode") == 1)
        {
            yield return new WaitForSeconds(1.75f);
        }

        if (PlayerPrefs.GetInt("onlinemode") == 1)
        {
            yield return new WaitForSeconds(4f);
        }

        if (photonView.isMine)
        {
            playerPolygonCollider2D.enabled = true;
        }

    }

    public void OnPhotonPlayerDisconnected()
    {
        // In 1v1, an opponent leaving before this player has lost or won counts as a win;
        // displayWin acts only on the owner's copy.
        if (PlayerPrefs.GetInt("1v1mode") == 1 && !youLost && runOnce == false)
        {
            StartCoroutine(displayWin());
        }
    }

    IEnumerator displayLoss()
    {

       
        // Marks the dead owner's 1v1 loss, records it and shows the text; youLost then stops a
        // later disconnect from counting as a win.
        if (photonView.isMine && isDead == true)
        {
            youLost = true;
            PlayerWinLossRatio.addLoss();
            winlossText.text = "YOU LOSE!";
            yield return new WaitForSeconds(2f);
        }

    }

    /// <summary>
    /// Turns the heading 90 degrees counter-clockwise: up to left, left to down, down to right,
    /// right to up. Ignored while dead or while isSet is true.
    /// </summary>
    public void OnPointerDownLeft()
    {
        if (!isDead && !isSet)
        {
            if (!isSet)
            {

                if (goingUp)
                {
                    goingUp = false;
                    goingLeft = true;
                    myRigidBody.rotation = -270;
                }

                else if (goingRight)
                {
                    goingRight = false;
                    goingUp = true;
                    myRigidBody.rotation = 0;
                }

                else if (goingDown)
                {
                    goingDown = false;
                    goingRight = true;
                    myRigidBody.rotation = -90;
                }

                else if (goingLeft)
                {
                    goingLeft = false;
                    goingDown = true;
                    myRigidBody.rotation = -180;
                }
            }
        }
    }

    /// <summary>
    /// Turns the heading 90 degrees clockwise: up to right, right to down, down to left, left to
    /// up.
    /// </summary>
    public void OnPointerDownRight()
    {
        if (!isDead && !isSet)
        {
            if (!isSet)
            {

                if (goingUp)
                {
                    goingUp = false;
                    goingRight = true;
                    myRigidBody.rotation = -90;

                }

                else if (goingRight)
                {
                    goingRight = false;
                    goingDown = true;
                    myRigidBody.rotation = -180;
                }

                else if (goingDown)
                {
                    goingDown = false;
                    goingLeft = true;
                    myRigidBody.rotation = -270;
                }

                else if (goingLeft)
                {
                    goingLeft = false;
                    goingUp = true;
                    myRigidBody.rotation = 0;
                }


            }
        }
    }

    /// <summary>
    /// Direction-pad turns are absolute. Left applies only while heading up or down, so pressing
    /// left while moving right never reverses the player.
    /// </summary>
    public void ControllerLeft()
    {
        if (goingUp)
        {
            goingUp = false;
            goingLeft = true;
            myRigidBody.rotation = -270;
        }

        else if (goingDown)
        {
            goingDown = false;
            goingLeft = true;
            myRigidBody.rotation = -270;
        }
    }

    /// <summary>
    /// Right applies only while heading up or down.
    /// </summary>
    public void ControllerRight()
    {
        if (goingUp)
        {
            goingUp = false;
            goingRight = true;
            myRigidBody.rotation = -90;
        }

        else if (goingDown)
        {
            goingDown = false;
            goingRight = true;
            myRigidBody.rotation = -90;
        }
    }

    /// <summary>
    /// Up applies only while heading left or right.
    /// </summary>
    public void ControllerUp()
    {
        if (goingLeft)
        {
            goingLeft = false;
            goingUp = true;
            myRigidBody.rotation = 0;
        }

        else if (goingRight)
        {
            goingRight = false;
            goingUp = true;
            myRigidBody.rotation = 0;
        }
    }

    /// <summary>
    /// Down applies only while heading left or right.
    /// </summary>
    public void ControllerDown()
    {
        if (goingLeft)
        {
            goingLeft = false;
            goingDown = true;
            myRigidBody.rotation = -180;
        }

        else if (goingRight)
        {
            goingRight = false;
            goingDown = true;
            myRigidBody.rotation = -180;
        }
    }



    /// <summary>
    /// Runs on the client that gets the kill credit: adds score through PlayerScoreManager and
    /// plays the +20 popup.
    /// </summary>
    [PunRPC]
    void giveScore(string name)
    {
        playerScoreMgr.addScoreAmount();

        TrailKillText.text = "+20";

        TrailKillAnim.Play();

    }

    

    /// <summary>
    /// Sent by the leader's owning copy so other clients show the crown on that avatar.
    /// </summary>
    [PunRPC]
    public void renderCrown()
    {
        crownImage.SetActive(true);
    }

    [PunRPC]
    public void disableCrown()
    {
        crownImage.SetActive(false);
    }

    /// <summary>
    /// Sent to All by X3TrailEnum, so the owner and every remote copy get the same lifetime.
    /// </summary>
    [PunRPC]
    public void setTrailLength(int newLifeTime)
    {
        trailController.lifeTime = newLifeTime;
    }

    /// <summary>
    /// Applies a broadcast skin number to this avatar's character, trail and power-up visuals, and
    /// writes the static CharacterSelectScript.skinNumber, which each later call overwrites.
    /// </summary>
    [PunRPC]
    public void changePlayerSkin(int skinNum)
    {

            CharacterSelectScript.skinNumber = skinNum;

            customChar.ChangeCharacter(skinNum);

            customTrail.DisplayNumber(skinNum);

            pwrUp.ChangeCharacter();

    }

    /// <summary>
    /// Tints the power-up effect with the sender's character number before playing it.
    /// </summary>
    [PunRPC]
    void PowerUpAnim(int powerUpClrNum)
    {
        pwrUp.ChangeCharacterColor(powerUpClrNum);

        powerUpAnim.Play();
    }

    [PunRPC]
    void playDeathParticle()
    { 
            deathParticle.Play();
    }

    /// <summary>
    /// On remote copies this resets the lifetime to 4 every 2 seconds, so a longer lifetime sent by
    /// setTrailLength holds there only until the next of these calls; X3TrailEnum resends its value
    /// each second.
    /// </summary>
    [PunRPC]
    void activateMyTrail()
    {
        trailController.enabled = true;
        trailController.lifeTime = 4;
    }

    /// <summary>
    /// Fills the floating name tag that remote copies keep visible.
    /// </summary>
    [PunRPC]
    void playerNameTag(string myName)
    {
        nameText.text = myName;

    }

    /// <summary>
    /// Owner-only boost: triples playerSpeed for 3 seconds, then divides by 3, e.g. 0.25 to 0.75
    /// and back to 0.25. Dividing instead of resetting keeps any change made in between, so a
    /// death's 0 stays 0.
    /// </summary>
    IEnumerator AnimateCamera()
    {
        if (photonView.isMine)
        {

            if (PlayerPrefs.GetInt("sfx") == 1)
            {
                audioSource.PlayOneShot(speedBoostSound, 0.3f);
            }

            if (regularBoost)
            {
                SpeedBoostButtonAnim.Play("SpeedBoostUsed");
            }

            inBoost = true;

            // The camera animation plays only with the direction pad off and outside 1v1.
            if (PlayerPrefs.GetInt("Controller") == 0 && PlayerPrefs.GetInt("1v1mode") == 0)
            {
                CameraAnim.Play();
            }
            
            playerSpeed = playerSpeed * 3;

            yield return new WaitForSeconds(3f);

            playerSpeed = playerSpeed / 3;

            // inBoost stays true for 0.2 s after the speed drops, so no boost or grid charge can
            // start in that gap.
            yield return new WaitForSeconds(0.2f);

            inBoost = false;


            if (boostingAlready)
            {
                boostingAlready = false;
            }

            // Only a regular boost clears boostReady, which lets WhiteGrid pickups charge again.
            if (regularBoost)
            {
                boostReady = false;
                regularBoost = false;
            }
        }
   
    }

}
