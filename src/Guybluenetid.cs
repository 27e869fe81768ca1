using UnityEngine;
using UnityEngine.Networking;

public class Guybluenetid : NetworkBehaviour
{
    [SyncVar]
    public NetworkInstanceId GiveNetId;

    public GameObject myguy;

    // Start is called before the first frame update
    void Start()
    {
        // Runs at Start, after the object is already in the scene.
        gameObject.AddComponent<NetworkIdentity>();
        // Copies myguy's network ID into a SyncVar; only server-side writes reach clients.
        GiveNetId = myguy.GetComponent<NetworkIdentity>().netId;
        Debug.Log(GiveNetId);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
