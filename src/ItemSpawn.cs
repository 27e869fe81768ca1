/*
 * Repeatedly spawns skullball on the server at a random point from sp, starting 10 seconds after
 * the server starts and repeating every 0.65 seconds.
 */
using UnityEngine;
using UnityEngine.Networking;
// this script spawns a object on a random spawnpoint in the server
public class ItemSpawn : NetworkBehaviour
{
    public GameObject healthball;
    public GameObject[] sp;
    public GameObject skullball;

    public override void OnStartServer()
    {
        Debug.Log("onstartserver started");
        InvokeRepeating("CmdSpawnBall", 10, 0.65f);
        Debug.Log("invoked");
    }
    [Command]
    void CmdSpawnBall()
    {
        // The integer Random.Range excludes its maximum, so the index runs from 0 to sp.Length -
        // 1.
        Vector3 loc = sp[Random.Range(0, sp.Length)].transform.position;
        var spawnedball = Instantiate(skullball, loc, Quaternion.identity);
        NetworkServer.Spawn(spawnedball);

    }
}
