using UnityEngine;
using UnityEngine.Networking;

public class PlayerSetup : NetworkBehaviour
{
    // registered under "Player " plus the net id once it is on the network
    public override void OnStartClient()
    {
        GameManager.RegisterPlayer(netId.ToString(), GetComponent<Player>());
    }

    void Start()
    {
        // only the owner sets up its hat and power button
        if (isLocalPlayer)
        {
            GetComponent<LightCollision>().StartHat();
        }
    }

    void OnDisable()
    {
        GameManager.UnRegisterPlayer(transform.name);
    }
}
