/*
 * Drives a single-player run: the player moves sideways from a cross-platform input axis, a race
 * timer starts six seconds after load, and trigger and collision contacts decide what happens
 * along the course. Start reads saved preferences for the best time, money, chosen accessory and
 * camera, and marks the tutorial as done. Light triggers remove matching spikes, and death floors
 * record a respawn point and show a restart button that leads to RpcRespawn. The finish pays money
 * into PlayerPrefs according to time, and several coroutines sequence delayed steps such as
 * opening the gate, showing an ad and returning to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using DatabaseControl;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public partial class SinglePlayer : MonoBehaviour {
	bool facingRight;
	private float startTime;
	public float time;
	/// <summary>
	/// Stays false until Go opens the gate. Update stops counting while it is false, and both
	/// finish triggers set it back to false, which freezes the shown time.
	/// </summary>
	public bool Timecanstart =false;
	public Text TimerText;
	public Material BlueLight;
	public GameObject rescan;
	public GameObject controls;
	public GameObject wincan;
	public float mass;
	public float forceMultiplier;
	public float massnow;
	public GameObject resbut;
	public GameObject readytxt;
	public Text finishedtext;
	public Text Highscore;
	private Animator animator;
	private const string ISDEAD_ANIMATION_BOOL = "isdead";
	private const string RUN_ANIMATION_BOOL = "run";
	private const string JUMP_ANIMATION_BOOL = "jump";
	private const string DIE_ANIMATION_BOOL = "die";
	private const string FLY_ANIMATION_BOOL = "fly";
	private const string WALK_ANIMATION_BOOL = "walk";
	private const string ROLL_ANIMATION_BOOL = "roll";
	/// <summary>
	/// Best saved time in seconds, read once in Start. A missing key reads as 0 and shows as
	/// 00:00:00.
	/// </summary>
	public float record;
	// where RpcRespawn puts the player, set by the death floor last hit
	public Vector3 spawn;
 public GameObject animGuy;
	public GameObject SunHat;
	public GameObject NavyParadeHat;
	public GameObject UmbrellaHat;
	public GameObject GraduationHat;
	public GameObject LadyHat;
	public GameObject SailorsHat;
	public GameObject Football;
	public GameObject Flop;
	public GameObject Drinking;
	public GameObject Propeler;
	public GameObject Bucket;
	public GameObject Party;
	public GameObject Sweatband;
	public GameObject Police;
	public GameObject Winter;
	public GameObject Sleeping;
	public GameObject Welding;
	public GameObject Paperbag;
	public GameObject Jester;
	public GameObject Fancy;
	public GameObject Valkyre;
 public GameObject Soldier; 
	public GameObject Christmas;
	public GameObject BikeHelmet; 
public GameObject bulletPrefab;
    public Transform bulletSpawn;
	private Animation deathroll;
	/// <summary>
	/// Last facing passed to CmdFlipSprite or FacingCallback. It starts true to match facingRight.
	/// </summary>
	public bool netFacingRight = true;
		/// <summary>
		/// Set on the first hit of deathfloor2 or DeathFloor so the death roll and sound play once
		/// per death. RpcRespawn clears it.
		/// </summary>
		public bool isdead;
	public int money;
	public Text moneyText;
	public GameObject SmoothCam;
	public GameObject QuitButton;
		/// <summary>
		/// True when the tutorial flag was unset at startup. It picks which scene RestartGame
		/// reloads and lets GetPlayer dress player 0.
		/// </summary>
		public bool tutorialon;
		public AudioSource shoot;
		public AudioSource die;
		public AudioSource spring;
		public AudioSource lightsound;
		public AudioSource jump;
		public AudioSource down;
		public AudioSource tictoc;
		public AudioSource startding;
		public AudioSource finish;
		public AudioSource start;
		public AudioSource music;
    void Start()
    {
        facingRight = true;
		
			// PlayerPrefs.GetInt returns 0 for a missing key, so a first launch counts as a
			// tutorial run. This must run before GetPlayer below, which reads tutorialon.
			if(PlayerPrefs.GetInt("finishedtutorial") == 0)
			{
				tutorialon = true;
			}
        // Go runs as a coroutine, so the timer starts only six seconds after Start.
        StartCoroutine("Go");
		GameObject instancedReadytxt = Instantiate(readytxt, transform.position, transform.rotation) as GameObject;
		record = PlayerPrefs.GetFloat("Highscore");
   
       // Formats seconds as mm:ss:cc. For example, 125.37 gives "02", then 5 formatted as "05",
       // then 37, which is "02:05:37". The seconds are cut to whole ones, so 59.6 shows as "59".
       string minutes = ((int) record / 60).ToString("00");
        string seconds = ((int) record % 60).ToString("00");
		string milliseconds = ((int)(record * 100) % 100).ToString("00");
		Highscore.text= minutes + ":" + seconds + ":" + milliseconds;
		GetPlayer();
		deathroll = GetComponentInChildren<Animation>();
		money = PlayerPrefs.GetInt("money");
		// Any chosen accessory other than 0 hides both ears. GameObject.Find only finds active
		// objects, so the ears must still be active when this runs.
		if(PlayerPrefs.GetInt("player") > 0)
        {
            GameObject.Find("Ear1").SetActive(false);
            GameObject.Find("Ear2").SetActive(false);
        }
		// Camera 1 uses the separate smoothed camera and Camera 0 uses the one under the player.
		// In either case, camerazoom 1 sets a 60 degree field of view.
		if(PlayerPrefs.GetInt("Camera") == 1)
		{
			SmoothCam.SetActive(true);
			if(PlayerPrefs.GetInt("camerazoom") == 1)
			{
				SmoothCam.GetComponent<Camera>().fieldOfView = 60f;
			}
		}
		if(PlayerPrefs.GetInt("Camera") == 0)
		{
			if(PlayerPrefs.GetInt("camerazoom") == 1)
			{
				gameObject.GetComponentInChildren<Camera>().fieldOfView = 60f;
			}
		}
			// Written after the checks above, so only this one start sees the flag as unset. Later
			// loads run with tutorialon false.
			PlayerPrefs.SetInt("finishedtutorial",1);
    }
	
void Update () {


		// The axis value is scaled by frame time and 7, so full input moves 7 units per second.
		// For example, input 0.5 at 60 fps gives about 0.058 units a frame. Movement runs before
		// the timer check, so the player can move while the gate is still closed.
		float moveHorizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") * Time.deltaTime * 7;
		
		Flip(moveHorizontal);
		 transform.Rotate(0, 0, 0);
		 transform.Translate(moveHorizontal, 0, 0);
		
		if(!Timecanstart) 
		{
			return;
		}
        // Elapsed time since Go stored startTime. For example, a start at 6.0 with the clock now
        // at 71.25 gives 65.25, shown as 01:05:25.
        time = Time.time - startTime;
 
        string minutes = ((int) time / 60).ToString("00");
        string seconds = ((int) time % 60).ToString("00");
		string milliseconds = ((int)(time * 100) % 100).ToString("00");
		TimerText.text= minutes + ":" + seconds + ":" + milliseconds;
    }

	void Flip(float x) {
		// State changes only when the input direction opposes the current facing, so zero input
		// keeps the last facing.
		if(x > 0 && !facingRight || x < 0 && facingRight) {
			facingRight = !facingRight;
			CmdFlipSprite(facingRight);
			Vector3 theScale = transform.localScale;
			transform.localScale = theScale;
		}
	}
	
		/// <summary>
		/// Mirrors only the first child by setting its x scale to 1 or -1, leaving the root
		/// transform unscaled. Any other x scale already on that child is replaced.
		/// </summary>
		public void CmdFlipSprite(bool facing)
	{
		netFacingRight = facing;
		if(netFacingRight)
		{
			Vector3 newScale = transform.GetChild(0).localScale;
			newScale.x = 1;
			transform.GetChild(0).localScale = newScale;
		}
		else
		{
			Vector3 newScale = transform.GetChild(0).localScale;
			newScale.x = -1;
			transform.GetChild(0).localScale = newScale;
		}
	}
	
	void FacingCallback(bool facing)
	{
		netFacingRight = facing;
		if(netFacingRight)
		{
			Vector3 newScale = transform.GetChild(0).localScale;
			newScale.x = 1;
			transform.GetChild(0).localScale = newScale;
		}
		else
		{
			Vector3 newScale = transform.GetChild(0).localScale;
			newScale.x = -1;
			transform.GetChild(0).localScale = newScale;
		}
	}
	/// <summary>
	/// Each saved value from 1 to 23 turns on one accessory object, and values outside that range
	/// turn on none. Player 0 gets the Christmas object and hidden ears only during a tutorial run.
	/// </summary>
	public void GetPlayer()
	{
		if(PlayerPrefs.GetInt("player") == 1){
 Soldier.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 2){
 GraduationHat.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 3){
 LadyHat.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 4){
 UmbrellaHat.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 5){
 Propeler.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 6){
 NavyParadeHat.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 7)
		{
			Bucket.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 8){
 Party.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 9){
 Christmas.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 10){
 Fancy.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 11){
 Football.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 12){
 Drinking.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 13){
 Sweatband.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 14){
 Police.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 15){
 Winter.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 16){
 Sleeping.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 17){
 BikeHelmet.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 18){
 Valkyre.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 19){
 Flop.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 20){
 SailorsHat.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 21){
 Welding.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 22){
 Jester.SetActive(true);
		}
		if(PlayerPrefs.GetInt("player") == 23){
 Paperbag.SetActive(true);
		}
		if(tutorialon == true)
		{
			if(PlayerPrefs.GetInt("player") == 0){
 Christmas.SetActive(true);
				GameObject.Find("Ear1").SetActive(false);
            GameObject.Find("Ear2").SetActive(false);
		}
		}

	}
	 public void SingleShoot()
    {
        GameObject bullet = (GameObject)Instantiate(
        bulletPrefab,
        bulletSpawn.position,
        bulletSpawn.rotation);
        // The bullet travels 21 units per second along the spawn point's forward axis, so the
        // prefab needs a Rigidbody.
        bullet.GetComponent<Rigidbody>().velocity = bullet.transform.forward * 21;
        shoot.Play();
    }


	/// <summary>
	/// Each tag from Light to Light8 hides the spike object with the matching number and turns the
	/// light cyan with the BlueLight material. Retagging it Untagged means a later contact matches
	/// no branch, so each light works once.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.tag == "Light")
		{
			lightsound.Play();
			GameObject.Find("Spike1").SetActive(false);
			other.gameObject.GetComponent<Light>().color = Color.cyan;
			other.gameObject.GetComponent<Renderer>().material = BlueLight;
			other.gameObject.tag = "Untagged";

		}
		if(other.gameObject.tag == "Light2")
			{
				lightsound.Play();
				GameObject.Find("Spike2").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
			}
		if(other.gameObject.tag == "Light3")
			{
				lightsound.Play();
				GameObject.Find("Spike3").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
			}
		if(other.gameObject.tag == "Light4")
			{
				lightsound.Play();
				GameObject.Find("Spike4").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
			}
		if(other.gameObject.tag == "Light5")
			{
				lightsound.Play();
				GameObject.Find("Spike5").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
			}
		if(other.gameObject.tag == "Light6")
			{
				GameObject.Find("Spike6").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
				lightsound.Play();
			}
		if(other.gameObject.tag == "Light7")
			{
				lightsound.Play();
				GameObject.Find("Spike7").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
			}
		if(other.gameObject.tag == "Light8")
			{
				lightsound.Play();
				GameObject.Find("Spike8").SetActive(false);
				other.gameObject.GetComponent<Light>().color = Color.cyan;
				other.gameObject.GetComponent<Renderer>().material = BlueLight;
				other.gameObject.tag = "Untagged";
			}
		// At the finish, making the body kinematic freezes it in place. The timer also stops, the
		// win canvas appears and the ad is scheduled.
		if(other.gameObject.tag == "WinnerBall")
		{
			QuitButton.SetActive(false);
			StartCoroutine(Startad());
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					Timecanstart = false;
					
						wincan.gameObject.SetActive(true);
						start.Stop();
						finish.Play();
						// The default of 9999 makes a first finish with no saved best count as a
						// record. A record pays by time: under 120 seconds earns $100, over 120
						// and under 180 earns $50, and 180 or more earns $25.
						if(time < PlayerPrefs.GetFloat("Highscore", 9999))
						{
							PlayerPrefs.SetFloat("Highscore",time);
							string minutes = ((int)time / 60).ToString("00");
							string seconds = ((int)time % 60).ToString("00");
							string milliseconds = ((int)(time * 100) % 100).ToString("00");
							Highscore.text= minutes + ":" + seconds + ":" + milliseconds;
							finishedtext.text = "New Record!";
							if(time<120)
							{
								money = money + 100;
						 PlayerPrefs.SetInt("money",money);
						 moneyText.text = "+$100";
							}							
							if(time > 120 && time < 180)
							{
								money = money + 50;
						 PlayerPrefs.SetInt("money",money);
						moneyText.text = "+$50";
							}
							if(time >= 180)
							{
								money = money + 25;
						 PlayerPrefs.SetInt("money",money);
						 moneyText.text = "+$25";
							}
						}
					
									other.gameObject.GetComponent<Light>().color = Color.cyan;
									other.gameObject.GetComponent<Renderer>().material = BlueLight;
								controls.gameObject.GetComponent<Canvas>().enabled = false;
								// These branches compare against the stored best, which the block
								// above has just set to time on a record, so they pay only when
								// the run is slower than the saved best. For example, a best of
								// 100 and a time of 130 gives "Quick but not quick enough" and
								// $50.
								if(time <= 120 && time > PlayerPrefs.GetFloat("Highscore", 9999))
								{
									finishedtext.text = "Damn You're fast!";
									money = money + 100;
						 PlayerPrefs.SetInt("money",money);
						 moneyText.text = "+$100";
								}		
										if(time > 120 && time < 180 && time > PlayerPrefs.GetFloat("Highscore", 9999))
								{
									finishedtext.text = "Quick but not quick enough";
									money = money + 50;
						 PlayerPrefs.SetInt("money",money);
						moneyText.text = "+$50";
								}
										if(time >= 180  && time > PlayerPrefs.GetFloat("Highscore", 9999))
								{
									finishedtext.text = "You are so slow";
									money = money + 25;
						 PlayerPrefs.SetInt("money",money);
						 moneyText.text = "+$25";
								}
                             // Untagged afterwards, so touching the finish again changes nothing.
                             other.gameObject.tag = "Untagged";
		}
		// The tutorial finish always pays $50 regardless of time and does not touch the saved
		// best. It then returns to the main menu four seconds later.
		if(other.tag == "tutorial")
		{

					start.Stop();
						finish.Play();
				PlayerPrefs.SetInt("finishedtutorial",1);
							gameObject.GetComponent<Rigidbody>().isKinematic = true;
					Timecanstart = false;
					
						wincan.gameObject.SetActive(true);
								string minutes = ((int)time / 60).ToString("00");
							string seconds = ((int)time % 60).ToString("00");
							string milliseconds = ((int)(time * 100) % 100).ToString("00");
							Highscore.text= minutes + ":" + seconds + ":" + milliseconds;
							finishedtext.text = "Great Job! You have finished the tutorial";
							money = money + 50;
						 PlayerPrefs.SetInt("money",money);
						moneyText.text = "+$50";
			StartCoroutine(Gotomain());
			// Untagging the finish stops a second contact from paying again or going back twice.
			other.gameObject.tag = "Untagged";
		}
    }
	
private IEnumerator Gotomain() {
	yield return new WaitForSeconds(4);
	 SceneManager.LoadScene("NewMainMenu");
}
	
	/// <summary>
	/// Waits 3 seconds after the finish and shows the video placement only if it is ready. AfterAd
	/// then brings back the quit button 2 seconds later, so the button stays hidden for about 5
	/// seconds.
	/// </summary>
	private IEnumerator Startad()
    {
        yield return new WaitForSeconds(3);
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
		StartCoroutine(AfterAd());
    }
	private IEnumerator AfterAd()
    {
        yield return new WaitForSeconds(2);
		QuitButton.SetActive(true);
    }
	void OnCollisionEnter(Collision collision)
	{
		// Each death floor sets its own respawn point, hides the controls and shows the respawn
		// canvas, then shows the restart button after 1.5 seconds. deathfloor1 has no isdead
		// check, so its roll and sound play on every hit.
		if(collision.gameObject.tag == "deathfloor1")
			{
					deathroll.Play("deathroll");
						spawn = new Vector3(12,9,-1);
			rescan.gameObject.SetActive(true);
			controls.gameObject.GetComponent<Canvas>().enabled = false;
			die.Play();
			StartCoroutine(ButtonAppear());
			QuitButton.SetActive(false);
			}
			if(collision.gameObject.tag == "deathfloor2")
			{
				if(isdead == false)
				{
					deathroll.Play("deathroll");
						die.Play();
						isdead = true;			
				}

			spawn = new Vector3(155,21,-1);
			controls.gameObject.GetComponent<Canvas>().enabled = false;
			rescan.gameObject.SetActive(true);
			StartCoroutine(ButtonAppear());
			QuitButton.SetActive(false);
			}
			if(collision.gameObject.tag == "DeathFloor")
			{
				if(isdead == false)
				{
					deathroll.Play("deathroll");
			die.Play();				
			isdead = true;
			}
						
			spawn = new Vector3(9,80,-1);
			controls.gameObject.GetComponent<Canvas>().enabled = false;
			rescan.gameObject.SetActive(true);
			StartCoroutine(ButtonAppear());
			QuitButton.SetActive(false);
								
			}
			// The bounce pad pushes the body away from the first contact point with a force of
			// mass times 1100, so mass 2 gives 2200 per hit. It also marks SinglePlayerJump as in
			// the air.
			if(collision.gameObject.tag == "guyblue")
			{
			deathroll.Play("deathanim");
		spring.Play();		
				massnow = GetComponent<Rigidbody>().mass;
				GetComponent<SinglePlayerJump>().inair = true;
				forceMultiplier = massnow * 1100f;
				
		Vector3 direction = collision.contacts[0].point - transform.position;

		// Contact point minus position points toward the pad, so negating the normalized vector
		// points away from it.
		direction = -direction.normalized;
		GetComponent<Rigidbody>().AddForce(direction * forceMultiplier);
			}
	}
		private IEnumerator ButtonAppear()
    {
        yield return new WaitForSeconds(1.5f);
		resbut.SetActive(true);
    }

	
			/// <summary>
			/// The gate is the first active object tagged Gate. It is hidden when the countdown
			/// ends, at the same moment startTime is taken.
			/// </summary>
			private IEnumerator Go()
    {
        yield return new WaitForSeconds(6);
        GameObject.FindGameObjectWithTag("Gate").SetActive(false);
		Timecanstart = true;
		tictoc.Stop();
		startding.Play();
		start.Play();
        startTime = Time.time;
    }
		/// <summary>
		/// Undoes the death state: it moves the player to the stored spawn, hides the restart
		/// button and respawn canvas, and brings back the controls and quit button.
		/// </summary>
		public void RpcRespawn()
    {
                transform.position = spawn;
				resbut.SetActive(false);
				rescan.gameObject.SetActive(false);
				controls.gameObject.GetComponent<Canvas>().enabled = true;
				QuitButton.SetActive(true);
				isdead = false;
    }
	/// <summary>
	/// Reloads the tutorial or the main course depending on tutorialon, and sets timeScale back to
	/// 1 so time runs at normal speed in the new scene.
	/// </summary>
	public void RestartGame()
	{
		if(tutorialon == true)
		{
			SceneManager.LoadScene("tutorial");
		}
		else{
			SceneManager.LoadScene("trysingle2");
		}

		 Time.timeScale = 1;
	}

		/// <summary>
		/// Loads the scene at build index 0 and restores the normal time scale.
		/// </summary>
		public void RestartApp()
	{
		 SceneManager.LoadScene(0);
		 Time.timeScale = 1;
	}
}
