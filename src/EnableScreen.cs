/*
 * Runs the weapons shop screen: it loads the saved money and weapon choice from PlayerPrefs,
 * highlights the chosen weapon's button and shows the balance every frame. The PlayerPrefs key
 * "weapon" holds 0 when nothing has been bought and 1 to 4 for shield, strong ammo, speed and
 * mines. The first pick costs 50 and is saved with the new balance; after that, the four button
 * handlers switch weapons for free. Purchase and failure messages are timed coroutines that hide
 * their panels afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnableScreen : MonoBehaviour
{
    /// <summary>
    /// Balance held in memory and loaded in Start; it is written back to PlayerPrefs only when a
    /// purchase is made.
    /// </summary>
    public int money;
    public GameObject specialmenu;
    public GameObject main;
    public GameObject creatingcanvas;
    public Text shieldtext;
    public Text Moneytext;
    public GameObject Errortext;
    public Text speedtext;
    public Text minetext;
    public Text strongammotext;
    public GameObject Needcash;
    public GameObject shieldex;
    public GameObject ammoex;
    public GameObject speedex;
    public GameObject mineex;
    public GameObject minebut;
    public GameObject speedbut;
    public GameObject ammobut;
    public GameObject shieldbut;
    public GameObject infopanel;
    // Start is called before the first frame update
    void Start()
    {
        creatingcanvas.gameObject.SetActive(false);
        // GetInt returns 0 for a key that was never saved, so a new player starts with no money
        // and weapon 0.
        money = PlayerPrefs.GetInt("money");
        if (PlayerPrefs.GetInt("weapon") == 1)
        {
            shieldbut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
        }
        if (PlayerPrefs.GetInt("weapon") == 2)
        {
            ammobut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
        }
        if (PlayerPrefs.GetInt("weapon") == 3)
        {
            speedbut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
        }
        if (PlayerPrefs.GetInt("weapon") == 4)
        {
            minebut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
        }
        // Once any weapon is owned, the four ex objects stay hidden, matching what Paid does right
        // after the first purchase.
        if (PlayerPrefs.GetInt("weapon") > 0)
        {
            speedex.SetActive(false);
            ammoex.SetActive(false);
            shieldex.SetActive(false);
            mineex.SetActive(false);
        }
    }

    void LateUpdate()
    {
        Moneytext.text = "$" + money.ToString();
    }


    public void turnscreenon()
    {
        creatingcanvas.gameObject.SetActive(true);
    }

    public void backToMain()
    {
        SceneManager.LoadScene(0);
    }

    public void Shield()
    {
        // Owning any weapon makes switching free: the choice is saved and only this button keeps
        // the highlight. Because this block sets weapon to 1, both checks below then fail, so no
        // charge or message follows.
        if (PlayerPrefs.GetInt("weapon") > 0)
        {
            PlayerPrefs.SetInt("weapon", 1);
            shieldbut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            ammobut.GetComponent<Image>().color = Color.white;
            minebut.GetComponent<Image>().color = Color.white;
            speedbut.GetComponent<Image>().color = Color.white;
        }
        // First purchase: with money 70 the balance drops to 20 and is saved. No other button
        // needs resetting, since none is highlighted while weapon is 0.
        if (PlayerPrefs.GetInt("weapon") == 0 && money >= 50)
        {
            PlayerPrefs.SetInt("weapon", 1);
            money = money - 50;
            PlayerPrefs.SetInt("money", money);
            shieldbut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            StartCoroutine(Paid());
        }
        // Reached only when the purchase above did not run, because that sets weapon to 1; with
        // money 30 the need-cash panel shows for 1.5 seconds.
        if (PlayerPrefs.GetInt("weapon") == 0 && money <= 49)
        {
            Needcash.SetActive(true);
            StartCoroutine(Needmorecash());
        }
    }

    /// <summary>
    /// Same three-step flow as Shield, using weapon value 2.
    /// </summary>
    public void StrongAmmo()
    {
        if (PlayerPrefs.GetInt("weapon") > 0)
        {
            PlayerPrefs.SetInt("weapon", 2);
            shieldbut.GetComponent<Image>().color = Color.white;
            ammobut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            minebut.GetComponent<Image>().color = Color.white;
            speedbut.GetComponent<Image>().color = Color.white;
        }
        if (PlayerPrefs.GetInt("weapon") == 0 && money >= 50)
        {
            PlayerPrefs.SetInt("weapon", 2);
            money = money - 50;
            PlayerPrefs.SetInt("money", money);
            ammobut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            StartCoroutine(Paid());
        }
        if (PlayerPrefs.GetInt("weapon") == 0 && money <= 49)
        {
            Needcash.SetActive(true);
            StartCoroutine(Needmorecash());
        }
    }

    /// <summary>
    /// Same flow as Shield, using weapon value 3.
    /// </summary>
    public void Speed()
    {
        if (PlayerPrefs.GetInt("weapon") > 0)
        {
            PlayerPrefs.SetInt("weapon", 3);
            shieldbut.GetComponent<Image>().color = Color.white;
            ammobut.GetComponent<Image>().color = Color.white;
            minebut.GetComponent<Image>().color = Color.white;
            speedbut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
        }
        if (PlayerPrefs.GetInt("weapon") == 0 && money >= 50)
        {
            PlayerPrefs.SetInt("weapon", 3);
            money = money - 50;
            PlayerPrefs.SetInt("money", money);
            speedbut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            StartCoroutine(Paid());
        }
        if (PlayerPrefs.GetInt("weapon") == 0 && money <= 49)
        {
            Needcash.SetActive(true);
            StartCoroutine(Needmorecash());
        }
    }

    /// <summary>
    /// Same flow as Shield, using weapon value 4.
    /// </summary>
    public void Mines()
    {
        if (PlayerPrefs.GetInt("weapon") > 0)
        {
            PlayerPrefs.SetInt("weapon", 4);
            shieldbut.GetComponent<Image>().color = Color.white;
            ammobut.GetComponent<Image>().color = Color.white;
            minebut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            speedbut.GetComponent<Image>().color = Color.white;
        }
        if (PlayerPrefs.GetInt("weapon") == 0 && money >= 50)
        {
            PlayerPrefs.SetInt("weapon", 4);
            money = money - 50;
            PlayerPrefs.SetInt("money", money);
            minebut.GetComponent<Image>().color = new Color(0, 255, 255, 1f);
            StartCoroutine(Paid());
        }
        if (PlayerPrefs.GetInt("weapon") == 0 && money <= 49)
        {
            Needcash.SetActive(true);
            StartCoroutine(Needmorecash());
        }
    }

    /// <summary>
    /// Runs after a successful purchase: hides the ex objects, shows Errortext for half a second,
    /// then closes the special menu through backmain.
    /// </summary>
    IEnumerator Paid()
    {
        speedex.SetActive(false);
        ammoex.SetActive(false);
        shieldex.SetActive(false);
        mineex.SetActive(false);
        Errortext.SetActive(true);
        yield return new WaitForSeconds(.5f);
        Errortext.SetActive(false);
        backmain();
    }

    public void WeaponsMenu()
    {
        specialmenu.SetActive(true);
    }

    /// <summary>
    /// Returns from the special menu to the main panel; Paid also calls it once its message ends.
    /// </summary>
    public void backmain()
    {
        specialmenu.SetActive(false);
        main.SetActive(true);
    }

    IEnumerator Textaway()
    {
        yield return new WaitForSeconds(2f);
        Errortext.SetActive(false);
    }

    /// <summary>
    /// Hides the need-cash panel 1.5 seconds after a handler showed it; a second press in the
    /// meantime starts another timer.
    /// </summary>
    IEnumerator Needmorecash()
    {
        yield return new WaitForSeconds(1.5f);
        Needcash.SetActive(false);
    }

    public void backtospecial ()
    {
        infopanel.SetActive(false);
    }

    public void Gotospecialinfo ()
    {
        infopanel.SetActive(true);
    }
}
