using UnityEngine;
using UnityEngine.Networking;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : NetworkBehaviour
{
    // the speed power raises it to 10 for a while
    public float normalRun = 7;
    public GameObject bulletPrefab;
    public GameObject strongBulletPrefab;
    public GameObject minePrefab;
    public Transform bulletSpawn;

    void Update()
    {
        // only the owner moves its player
        if (!isLocalPlayer)
        {
            return;
        }
        float moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal") * Time.deltaTime * normalRun;
        transform.Translate(moveHorizontal, 0, 0);
    }

    //the fire button
    [Command]
    public void CmdShoot()
    {
        GameObject bullet;
        if (GetComponent<LightCollision>().strongammo)
        {
            bullet = Instantiate(strongBulletPrefab, bulletSpawn.position, bulletSpawn.rotation);
            // set before the spawn so the bullet knows its shooter
            bullet.GetComponent<StrongBullet>().spawnedBy = netId;
        }
        else
        {
            bullet = Instantiate(bulletPrefab, bulletSpawn.position, bulletSpawn.rotation);
        }
        bullet.GetComponent<Rigidbody>().velocity = bullet.transform.forward * 21;
        NetworkServer.Spawn(bullet);
    }

    [Command]
    public void Cmdmines(NetworkInstanceId netId)
    {
        GameObject mine = Instantiate(minePrefab, transform.position, Quaternion.identity);
        // set before the spawn so the mine ignores its owner
        mine.GetComponent<MineScript>().spawnedBy = netId;
        NetworkServer.Spawn(mine);
    }
}
