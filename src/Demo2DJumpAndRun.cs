/*
 * When a room is joined, only the master client spawns six "Physics Box" scene objects in two
 * columns of three, at x = -4.5 and 4.5 and y = 5.5 down to 3.5. Scene objects are tied to the
 * room rather than the player who created them.
 */
using UnityEngine;

/// <summary>
/// Master creates all objects.
/// </summary>
public class Demo2DJumpAndRun : MonoBehaviour
{
    void OnJoinedRoom()
    {
        // Every client receives this callback, so the guard keeps the boxes from being created
        // once per client.
        if (!PhotonNetwork.isMasterClient)
        {
            return;
        }

        //master client instantiates all Boxes
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 5.5f, 0f), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 4.5f, 0f), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 3.5f, 0f), Quaternion.identity, 0, null);

        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 5.5f, 0f), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 4.5f, 0f), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 3.5f, 0f), Quaternion.identity, 0, null);
    }

}
