/*
 * Runs a menu screen's hat shop and main-menu buttons, keeping all state in PlayerPrefs: "money"
 * holds the balance, "paidN" flags record purchased hats, and "player" holds the id of the hat
 * being worn. LateUpdate copies the stored balance into a cached field and a label every frame.
 * Each buy handler spends from that cached value, saves it back, stores the chosen hat id and
 * starts the Back coroutine, which calls Snap to re-tint the hat icons and then closes the shop.
 * OpenShop, Infobutton and SettingsButton toggle their panels and hide the other menu buttons
 * while a panel is open, and the remaining handlers load scenes by name or build index.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using DatabaseControl;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Timers = System.Timers;



/// <summary>
/// The public fields are read without null checks, so each one that a handler uses has to be
/// assigned in the Inspector before the scene plays.
/// </summary>
public class singleplayeritems : MonoBehaviour
{
    /// <summary>
    /// One shop icon per hat; each must carry a UI Image component, because Snap tints it through
    /// GetComponent&lt;Image&gt;(). Snap tints every one of these except SunHat.
    /// </summary>
    public GameObject SunHat,NavyParadeHat,UmbrellaHat,GraduationHat,LadyHat,SailorsHat,Football,Flop,Drinking,Propeler,Bucket,Party,Sweatband,Police,Winter,Sleeping,Welding,Paperbag,Jester,Fancy,Valkyre,Soldier,Christmas,BikeHelmet;


    public GameObject camera1;
    GameObject cam;
    /// <summary>
    /// money mirrors the "money" PlayerPrefs key as of the last LateUpdate. price is overwritten by
    /// each buy handler just before its comparison.
    /// </summary>
    int money, price;
    /// <summary>
    /// LateUpdate rewrites this label every frame as "$" followed by the balance, for example
    /// "$300".
    /// </summary>
    public Text moneyText;
    
    Text paid;

    /// <summary>
    /// Needcashtext appears when a purchase fails and NeednoCash hides it 1.5 s later. iPaid
    /// appears on a successful purchase and Back hides it after 0.5 s.
    /// </summary>
    public GameObject Needcashtext,iPaid;


    public GameObject ShopMenu;
    /// <summary>
    /// ShopButton shows OrangeImage while the shop is open and BlueImage while it is closed;
    /// OpenShop and Back make the swap.
    /// </summary>
    public Sprite OrangeImage;
    public GameObject ShopButton;
    public Sprite BlueImage;

    public GameObject withanim;

    /// <summary>
    /// Main menu buttons that are hidden while the shop, info box or settings box is open and shown
    /// again when that panel closes.
    /// </summary>
    public GameObject spbutton, mpbutton, shopbutton, settingsbutton, infobutton;
    public GameObject infobox;
    public GameObject settingsbox;

    /// <summary>
    /// Makes IfPaid run at most once per component lifetime: OpenShop sets it to true right after
    /// starting the coroutine. If it is already ticked in the Inspector, IfPaid never runs.
    /// </summary>
    public bool CallIfPaid;

    public GameObject animobject;
    /// <summary>
    /// Animator fetched from animobject in Start. OpenShop and Back play its "moveleft" and
    /// "moveright" states by name, so those states must exist in its controller.
    /// </summary>
    Animator anims;

    public GameObject tutorialtext;

    public GameObject Mpbox, mpanimobject,mpbutton2;
    Animator mpanim;
    /// <summary>
    /// Start fetches the Animators that OpenShop and Back rely on, so those handlers must not run
    /// before Start has run.
    /// </summary>
    public void Start()
    {
        // Logs the stored hat id. GetInt returns 0 for a key that was never written, and 0 matches
        // no hat in Snap.
        Debug.Log(PlayerPrefs.GetInt("player"));

        mpanim = mpanimobject.GetComponent<Animator>();

        // anims has to be set here, because both OpenShop and Back call anims.Play without
        // checking it.
        anims = animobject.GetComponent<Animator>();

        //tutorial text hidden if tutorial completed

        if (PlayerPrefs.GetInt("finishedtutorial")==1) {
            tutorialtext.SetActive(false);
        }

    }
    /// <summary>
    /// Refreshes the cached balance every frame, so the buy handlers compare against a value at
    /// most one frame old. Each handler saves its deduction to PlayerPrefs at once, so the next
    /// read here picks up the reduced balance rather than the old one.
    /// </summary>
    void LateUpdate()
    {
        money = PlayerPrefs.GetInt("money");

        // Money is formatted with no separators; 5000 shows as "$5000".
        moneyText.text = "$" + money.ToString();

    }
    /// <summary>
    /// Highlights the hat being worn. Every icon is reset to white first, then at most one is
    /// re-tinted by matching the stored "player" id, so switching hats never leaves two icons
    /// highlighted. Ids 1 to 23 each map to one icon, and any other id leaves all icons white.
    /// </summary>
    public void Snap()
    {
        // Reset pass: each tinted icon returns to white before the stored id picks one to
        // highlight.
        Soldier.GetComponent<Image>().color = Color.white;
        GraduationHat.GetComponent<Image>().color = Color.white;
        LadyHat.GetComponent<Image>().color = Color.white;
        UmbrellaHat.GetComponent<Image>().color = Color.white;
        Propeler.GetComponent<Image>().color = Color.white;
        NavyParadeHat.GetComponent<Image>().color = Color.white;
        Bucket.GetComponent<Image>().color = Color.white;
        Party.GetComponent<Image>().color = Color.white;
        Christmas.GetComponent<Image>().color = Color.white;
        Fancy.GetComponent<Image>().color = Color.white;
        Football.GetComponent<Image>().color = Color.white;
        Drinking.GetComponent<Image>().color = Color.white;
        Sweatband.GetComponent<Image>().color = Color.white;
        Police.GetComponent<Image>().color = Color.white;
        Winter.GetComponent<Image>().color = Color.white;
        Sleeping.GetComponent<Image>().color = Color.white;
        BikeHelmet.GetComponent<Image>().color = Color.white;
        Valkyre.GetComponent<Image>().color = Color.white;
        Flop.GetComponent<Image>().color = Color.white;
        SailorsHat.GetComponent<Image>().color = Color.white;
        Welding.GetComponent<Image>().color = Color.white;
        Jester.GetComponent<Image>().color = Color.white;
        Paperbag.GetComponent<Image>().color = Color.white;

        // These ids follow the buy handlers: button() writes 1, button1() writes 2, and so on up
        // to button22() writing 23. The icon tested for each id must belong to the handler that
        // writes that id.
        if (PlayerPrefs.GetInt("player") == 1)
            {
            Soldier.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 2)
            {
                GraduationHat.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 3)
            {
                LadyHat.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 4)
            {
                UmbrellaHat.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 5)
            {
                Propeler.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 6)
            {
                NavyParadeHat.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 7)
            {
                Bucket.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 8)
            {
                Party.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 9)
            {
                Christmas.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 10)
            {
                Fancy.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 11)
            {
                Football.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 12)
            {
                Drinking.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 13)
            {
                Sweatband.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 14)
            {
                Police.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 15)
            {
                Winter.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 16)
            {
                Sleeping.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 17)
            {
                BikeHelmet.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 18)
            {
                Valkyre.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 19)
            {
                Flop.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 20)
            {
                SailorsHat.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 21)
            {
                Welding.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 22)
            {
                Jester.GetComponent<Image>().color = new Color(0, 255, 255);

        }
        if (PlayerPrefs.GetInt("player") == 23)
            {
                Paperbag.GetComponent<Image>().color = new Color(0, 255, 255);

        }
    }
    /// <summary>
    /// Hides the "paidN" marker object of every hat whose flag is 1. It finds the markers by name
    /// with GameObject.Find, which only returns active objects, so they must be active in the open
    /// shop when this runs.
    /// </summary>
    IEnumerator IfPaid()
    {
        // The lookups below run 0.2 s after OpenShop starts the coroutine, not in the same frame.
        yield return new WaitForSeconds(0.2f);
        // Flags are numbered by purchase slot, which differs from the hat id for ids 9 to 16:
        // button8 sets "paid16" but writes player 9, and button15 sets "paid9" but writes player
        // 16.
        if (PlayerPrefs.GetInt("paid1")== 1)
        {
           GameObject.Find("paid1").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid2")== 1)
        {
            GameObject.Find("paid2").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid3") == 1)
        {
            GameObject.Find("paid3").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid4") == 1)
        {
            GameObject.Find("paid4").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid5")== 1)
        {
            GameObject.Find("paid5").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid6") == 1)
        {
            GameObject.Find("paid6").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid7") == 1)
        {
            GameObject.Find("paid7").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid8") == 1)
        {
            GameObject.Find("paid8").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid9")== 1)
        {
            GameObject.Find("paid9").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid10") == 1)
        {
            GameObject.Find("paid10").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid11") == 1)
        {
            GameObject.Find("paid11").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid12") == 1)
        {
            GameObject.Find("paid12").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid13") == 1)
        {
            GameObject.Find("paid13").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid14") == 1)
        {
            GameObject.Find("paid14").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid15") == 1)
        {
            GameObject.Find("paid15").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid16") == 1)
        {
            GameObject.Find("paid16").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid17") == 1)
        {
            GameObject.Find("paid17").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid18") == 1)
        {
            GameObject.Find("paid18").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid19") == 1)
        {
            GameObject.Find("paid19").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid20") == 1)
        {
            GameObject.Find("paid20").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid21") == 1)
        {
            GameObject.Find("paid21").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid22") == 1)
        {
            GameObject.Find("paid22").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid23") == 1)
        {
            GameObject.Find("paid23").SetActive(false);
        }


    }


    /// <summary>
    /// Buys and wears hat id 1 for 50. Every buy handler follows these steps: charge only if the
    /// cached money covers the price and the hat's flag is still 0; then, if the flag is now 1
    /// (bought just now or earlier), store the hat id in "player" and start Back, otherwise show
    /// Needcashtext. With money 80: 80 &gt;= 50, so paid1 becomes 1 and 30 is saved. A second click
    /// finds paid1 already 1, charges nothing and only re-selects the hat.
    /// </summary>
    public void button()
    {
        price = 50;
        // The flag check keeps an owned hat from being charged again. With money 40 this test
        // fails, the flag stays 0, and the else branch below shows the warning.
        if (money >= price && PlayerPrefs.GetInt("paid1") == 0)
        {
            PlayerPrefs.SetInt("paid1", 1);
            // Deducts from the cached field and saves it immediately, so the next LateUpdate reads
            // back the reduced balance.
            money=money-50;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            // Hides this hat's marker straight away, since IfPaid only runs on the first shop
            // opening. Find needs the marker to be active at this point.
            GameObject.Find("paid1").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid1")== 1)
        {
            PlayerPrefs.SetInt("player", 1);
            // The coroutine is started by its name as a string, so renaming Back breaks this call
            // without a compile error.
            StartCoroutine("Back");
        }
        else
        {
            // Each failed click starts its own NeednoCash timer, and whichever timer finishes
            // first hides the text.
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 2, price 250, flag "paid2"; same steps as button().
    /// </summary>
    public void button1()
    {
        price = 250;
        if (money >= price && PlayerPrefs.GetInt("paid2") == 0)
        {
            PlayerPrefs.SetInt("paid2", 1);
            money=money-250;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid2").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid2")== 1)
        {
            PlayerPrefs.SetInt("player", 2);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }

    }
    /// <summary>
    /// Hat id 3, price 150, flag "paid3"; same steps as button().
    /// </summary>
    public void button2()
    {

        price = 150;
        if (money >= price && PlayerPrefs.GetInt("paid3") == 0)
        {
            PlayerPrefs.SetInt("paid3", 1);
            money=money-150;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid3").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid3")== 1)
        {
            PlayerPrefs.SetInt("player", 3);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 4, price 500, flag "paid4"; same steps as button().
    /// </summary>
    public void button3()// umbrella
    {
        price = 500;
        if (money >= price && PlayerPrefs.GetInt("paid4") == 0)
        {
            PlayerPrefs.SetInt("paid4", 1);
            money=money-500;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid4").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid4")== 1)
        {
            PlayerPrefs.SetInt("player", 4);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 5, price 5000, flag "paid5". This is the highest price among the buy handlers.
    /// </summary>
    public void button4()// propeler
    {

        price = 5000;
        if (money >= price && PlayerPrefs.GetInt("paid5") == 0)
        {
            PlayerPrefs.SetInt("paid5", 1);
            money=money-5000;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid5").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid5")== 1)
        {
            PlayerPrefs.SetInt("player", 5);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 6, price 300, flag "paid6". With money exactly 300 the &gt;= test passes and the
    /// balance drops to 0.
    /// </summary>
    public void button5()// navyparadehat
    {
        price = 300;
        if (money >= price && PlayerPrefs.GetInt("paid6") == 0)
        {
            PlayerPrefs.SetInt("paid6", 1);
            money=money-300;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid6").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid6")== 1)
        {
            PlayerPrefs.SetInt("player", 6);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 7, price 100, flag "paid7"; same steps as button().
    /// </summary>
    public void button6()
    {

        price = 100;
        if (money >= price && PlayerPrefs.GetInt("paid7") == 0)
        {
            PlayerPrefs.SetInt("paid7", 1);
            money=money-100;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid7").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid7")== 1)
        {
            PlayerPrefs.SetInt("player", 7);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 8, price 50, flag "paid8"; same steps as button().
    /// </summary>
    public void button7()// party
    {
        price = 50;
        if (money >= price && PlayerPrefs.GetInt("paid8") == 0)
        {
            PlayerPrefs.SetInt("paid8", 1);
            money=money-50;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid8").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid8")== 1)
        {
            PlayerPrefs.SetInt("player", 8);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 9, price 1000, but the flag is "paid16", so IfPaid hides the object named "paid16"
    /// for this hat.
    /// </summary>
    public void button8()// santa
    {
        price = 1000;
        if (money >= price && PlayerPrefs.GetInt("paid16") == 0)
        {
            PlayerPrefs.SetInt("paid16", 1);
            money=money-1000;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid16").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid16")== 1)
        {
            PlayerPrefs.SetInt("player", 9);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 10, price 300, flag "paid15".
    /// </summary>
    public void button9()//fancy
    {
        price = 300;
        if (money >= price && PlayerPrefs.GetInt("paid15") == 0)
        {
            PlayerPrefs.SetInt("paid15", 1);
            money=money-300;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid15").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid15")== 1)
        {
            PlayerPrefs.SetInt("player", 10);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 11, price 2000, flag "paid14".
    /// </summary>
    public void button10()//football
    {
        price = 2000;
        if (money >= price && PlayerPrefs.GetInt("paid14") == 0)
        {
            PlayerPrefs.SetInt("paid14", 1);
            money=money-2000;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid14").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid14")== 1)
        {
            PlayerPrefs.SetInt("player", 11);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 12, price 150, flag "paid13". From this handler on, the deduction subtracts price, so
    /// changing price alone is enough. The earlier handlers subtract a literal that must change
    /// together with price.
    /// </summary>
    public void button11()// drinking
    {


        price = 150;
        if (money >= price && PlayerPrefs.GetInt("paid13") == 0)
        {
            PlayerPrefs.SetInt("paid13", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid13").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid13")== 1)
        {
            PlayerPrefs.SetInt("player", 12);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 13, price 50, flag "paid12".
    /// </summary>
    public void button12()// hairband
    {
        price = 50;
        if (money >= price && PlayerPrefs.GetInt("paid12") == 0)
        {
            PlayerPrefs.SetInt("paid12", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid12").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid12")== 1)
        {
            PlayerPrefs.SetInt("player", 13);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 14, price 600, flag "paid11".
    /// </summary>
    public void button13()//police
    {
        price = 600;
        if (money >= price && PlayerPrefs.GetInt("paid11") == 0)
        {
            PlayerPrefs.SetInt("paid11", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid11").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid11")== 1)
        {
            PlayerPrefs.SetInt("player", 14);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 15, price 250, flag "paid10".
    /// </summary>
    public void button14()// winter
    {
        price = 250;
        if (money >= price && PlayerPrefs.GetInt("paid10") == 0)
        {
            PlayerPrefs.SetInt("paid10", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid10").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid10")== 1)
        {
            PlayerPrefs.SetInt("player", 15);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 16, price 300, flag "paid9".
    /// </summary>
    public void button15()//pajama
    {

        price = 300;
        if (money >= price && PlayerPrefs.GetInt("paid9") == 0)
        {
            PlayerPrefs.SetInt("paid9", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid9").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid9")== 1)
        {
            PlayerPrefs.SetInt("player", 16);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 17, price 2000, flag "paid17"; from here on, flag number and hat id match again.
    /// </summary>
    public void button16()// bike
    {
        price = 2000;
        if (money >= price && PlayerPrefs.GetInt("paid17") == 0)
        {
            PlayerPrefs.SetInt("paid17", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid17").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid17")== 1)
        {
            PlayerPrefs.SetInt("player", 17);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 18, price 2000, flag "paid18".
    /// </summary>
    public void button17()//valkyre
    {
        price = 2000;
        if (money >= price && PlayerPrefs.GetInt("paid18") == 0)
        {
            PlayerPrefs.SetInt("paid18", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid18").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid18")== 1)
        {
            PlayerPrefs.SetInt("player", 18);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 19, price 50, flag "paid19".
    /// </summary>
    public void button18()// flop
    {

        price = 50;
        if (money >= price && PlayerPrefs.GetInt("paid19") == 0)
        {
            PlayerPrefs.SetInt("paid19", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid19").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid19")== 1)
        {
            PlayerPrefs.SetInt("player", 19);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 20, price 300, flag "paid20".
    /// </summary>
    public void button19()//marinr hat
    {
        price = 300;
        if (money >= price && PlayerPrefs.GetInt("paid20") == 0)
        {
            PlayerPrefs.SetInt("paid20", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid20").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid20")== 1)
        {
            PlayerPrefs.SetInt("player", 20);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 21, price 1000, flag "paid21".
    /// </summary>
    public void button20()//welding
    {
        price = 1000;
        if (money >= price && PlayerPrefs.GetInt("paid21") == 0)
        {
            PlayerPrefs.SetInt("paid21", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid21").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid21")== 1)
        {
            PlayerPrefs.SetInt("player", 21);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 22, price 600, flag "paid22".
    /// </summary>
    public void button21()// Jester
    {
        price = 600;
        if (money >= price && PlayerPrefs.GetInt("paid22") == 0)
        {
            PlayerPrefs.SetInt("paid22", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid22").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid22")== 1)
        {
            PlayerPrefs.SetInt("player", 22);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Hat id 23, price 300, flag "paid23"; this is the last id that Snap recognises.
    /// </summary>
    public void button22()//papperbag
    {

        price = 300;
        if (money >= price && PlayerPrefs.GetInt("paid23") == 0)
        {
            PlayerPrefs.SetInt("paid23", 1);
            money=money-price;
            PlayerPrefs.SetInt("money",money);
            iPaid.SetActive(true);
            GameObject.Find("paid23").SetActive(false);
        }
        if (PlayerPrefs.GetInt("paid23")== 1)
        {
            PlayerPrefs.SetInt("player", 23);
            StartCoroutine("Back");
        }
        else
        {
            Needcashtext.SetActive(true);
            StartCoroutine("NeednoCash");
        }
    }
    /// <summary>
    /// Runs after a hat is chosen. Snap updates the highlight at once; after 0.5 s iPaid is hidden
    /// and the screen returns to the same closed-shop state as OpenShop's closing branch.
    /// </summary>
    IEnumerator Back()
    {
        Snap();
        // The delay keeps the iPaid confirmation and the new highlight on screen before the shop
        // closes.
        yield return new WaitForSeconds(0.5f);
        iPaid.SetActive(false);
        ShopMenu.SetActive(false);
        // Restores the closed-shop look of the shop button; keep this in step with OpenShop's
        // closing branch.
        ShopButton.GetComponent<Image>().sprite = BlueImage;
        ShopButton.GetComponent<Image>().color = new Color(0, 255, 255, 0.8f);
        settingsbutton.SetActive(true);
        infobutton.SetActive(true);
        // Plays the same "moveleft" state as closing through OpenShop, so the animator ends in the
        // same state either way.
        anims.Play("moveleft");
        spbutton.SetActive(true);
        mpbutton.SetActive(true);
    }
    /// <summary>
    /// Hides the warning 1.5 s after a failed purchase showed it.
    /// </summary>
    IEnumerator NeednoCash()
    {
        yield return new WaitForSeconds(1.5f);
        Needcashtext.SetActive(false);
    }



    /// <summary>
    /// Loads the scene at build index 0 in the build settings.
    /// </summary>
    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// ShopMenu.activeSelf decides the direction of the toggle, so the same button both opens and
    /// closes the shop.
    /// </summary>
    public void OpenShop()
    {
        if (ShopMenu.activeSelf == true)
        {

            ShopMenu.SetActive(false);
            ShopButton.GetComponent<Image>().sprite = BlueImage;
            ShopButton.GetComponent<Image>().color = new Color(0, 255, 255, 0.8f);

            anims.Play("moveleft");
            settingsbutton.SetActive(true);
            infobutton.SetActive(true);
            spbutton.SetActive(true);
            mpbutton.SetActive(true);

        }
        else
        {
            // Opening swaps the shop button to OrangeImage, plays "moveright" and hides the other
            // four menu buttons, the reverse of the closing branch above.
            ShopMenu.SetActive(true);
            ShopButton.GetComponent<Image>().sprite = OrangeImage;
            ShopButton.GetComponent<Image>().color = new Color(255, 237, 0, 0.8f);

            anims.Play("moveright");
            infobutton.SetActive(false);
            settingsbutton.SetActive(false);
            spbutton.SetActive(false);

            mpbutton.SetActive(false);
            // Re-tints the icons on every opening, so the highlight matches "player" even if it
            // changed while the shop was closed.
            Snap();
            // IfPaid starts only on the first opening; hats bought later hide their markers
            // directly in the buy handlers.
            if (CallIfPaid == false)
            {
                StartCoroutine(IfPaid());
                CallIfPaid = true;
                Debug.Log("callifpaid=false");
            }
        }

    }

    /// <summary>
    /// Only deactivates the menu. Unlike OpenShop's closing branch, it leaves the shop button
    /// sprite, the animator and the hidden menu buttons as they are.
    /// </summary>
    public void CloseShop()
    {
        ShopMenu.SetActive(false);
    }

    /// <summary>
    /// Toggles the info box and hides the settings, single-player, multiplayer and shop buttons
    /// while it is open. The info button itself stays visible so it can close the box again.
    /// </summary>
    public void Infobutton()
    {
        if (infobox.activeSelf == true)
        {
            infobox.SetActive(false);
            settingsbutton.SetActive(true);
            spbutton.SetActive(true);
            mpbutton.SetActive(true);
            shopbutton.SetActive(true);
            // Alpha 0 makes the info button's image fully transparent when closed. Opening uses
            // the three-argument Color constructor, whose alpha is 1.
            infobutton.GetComponent<Image>().color = new Color(0, 255, 255, 0);
        }
        else
        {
            infobox.SetActive(true);
            settingsbutton.SetActive(false);
            spbutton.SetActive(false);
            mpbutton.SetActive(false);
            shopbutton.SetActive(false);
            infobutton.GetComponent<Image>().color = new Color(0, 255, 255);
        }
    }
    /// <summary>
    /// Same toggle as Infobutton, but for settingsbox; here the info button is hidden and the
    /// settings button stays visible to close the box.
    /// </summary>
    public void SettingsButton()
    {
        if (settingsbox.activeSelf == true)
        {
            settingsbox.SetActive(false);
            infobutton.SetActive(true);
            spbutton.SetActive(true);
            mpbutton.SetActive(true);
            shopbutton.SetActive(true);
            // Closing clears the settings button's image with alpha 0, matching the info button's
            // closed state.
            settingsbutton.GetComponent<Image>().color = new Color(0, 255, 255, 0);
        }
        else
        {
            settingsbox.SetActive(true);
            infobutton.SetActive(false);
            spbutton.SetActive(false);
            mpbutton.SetActive(false);
            shopbutton.SetActive(false);
            settingsbutton.GetComponent<Image>().color = new Color(0, 255, 255);
        }
    }


    /// <summary>
    /// Chooses the scene from the "finishedtutorial" flag. A value of 1 loads "trysingle2", and 0
    /// (also returned when the key was never set) loads "tutorial". Any other stored value loads
    /// nothing, and both scene names must be in the build settings.
    /// </summary>
    public void SinglePlayer()
    {
        if (PlayerPrefs.GetInt("finishedtutorial") == 1)
        {
            SceneManager.LoadScene("trysingle2");
        }

        if (PlayerPrefs.GetInt("finishedtutorial")== 0)
        {
            SceneManager.LoadScene("tutorial");
        }
    }

    /// <summary>
    /// Loads the "LoginMenu" scene by name, so that scene must be in the build settings.
    /// </summary>
    public void MultiplayerButton()
    {
        SceneManager.LoadScene("LoginMenu");
    }

    public void Gotolobby()
    {
    }
}
