/*
 * A networked bullet that ignores collisions with its spawner on each client, then reacts to what
 * it hits. Players are knocked back, blood is spawned and the bullet is hidden. Objects tagged
 * guyblue deflect it and turn collision with the spawner back on. Every hit schedules destruction.
 */
using UnityEngine;
using UnityEngine.Networking;

public class StrongBullet : NetworkBehaviour {

	public GameObject blood;
	public float movSpeed;
	[SyncVar]
	public NetworkInstanceId spawnedBy;
	public NetworkInstanceId nobody;
	GameObject obj;
	
	// Use this for initialization
	public override void OnStartClient () {
        
        // spawnedBy is a SyncVar, so its value comes with the spawn data and resolves here to this
        // client's copy of the shooter.
        obj = ClientScene.FindLocalObject(spawnedBy);
        Physics.IgnoreCollision(GetComponent<Collider>(), obj.GetComponentInChildren<SphereCollider>());


    }

  

    private void OnCollisionEnter(Collision collision)
    {
        
        GameObject g = collision.gameObject;
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "StartPlayer" )
        {
            

            g.GetComponent<Rigidbody>().AddExplosionForce(80000, transform.position, 1,0.0002f);
            Instantiate(blood, transform.position, Quaternion.identity);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<TrailRenderer>().enabled = false;
           
        }
        if (collision.gameObject.tag != "Player" && collision.gameObject.tag != "StartPlayer" && collision.gameObject.tag != "guyblue")
        {
          
            Destroy(gameObject,0.5f);
        }
        if (collision.gameObject.tag == "guyblue")
        {
            // Reversing the direction toward the contact point makes the force push the bullet
            // back off the surface.
            Vector3 contact = collision.contacts[0].point - transform.position;
          contact = -contact.normalized;
            GetComponent<Rigidbody>().AddForce(contact*3000);
            // Passing false restores collision with the shooter, so the deflected bullet can hit
            // them.
            Physics.IgnoreCollision(GetComponent<Collider>(), obj.GetComponentInChildren<SphereCollider>(),false);
            gameObject.layer = 17;

        }
        
        Destroy(gameObject,2.0f);
    }
}
