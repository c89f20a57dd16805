/*
 * Inside a Photon room holding exactly two players, each client spawns its own networked vehicle
 * and trail at the origin. Photon resolves the prefab names from Resources. Start then hides the
 * room from listings so no other players find it.
 */
using UnityEngine;

public class OnevsOneNetworkManager : MonoBehaviour
{
        public GameObject playerPrefab;
        public GameObject trailPrefab;
        public GameObject crownImg;
        public GameObject winlossTextGO;
       
        UnityEngine.UI.Text winlossText;

        void Awake()
        {
                if (PhotonNetwork.room != null && PhotonNetwork.room.playerCount == 2 && PhotonNetwork.player.isLocal)
                {
						PhotonNetwork.Instantiate(playerPrefab.name, Vector3.zero, Quaternion.identity, 0);
						PhotonNetwork.Instantiate(trailPrefab.name, Vector3.zero, Quaternion.identity, 0);

                }
        }

        void Start()
        {
                PhotonNetwork.room.visible = false;
        }
}
