/*
 * Applies impulse forces to this object's Rigidbody: an upward push when the up key is pressed and
 * a downward slam through guyDown. Collisions and triggers with tagged objects reset the jump
 * count and the flags that guyDown checks.
 */
using UnityEngine;

public class Jump : MonoBehaviour {

	private Rigidbody rigidBody;
	private bool onGround = true;
	public float mult = 8;
	private const int MAX_JUMP = 2;
	/// <summary>
	/// Jumps since the last reset; collisions and the floor trigger set it back to 0.
	/// </summary>
	private int currentJump=0;
	public float mult2 = 11;
	public float mass=0;
	float equatnum = 0;
	public float equatnum2 = 0;
	public float downnum = 0;
	public bool inair = false;
	public bool onedown = false;
	// Use this for initialization
	void Start () {
		rigidBody = GetComponent<Rigidbody> ();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("up")) {
			guyJump ();
		}


	}

	public void guyDown ()
	{
		// Needs onedown (set by floor collision) or inair (set by a jump); clearing both
		// afterwards stops a repeat slam until one is set again.
		if (onedown == true || inair == true) {
			downnum = 1100;
			rigidBody.AddForce (Vector3.down * downnum, ForceMode.Impulse);
			inair = false;
			onedown = false;
			GetComponent<Health> ().down.Play ();
		}
		
		equatnum = 0;
	}

	public void guyJump(){
		
		mass = GetComponent<Rigidbody> ().mass;
		// With onGround false, counts 0 and 1 pass and 2 fails, so two jumps are allowed before
		// landing.
		if (onGround == true || 2 > currentJump) {
			equatnum = 800;
			rigidBody.AddForce (Vector3.up * equatnum, ForceMode.Impulse);
			inair = true;
			onGround = false;
			currentJump++;
			GetComponent<Health> ().jump.Play ();
		} else if (onGround == true || currentJump == 1) {
			equatnum2 = 1100;
			rigidBody.AddForce (Vector3.up * equatnum2, ForceMode.Impulse);
			onGround = false;
			inair = true;
			currentJump++;
			GetComponent<Health> ().jump.Play ();
		}
	}

	void OnCollisionEnter(Collision collision){
		
		//check if on ground
		if (collision.gameObject.tag == "floor") {
			onGround = true;
			currentJump = 0;
			onedown = true;
		}

		if (collision.gameObject.tag == "Light") {
			onGround = true;
			inair = false;
			currentJump = 0;
			
		}
		if (collision.gameObject.tag == "Player") {
			onGround = true;
			currentJump = 0;
		}
	}

	/// <summary>
	/// Unlike the floor collision, this keeps inair true, so guyDown stays available.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "floor") {
			onGround = true;
			inair = true;
			currentJump = 0;
			
		}
	}
}
