using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class MineScript : NetworkBehaviour
{
    public GameObject blood;
    public AudioSource boomahh;

    [SyncVar]
    public NetworkInstanceId spawnedBy;
    GameObject obj;

    public override void OnStartClient()
    {
        // spawnedBy must be set before the mine is spawned, so clients receive it with the spawn
        // state.
        obj = ClientScene.FindLocalObject(spawnedBy);

        //Gets the players collider to make a connection between mine and player to prevent it from instahitting, and ignor eachother

        // the player may have left or not be spawned here yet, and then there is nothing to ignore
        if (obj != null)
        {
            Physics.IgnoreCollision(GetComponent<Collider>(), obj.GetComponentInChildren<SphereCollider>());
        }
    }
      // Update is called once per frame
    void Update()
    {
        //keeps tag as it reseats for some reason
        gameObject.tag = "mine";
    }
    void OnCollisionEnter(Collision collision)
    {
        GameObject target = collision.gameObject;
        // Both tags count as players; the force pushes the player away from the mine's position.
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "StartPlayer")
        {
                //used the tutorial for explosion
                target.GetComponent<Rigidbody>().AddExplosionForce(30000f, transform.position, 1f, 0.0002f);

                //blood and BOOM
                GameObject explosion = Instantiate(blood, transform.position, Quaternion.identity);

                //homemade boom fective sound atached to mines
                boomahh.Play();

                //Destryoy call without effecting the particles
                StartCoroutine(Destroyy());
        }
        //electric so they dont hit eachother
        if (collision.gameObject.tag == "mine")
        {
            // Each of the two mines gets its own collision call, so both vanish.
            Destroy(gameObject);
        }
        //electric invince
        if (collision.gameObject.tag == "invince")
        {
            Destroy(gameObject);
        }
    }
    IEnumerator Destroyy()
    {
        //waits 0.25 seconds after the hit and then turns off the meshrender and box collider creating the illusion that the mine has blown up
        //that way the blood is left behind and destroys itself
        yield return new WaitForSeconds(.25f);
        // The collider goes off so the hidden mine cannot launch anyone again.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        // The object stays alive so boomahh can finish playing; total lifetime after a hit is
        // about 4.25 seconds.
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }
}
