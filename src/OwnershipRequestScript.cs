/*
 * Answers Photon ownership requests. The callback array holds the view first, then the requesting
 * player. When TransferOwnershipOnRequest is true, the view passes to that player; otherwise the
 * request is only logged and the current owner keeps it.
 */
using UnityEngine;

/// <summary>
/// Example for PUN ownership requests with PhotonView.OnOwnershipRequest.
/// </summary>
public class OwnershipRequestScript : Photon.PunBehaviour
{
    public bool TransferOwnershipOnRequest = true;

    public override void OnOwnershipRequest(object[] viewAndPlayer)
    {
        PhotonView view = viewAndPlayer[0] as PhotonView;
        PhotonPlayer requestingPlayer = viewAndPlayer[1] as PhotonPlayer;
        Debug.Log("OnOwnershipRequest(): Player " + requestingPlayer + " requests ownership of: " + view + ".");

        if (this.TransferOwnershipOnRequest)
        {
            view.TransferOwnership(requestingPlayer.ID);
        }
    }
}
