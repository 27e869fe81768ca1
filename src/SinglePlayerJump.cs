/*
 * Turns the up and down keys into vertical impulses on the attached Rigidbody, playing a sound
 * from the sibling SinglePlayer component for each. Contact with tagged objects resets the jump
 * counter and the flags that limit jumps and allow the downward slam.
 */
using UnityEngine;

public class SinglePlayerJump : MonoBehaviour
{

	Rigidbody rigidBody;
	const int MAX_JUMP = 2;//two jumps

	int currentJump;
	bool onGround = true;
	public float mult = 8f;
	public float mult2 = 11f;

	public float mass;
	float equatnum;
	public float equatnum2;
	public float downnum;
	public bool inair;
	bool onedown;


	// Start is called before the first frame update
	void Start()
	{
		rigidBody = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown("up"))
		{

			guyJump();
		}

		if (Input.GetKeyDown("down"))
		{
			guyDown();
		}
	}

	public void guyDown()
	{
		if (inair || onedown) //you can only push down if youre in the air
		{
			downnum = 1100;
			// The 1100 impulse is fixed and does not scale with mass. Clearing both flags allows
			// only one slam per jump or floor contact.
			rigidBody.AddForce(Vector3.down * downnum, ForceMode.Impulse);
			inair = false;
			onedown = false;
			GetComponent<SinglePlayer>().down.Play();
		}
	}


	public void guyJump ()
	{
		mass = GetComponent<Rigidbody>().mass;
		// Counter values 0 and 1 pass this check, so two jumps are allowed before a reset. With
		// mass 2 and mult 8, each jump gives an upward impulse of 16.
		if (onGround || MAX_JUMP > currentJump)
		{
			equatnum = mass * mult;
			rigidBody.AddForce(Vector3.up * equatnum, ForceMode.Impulse);
			inair = true;
			onGround = false;
			currentJump++; //double jump
			GetComponent<SinglePlayer>().jump.Play();
		}
		else if (onGround || currentJump == 1)
		{
			equatnum2 = mass * mult2;
			rigidBody.AddForce(Vector3.up * equatnum2, ForceMode.Impulse);
			onGround = false;
			inair = true;
			currentJump++; //double jump
			GetComponent<SinglePlayer>().jump.Play();
		}

	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "floor")
		{
			onGround = true;
			currentJump = 0;
			onedown = true;
		}
		if(collision.gameObject.tag == "Light")
		{

            onGround = true;
			inair = false;
			currentJump = 0;

		}
		// Landing on another player restores jumps but, unlike Light, leaves inair as it was.
		if (collision.gameObject.tag == "Player")
		{
			onGround = true;
			currentJump = 0;

		}
	}
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "floor")
		{
			onGround = true;
			inair = true;
			currentJump = 0;
		}
	}
}
