/*
 * Puts the selected hat on a networked player and runs that player's one special power, with its
 * on-screen cooldown. Start reads the hat index from PlayerPrefs, and StartHat turns it into a
 * Command. The Command spawns the hat on the server and parents it to body; a matching ClientRpc
 * repeats the spawn on clients that are not also the server. Six seconds later the special button
 * is shown. SpecialWeapon then reads the "weapon" and "refill" PlayerPrefs keys and starts the
 * shield, strong-ammo, speed or mine effect, along with coroutines that end the effect after ten
 * seconds and re-enable the button after ninety.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Networking;
public class LightCollision : NetworkBehaviour {
    public Material blue;
    bool Changed = false;
    /// <summary>
    /// Every hat and shield is spawned at this transform's position, and every one except the lady
    /// hat also takes its rotation.
    /// </summary>
    public Transform me;
    /// <summary>
    /// Each spawned hat or shield is parented here so that it moves with the player's body.
    /// </summary>
    public Transform body;
    /// <summary>
    /// Hat index from 1 to 23 that StartHat maps to one spawn Command; any other value spawns
    /// nothing.
    /// </summary>
    int myHat;
    public GameObject Soldier;
    public GameObject SunHat;
    public GameObject NavyParadeHat;
    public GameObject UmbrellaHat;
    public GameObject GraduationHat;
    public GameObject LadyHat;
    public GameObject SailorsHat;
    public GameObject Football;
    public GameObject Flop;
    public GameObject Drinking;
    public GameObject propelor;
    public GameObject bucket;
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
    public GameObject Christmas;
    public GameObject BikeHelmet;
    GameObject all;
    public GameObject Minimap;
    public GameObject mapicon;
    public GameObject SpecialButton;
    public GameObject Shield;
    /// <summary>
    /// Set to true by the Strong Ammo power in SpecialWeapon and cleared by SpecialOff ten seconds
    /// later.
    /// </summary>
    public bool strongammo;
    public bool fastRun;
    public GameObject mines;
	public Text specialtext;
    public Text NumberOfMines;
	public Text timertext;
	public GameObject timerbutton;
    /// <summary>
    /// Mines still available. SpecialWeapon lowers it on the presses made at 3 and at 2, and leaves
    /// it at 1 on the last press, when the button is hidden instead.
    /// </summary>
    public int minesleft = 3;
	/// <summary>
	/// Seconds shown on the cooldown timer, reset to 90 by StartCountdown and lowered once a second
	/// by Countdown.
	/// </summary>
	public int timeleft;
    /// <summary>
    /// The shield instance made on this peer, kept so that the tag-back Command and Rpc can destroy
    /// their own copy.
    /// </summary>
    GameObject shieldobj;
    void Start()
    {
        myHat = PlayerPrefs.GetInt("player");
        // GetInt returns 0 when the key has never been set, so a player with no saved choice falls
        // back to hat 1, the soldier hat.
        if (PlayerPrefs.GetInt("player") == 0)
        {
            myHat = 1;
        }

        // Clears the refill marker so a power used in an earlier session cannot be fired again
        // before this match's power has been used once. Only the local player's copy clears it, so
        // a player who joins later does not take away this player's recharge.
        if (isLocalPlayer)
        {
            PlayerPrefs.SetInt("refill", 0);
        }
       
    }
    /// <summary>
    /// Shows the special button and its label only on the local player's object, because other
    /// players' copies of this script share the same scene UI references.
    /// </summary>
    public void StartSpecialButton()
    {
        
        if (isLocalPlayer == true)
        {
            // Weapon codes are 1 shield, 2 strong ammo, 3 speed and 4 mines. A value above 4 still
            // shows the button but leaves the label text unchanged.
            if (PlayerPrefs.GetInt("weapon") > 0)
            {

                SpecialButton.SetActive(true);
                if (PlayerPrefs.GetInt("weapon") == 1)
                {
                    specialtext.text = "Shield";
                }
                if (PlayerPrefs.GetInt("weapon") == 2)
                {
                    specialtext.text = "Strong Ammo";
                }
                if (PlayerPrefs.GetInt("weapon") == 3)
                {
                    specialtext.text = "Speed";
                }
                if (PlayerPrefs.GetInt("weapon") == 4)
                {
                    specialtext.text = "Mines";
                    // Starts the counter at "3" to match the initial value of minesleft.
                    NumberOfMines.text = "3";
                }
            }
        }
    }
    /// <summary>
    /// Exactly one of the Cmd calls below runs for an index from 1 to 23. A Command only reaches
    /// the server when it is sent from the local player's object.
    /// </summary>
    public void StartHat()
    {
        if (myHat == 1)
        {
            Cmdsoldier();
        }
        if (myHat == 2)
        {
            Cmdgraduation();
        }
        if (myHat == 3)
        {
            Cmdlady();
        }
        if (myHat == 4)
        {
            Cmdumbrella();
        }
        if (myHat == 5)
        {
            Cmdpropeler();
        }
        if (myHat == 6)
        {
            Cmdnavy();
        }
        if (myHat == 7)
        {
            Cmdbucket();
        }
        if (myHat == 8)
        {
            Cmdparty();
        }
        if (myHat == 9)
        {
            Cmdchristmas();
        }
        if (myHat == 10)
        {
            Cmdfancy();
        }
        if (myHat == 11)
        {
            Cmdfootball();
        }
        if (myHat == 12)
        {
            Cmddrinking();
        }
        if (myHat == 13)
        {
            Cmdsweatband();
        }
        if (myHat == 14)
        {
            Cmdpolice();
        }
        if (myHat == 15)
        {
            Cmdwinter();
        }
        if (myHat == 16)
        {
            Cmdsleeping();
        }
        if (myHat == 17)
        {
            Cmdbike();
        }
        if (myHat == 18)
        {
            Cmdvalkyre();
        }
        if (myHat == 19)
        {
            Cmdflop();
        }
        if (myHat == 20)
        {
            Cmdsailor();
        }
        if (myHat == 21)
        {
            Cmdwelding();
        }
        if (myHat == 22)
        {
            Cmdjester();
        }
        if (myHat == 23)
        {
            Cmdpaper();
        }
        // The button is scheduled even when the index matched no hat.
        StartCoroutine(StartSpecialBut());
       
    }
    IEnumerator StartSpecialBut()
    {
        // Waits six seconds after the hat spawns, then runs StartSpecialButton.
        yield return new WaitForSeconds(6f);
        StartSpecialButton();
    }
    //All the player joins the game have to be the same hats
    [Command]
    void Cmdpropeler()
    {

        // Runs on the server, where the hat is created and attached first, before the Rpc is sent
        // to every client.
        GameObject tmp = (GameObject)Instantiate(propelor, me.position, me.rotation);
        tmp.transform.SetParent(body);
        // Sends the spawn to every client, including a host's own client, which is why the Rpc
        // checks for an active server.
        Rpcpropeler();
    }
    [ClientRpc]
    void Rpcpropeler()
    {
		
        // On a host the server is active and the Command has already made this hat, so returning
        // here keeps the host from getting a second copy.
        if (NetworkServer.active)
        {
            return;
        }

        GameObject tmp = (GameObject)Instantiate(propelor, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdbucket()
    {
        GameObject tmp = (GameObject)Instantiate(bucket, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcbucket();
    }
    [ClientRpc]
    void Rpcbucket()
    {
		
        if (NetworkServer.active)
        {
            return;
        }

        GameObject tmp = (GameObject)Instantiate(bucket, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdsoldier()
    {
        GameObject tmp = (GameObject)Instantiate(Soldier, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcsoldier();
    }
    [ClientRpc]
    void Rpcsoldier()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Soldier, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdnavy()
    {
        GameObject tmp = (GameObject)Instantiate(NavyParadeHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcnavy();
    }
    [ClientRpc]
    void Rpcnavy()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(NavyParadeHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdumbrella()
    {
        GameObject tmp = (GameObject)Instantiate(UmbrellaHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcumbrella();
    }
    [ClientRpc]
    void Rpcumbrella()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(UmbrellaHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdgraduation()
    {
        GameObject tmp = (GameObject)Instantiate(GraduationHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcgraduation();
    }
    [ClientRpc]
    void Rpcgraduation()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(GraduationHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdlady()
    {
        // Unlike the other hats, this one takes this object's own rotation instead of the rotation
        // of me.
        GameObject tmp = (GameObject)Instantiate(LadyHat, me.position, transform.rotation);
        tmp.transform.SetParent(body);

        Rpclady();
    }
    [ClientRpc]
    void Rpclady()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(LadyHat, me.position, transform.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdsailor()
    {
        GameObject tmp = (GameObject)Instantiate(SailorsHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcsailor();
    }
    [ClientRpc]
    void Rpcsailor()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(SailorsHat, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdfootball()
    {
        GameObject tmp = (GameObject)Instantiate(Football, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcfootball();
    }
    [ClientRpc]
    void Rpcfootball()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Football, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdflop()
    {
        GameObject tmp = (GameObject)Instantiate(Flop, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcflop();
    }
    [ClientRpc]
    void Rpcflop()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Flop, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmddrinking()
    {
        GameObject tmp = (GameObject)Instantiate(Drinking, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcdrinking();
    }
    [ClientRpc]
    void Rpcdrinking()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Drinking, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdparty()
    {
        GameObject tmp = (GameObject)Instantiate(Party, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcparty();
    }
    [ClientRpc]
    void Rpcparty()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Party, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdsweatband()
    {
        GameObject tmp = (GameObject)Instantiate(Sweatband, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcsweatband();
    }
    [ClientRpc]
    void Rpcsweatband()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Sweatband, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdpolice()
    {
        GameObject tmp = (GameObject)Instantiate(Police, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcpolice();
    }
    [ClientRpc]
    void Rpcpolice()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Police, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdwinter()
    {
        GameObject tmp = (GameObject)Instantiate(Winter, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcwinter();
    }
    [ClientRpc]
    void Rpcwinter()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Winter, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdsleeping()
    {
        GameObject tmp = (GameObject)Instantiate(Sleeping, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcsleeping();
    }
    [ClientRpc]
    void Rpcsleeping()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Sleeping, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdwelding()
    {
        GameObject tmp = (GameObject)Instantiate(Welding, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcwelding();
    }
    [ClientRpc]
    void Rpcwelding()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Welding, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdpaper()
    {
        GameObject tmp = (GameObject)Instantiate(Paperbag, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcpaper();
    }
    [ClientRpc]
    void Rpcpaper()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Paperbag, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdjester()
    {
        GameObject tmp = (GameObject)Instantiate(Jester, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcjester();
    }
    [ClientRpc]
    void Rpcjester()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Jester, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdfancy()
    {
        GameObject tmp = (GameObject)Instantiate(Fancy, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcfancy();
    }
    [ClientRpc]
    void Rpcfancy()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Fancy, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdvalkyre()
    {
        GameObject tmp = (GameObject)Instantiate(Valkyre, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcvalkyre();
    }
    [ClientRpc]
    void Rpcvalkyre()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Valkyre, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdchristmas()
    {
        GameObject tmp = (GameObject)Instantiate(Christmas, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcchristmas();
    }
    [ClientRpc]
    void Rpcchristmas()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Christmas, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void Cmdbike()
    {
        GameObject tmp = (GameObject)Instantiate(BikeHelmet, me.position, me.rotation);
        tmp.transform.SetParent(body);
        Rpcbike();
    }
    [ClientRpc]
    void Rpcbike()
    {
		
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(BikeHelmet, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    public void Switchpic()
    {
        // Swaps between the minimap and its icon. When neither is active, nothing changes.
        if (Minimap.gameObject.activeSelf)
        {
            Minimap.gameObject.SetActive(false);
            mapicon.gameObject.SetActive(true);
        }
        else
            if (mapicon.gameObject.activeSelf)
            {
                Minimap.gameObject.SetActive(true);
                mapicon.gameObject.SetActive(false);
            }
    }
    public void SpecialWeapon()
    {
        // Runs either on the first use of the shield (weapon 1) or on a later press after the
        // cooldown, when refill still holds 1. The button label set at the start stays the same.
        if (PlayerPrefs.GetInt("weapon") == 1 || PlayerPrefs.GetInt("refill") == 1)
        {
            CmdTagchange();
            SpecialButton.SetActive(false);
            StartCoroutine(playerchangeback());
            // Clearing "weapon" and storing the power in "refill" makes later presses go through
            // the refill branch. It also keeps the blocks below from firing on this same press,
            // because neither key now matches their codes.
            PlayerPrefs.SetInt("weapon", 0);
            PlayerPrefs.SetInt("refill", 1);
            StartCoroutine(SpecialTimers());
        }
        // Strong ammo follows the same weapon-or-refill pattern; SpecialOff turns it off after ten
        // seconds.
        if (PlayerPrefs.GetInt("weapon") == 2 || PlayerPrefs.GetInt("refill") == 2)
        {
            strongammo = true;
            SpecialButton.SetActive(false);
            PlayerPrefs.SetInt("weapon", 0);
            PlayerPrefs.SetInt("refill", 2);
            StartCoroutine(SpecialOff());
            StartCoroutine(SpecialTimers());
        }
        if (PlayerPrefs.GetInt("weapon") == 3 || PlayerPrefs.GetInt("refill") == 3)
        {
            // Raises the PlayerController's normalRun to 10. SpecialOff sets it back to 7 ten
            // seconds later.
            gameObject.GetComponent<PlayerController>().normalRun = 10;
            SpecialButton.SetActive(false);
            PlayerPrefs.SetInt("weapon", 0);
            PlayerPrefs.SetInt("refill", 3);
            StartCoroutine(SpecialOff());
            StartCoroutine(SpecialTimers());
        }
        // Mines use only the "weapon" key and never set "refill", so they get no cooldown and are
        // not recharged once all three have been dropped.
        if (PlayerPrefs.GetInt("weapon") == 4)
        {
            // The checks go from 1 up to 3, so a decrement inside a block cannot make a later
            // block match. Each press drops one mine. For example, 3 becomes 2 with label "2",
            // then 1 with label "1", then the last mine hides the button.
            if (minesleft == 1)
            {
                // Asks the PlayerController to place a mine, passing this object's netId.
                gameObject.GetComponent<PlayerController>().Cmdmines(netId);
                SpecialButton.SetActive(false);
                PlayerPrefs.SetInt("weapon", 0);
            }
            if (minesleft == 2)
            {
                gameObject.GetComponent<PlayerController>().Cmdmines(netId);
                minesleft = minesleft - 1;
                NumberOfMines.text = "1";
            }
            if (minesleft == 3)
            {
                gameObject.GetComponent<PlayerController>().Cmdmines(netId);
                minesleft = minesleft - 1;
                NumberOfMines.text = "2";
            }
        }
    }
    /// <summary>
    /// Swaps the Health component's start sound for its special sound while a timed power lasts.
    /// After ten seconds it clears both strong ammo and the speed boost, whichever power was used.
    /// </summary>
    IEnumerator SpecialOff()
    {
        GetComponent<Health>().start.Stop();
        GetComponent<Health>().specialsound.Play();
        // The effect lasts ten seconds, well inside the ninety-second cooldown that SpecialTimers
        // started at the same moment.
        yield return new WaitForSeconds(10);
        strongammo = false;
        gameObject.GetComponent<PlayerController>().normalRun = 7;
        GetComponent<Health>().start.Play();
        GetComponent<Health>().specialsound.Stop();
    }
	IEnumerator SpecialTimers()
	{
        // Shows the timer starting at 90, runs the per-second countdown, and after ninety seconds
        // hides the timer and shows the special button again so the refill branch can fire.
        timerbutton.SetActive(true);
        timertext.text = "" + 90;
        StartCountdown();
        yield return new WaitForSeconds(90);
		timerbutton.SetActive(false);
		SpecialButton.SetActive(true);
	}
    [Command]
    void CmdShield(NetworkInstanceId netId)
    {
        // Spawns a shield on the server and then, through RpcShield, on clients that are not the
        // server, with the same host check as the hat spawns.
        GameObject tmp = (GameObject)Instantiate(Shield, me.position, me.rotation);
        tmp.transform.SetParent(body);
        RpcShield(netId);
    }
    [ClientRpc]
    void RpcShield(NetworkInstanceId netId)
    {
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Shield, me.position, me.rotation);
        tmp.transform.SetParent(body);
    }
    [Command]
    void CmdTagchange()
    {
        // Creates the shield on the server, keeps it in shieldobj, and tags the player "invince"
        // for the ten seconds before playerchangeback reverses it.
        GameObject tmp = (GameObject)Instantiate(Shield, me.position, me.rotation);
        tmp.transform.SetParent(body);
        shieldobj = tmp;
        gameObject.tag = "invince";
        Rpctag();
    }
    [ClientRpc]
    void Rpctag()
    {
        // The tag is set before the host check, so every peer, including a host, ends up with the
        // "invince" tag. Only pure clients spawn their own shield.
        gameObject.tag = "invince";
        if (NetworkServer.active)
        {
            return;
        }
        GameObject tmp = (GameObject)Instantiate(Shield, me.position, me.rotation);
        tmp.transform.SetParent(body);
        // Each client keeps its own shield instance here so that Rpctagback destroys the right
        // object on that client.
        shieldobj = tmp;
    }
    [Command]
    void CmdTagchangeback()
    {
        // Gives the player back its normal "Player" tag and removes the shield object on the
        // server and, through the Rpc, on every client.
        gameObject.tag = "Player";
        // Destroys the shield kept on the server; Rpctagback does the same for each client's copy.
        Destroy(shieldobj);
        Rpctagback();
    }
    [ClientRpc]
    void Rpctagback()
    {
        gameObject.tag = "Player";
        // Runs on every client and destroys whatever shield that peer stored in shieldobj.
        Destroy(shieldobj);
    }
    /// <summary>
    /// Runs the shield power's ten-second span with the special sound playing, then asks the server
    /// to restore the "Player" tag and remove the shields.
    /// </summary>
    IEnumerator playerchangeback()
    {
        GetComponent<Health>().start.Stop();
        GetComponent<Health>().specialsound.Play();
        yield return new WaitForSeconds(10);
        // Sent from the local player's object, which lets the Command reach the server.
        CmdTagchangeback();
        GetComponent<Health>().start.Play();
        GetComponent<Health>().specialsound.Stop();
    }
	 public void StartCountdown()
	{
		// Resets the displayed count to 90, the same length as the wait in SpecialTimers, so the
		// count reaches 0 as the button comes back.
		timeleft = 90;
		// Starting the coroutine by its string name lets Countdown stop itself through
		// StopCoroutine with the same name.
		StartCoroutine("Countdown");
	}
	
	public IEnumerator Countdown()
	{
		for(;;)
		{
			// One-second ticks. For example, after 30 ticks timeleft is 60 and the label reads
			// "60".
			yield return new WaitForSeconds(1f);
			timeleft-=1;
			timertext.text = ""+timeleft;
			// Stops the loop once the count reaches zero, so the timer is not driven below 0.
			if(timeleft == 0)
			{
				StopCoroutine("Countdown");
			}
			
		}
	}
}
