/*
 * A networked hazard ball that removes itself after 6 seconds or once it falls to y 44, and knocks
 * back any Player it hits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;


public class skullball : NetworkBehaviour
{
    // Start is called before the first frame update
    public const int maxHealth = 0;
    void Start()
    {
        StartCoroutine("Time");
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y <= 44f)
        {

            NetworkServer.Destroy(gameObject);

        }
    }

    IEnumerator Time()
    {
        yield return new WaitForSeconds(6f);

        Destroy(gameObject);
    }

    private void OnCollisionEnter(Collision collision) //skullball collision
    {
        GameObject player = collision.gameObject;
        if (collision.gameObject.tag == "Player")
        {
            // A force of 30000 from the ball's centre, zero beyond a radius of 1, with an upward
            // modifier of 0.7.
            player.GetComponent<Rigidbody>().AddExplosionForce(30000, transform.position, 1, .7f);
        }
    }
}
