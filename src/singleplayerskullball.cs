using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class singleplayerskullball : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		// The string has to match the coroutine's name.
		StartCoroutine("Time");
	}

	// Update is called once per frame
	void Update()
	{
		// A ball is removed when it falls to 44 or lower, or after 6 seconds.
		if (transform.position.y <= 44f)
		{

			Destroy(gameObject);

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
			// The player needs a Rigidbody. The 0.7 upward modifier gives the knockback an upward
			// lift.
			player.GetComponent<Rigidbody>().AddExplosionForce(30000, transform.position, 1, .7f);
		}
	}


}
