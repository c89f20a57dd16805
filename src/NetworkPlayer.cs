/*
 * Keeps a networked car in step across clients. The owning client streams its rigidbody position,
 * velocity and rotation, and every other client extrapolates a target from them and eases toward
 * it each frame. On start, each car finds its own trail among objects tagged Trail, gives the
 * trail controller a fresh mesh and a cleared collider, and holds the trail's lifetime at zero for
 * one second. Camera, canvas and controllers are switched on only for the owner, whose collider
 * also turns on after four seconds. RPCs change the skin, play the death effect, enable the trail
 * and set the name tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class NetworkPlayer : Photon.PunBehaviour
{
    [SerializeField]
    public GameObject myCamera;

    [SerializeField]
    public GameObject myCanvas;

    [SerializeField]
    public GameObject nameCanvas;

    [SerializeField]
    public UnityEngine.UI.Text nameText;
    public Animation powerUpAnim;

    [SerializeField]
    public ParticleSystem deathParticle;

    [SerializeField]
    public Player playerController;

    [SerializeField]
    public RacecarTrail trailController;

    [SerializeField]
    public Rigidbody2D thisRigidBody;

    [SerializeField]
    public PolygonCollider2D playerPolygonCollider2D;

    [SerializeField]
    public CustomizeCharacter2 customChar;

    [SerializeField]
    public CustomizeTrail customTrail;

    [SerializeField]
    public CustomizePowerUpColor customPowerUpColor;
    Vector2 syncEndPosition = Vector2.zero;

    private Vector2 pos;
    private Quaternion rot;

    private double lastSynchronizationTime;
    private double syncDelay;
    private double syncTime;

    IEnumerator ActivateBoxCollider()
    {
        yield return new WaitForSeconds(4);
        if (photonView.isMine)
        {
            playerPolygonCollider2D.enabled = true;
        }
    }

    void Start()
    {
        StartCoroutine("ActivateBoxCollider");

        playerController.playerTrails = GameObject.FindGameObjectsWithTag("Trail");
        foreach (GameObject trail in playerController.playerTrails)
        {
            // Pairs the car with the trail whose view ID is exactly one higher, for example car
            // 1001 and trail 1002, which matches the trail being instantiated right after the car.
            if (trail.GetPhotonView().viewID - 1 == photonView.viewID)
            {
                trailController.lifeTime = 0;
                trailController.transform.position = trail.transform.position;
                // The new mesh is shared by the trail's MeshFilter and the controller, so whatever
                // the controller builds is what gets drawn; the collider path is emptied for the
                // same fresh start.
                var mesh = new Mesh();
                trail.GetComponent<MeshFilter>().mesh = mesh;
                trailController.mesh = mesh;
                trailController.trailMaterial = trail.GetComponent<Renderer>().material;
                trailController.collider =
                    trail.GetComponent<PolygonCollider2D>();
                trailController.collider.SetPath(0, null);
                customTrail.DisplayNumber(CustomizeCharacter2.playerInt);
            }
        }

        if (photonView.isMine)
        {
            myCamera.SetActive(true);
            myCanvas.SetActive(true);
            playerController.enabled = true;
            trailController.enabled = true;
            nameText.enabled = false;
        }

        StartCoroutine("trailActivate");
    }

    IEnumerator trailActivate()
    {
        yield return new WaitForSeconds(1f);
        trailController.lifeTime = 4;
    }

    void Update()
    {
        // Only remote copies are interpolated here; the owner's car is moved by the enabled Player
        // controller.
        if (photonView.isMine == false)
        {
            SyncedMovement();
        }
    }

    private void SyncedMovement()
    {
        // Without this guard, the division below would be by zero until the first packet arrives.
        if (syncDelay == 0) return; // nothing received yet
        syncTime += Time.deltaTime;
        // Lerp clamps t to 0..1. With packets 0.1 s apart, t is 0.5 after 0.05 s, and because each
        // step starts from the current position, the car eases in rather than moving linearly.
        thisRigidBody.position = Vector2.Lerp(thisRigidBody.position, syncEndPosition, (float)(syncTime / syncDelay));

        transform.rotation = rot;
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        Vector2 velocity = Vector2.zero;

        // The receiving branch reads values in the same order they are written here: position,
        // velocity, rotation.
        if (stream.isWriting)
        {
            stream.SendNext(thisRigidBody.position);
            stream.SendNext(thisRigidBody.velocity);
            stream.SendNext(transform.rotation);
        }
        else
        {
            pos = (Vector2)stream.ReceiveNext();
            velocity = (Vector2)stream.ReceiveNext();
            rot = (Quaternion)stream.ReceiveNext();

            syncTime = 0f;
            syncDelay = PhotonNetwork.time - lastSynchronizationTime;
            lastSynchronizationTime = PhotonNetwork.time;

            // Extrapolates by the gap between packets: pos (0,0), velocity (10,0) and a 0.1 s gap
            // give a target of (1,0).
            syncEndPosition = pos + velocity * (float)syncDelay;
        }
    }

    [PunRPC]
    public void changePlayerSkin(int skinNum)
    {
        // Also overwrites the static skin number in CharacterSelectScript, which is visible to
        // everything that reads it.
        CharacterSelectScript.skinNumber = skinNum;
        customChar.ChangeCharacter(skinNum);

        customTrail.DisplayNumber(skinNum);
        customPowerUpColor.ChangeCharacter();
    }

    [PunRPC]
    private void playDeathParticle()
    {
        deathParticle.Play();
    }

    [PunRPC]
    private void activateMyTrail()
    {
        trailController.enabled = true;
    }

    [PunRPC]
    private void playerNameTag(string myName)
    {
        nameText.text = myName;
    }
}
