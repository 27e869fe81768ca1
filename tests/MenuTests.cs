/*
 * Checks the main menu scene and its hat shop. Each case reopens NewMainMenu through Game.Open,
 * drives it with clicks and waits, and reads back objects, scripts and saved values. Saved values
 * are passed as "save" commands, and Open runs these before it loads the scene, so the menu's
 * scripts already see them when the scene starts. Waits stand for the delays the menu keeps, such
 * as how long a notice stays up before it hides again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// jobs 1 to 9: the main menu, its hat shop and info panels
public class MenuTests
{
    /// <summary>
    /// The exact colour the shop puts on the Soldier image for the worn hat; Assert.Equal compares
    /// every component, so each one must match.
    /// </summary>
    static readonly Color Tint = new Color(0, 255, 255);

    [Fact]
    public void MoneyLabelShowsSavedMoney()
    {
        // The save runs before the scene loads, so the label is filled from the saved 120 with a
        // dollar sign in front.
        Open("NewMainMenu", "save money 120");
        Assert.Equal("$120", Text("moneyText"));
    }

    [Fact]
    public void TutorialHintHidesOnceTutorialIsDone()
    {
        // A saved 1 hides the hint and a saved 0 shows it; each Open starts the scene afresh.
        Open("NewMainMenu", "save finishedtutorial 1");
        Assert.False(Shown("tutorialtext"));
        Open("NewMainMenu", "save finishedtutorial 0");
        Assert.True(Shown("tutorialtext"));
    }

    [Fact]
    public void ShopOpensAndCloses()
    {
        // With hat 1 already paid for and worn, opening the shop shows the orange button, hides
        // the four main buttons, plays moveright and tints the Soldier. paid1 shows at first and
        // is replaced by paid2 0.2 s later. A second OpenShop reverses all of this, and CloseShop
        // also closes a shop that was opened again.
        Open("NewMainMenu", "save player 1", "save paid1 1");
        singleplayeritems items = Script<singleplayeritems>();
        Do("click OpenShop");
        Image button = items.ShopButton.GetComponent<Image>();
        Assert.True(items.ShopMenu.activeSelf);
        Assert.Equal("OrangeImage", button.sprite.name);
        Assert.Equal(new Color(255, 237, 0, 0.8f), button.color);
        Assert.False(items.spbutton.activeSelf || items.mpbutton.activeSelf || items.settingsbutton.activeSelf || items.infobutton.activeSelf);
        Assert.Equal("moveright", items.animobject.GetComponent<Animator>().state);
        Assert.Equal(Tint, items.Soldier.GetComponent<Image>().color);
        Assert.True(Shown("paid1"));
        Do("wait 0.2");
        Assert.False(Shown("paid1"));
        Assert.True(Shown("paid2"));
        Do("click OpenShop");
        Assert.False(items.ShopMenu.activeSelf);
        Assert.Equal("BlueImage", button.sprite.name);
        Assert.Equal("moveleft", items.animobject.GetComponent<Animator>().state);
        Assert.True(items.spbutton.activeSelf && items.mpbutton.activeSelf);
        Do("click OpenShop", "click CloseShop");
        Assert.False(items.ShopMenu.activeSelf);
    }

    [Fact]
    public void HatIsBoughtOnceThenWorn()
    {
        // Buying hat 1 from 120 leaves 70, so it costs 50; it is saved as paid1 and worn as player
        // 1. The iPaid notice shows, and within 0.5 s both it and the shop are gone.
        Open("NewMainMenu", "save money 120");
        singleplayeritems items = Script<singleplayeritems>();
        Do("click OpenShop", "click button");
        Assert.Equal(70, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("paid1"));
        Assert.Equal(1, PlayerPrefs.GetInt("player"));
        Assert.True(items.iPaid.activeSelf);
        Assert.False(Shown("paid1"));
        Do("wait 0.5");
        Assert.False(items.iPaid.activeSelf || items.ShopMenu.activeSelf);
        Assert.Equal(Tint, items.Soldier.GetComponent<Image>().color);
        // With player set back to 0, clicking the paid hat again costs nothing and wears it again
        // as 1.
        Do("save player 0", "click OpenShop", "click button");
        Assert.Equal(70, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("player"));
    }

    [Fact]
    public void HatNotAffordableShowsNeedCash()
    {
        // 40 is not enough for the hat behind button1: Needcashtext shows and is gone within 1.5
        // s, while money, paid2 and the worn hat stay unchanged.
        Open("NewMainMenu", "save money 40", "save player 1");
        singleplayeritems items = Script<singleplayeritems>();
        Do("click OpenShop", "click button1");
        Assert.True(items.Needcashtext.activeSelf);
        Do("wait 1.5");
        Assert.False(items.Needcashtext.activeSelf);
        Assert.Equal(40, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("paid2"));
        Assert.Equal(1, PlayerPrefs.GetInt("player"));
    }

    /// <summary>
    /// Button number, paid key and worn id follow no single pattern: button8 saves paid16 and wears
    /// 9, while button15 saves paid9 and wears 16. 5000 covers either price, and 0.2 s is the delay
    /// after which ShopOpensAndCloses sees the paid markers change.
    /// </summary>
    [Theory]
    [InlineData("button8", "paid16", 9)]
    [InlineData("button15", "paid9", 16)]
    public void HatKeysAndWornIdsKeepTheirMapping(string hat, string key, int id)
    {
        Open("NewMainMenu", "save money 5000");
        Do("click OpenShop", "wait 0.2", "click " + hat);
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(id, PlayerPrefs.GetInt("player"));
        Assert.False(Shown(key));
    }

    [Fact]
    public void InfoAndSettingsPanelsToggle()
    {
        // Info and Settings each open their own box and hide the other main buttons; a second
        // click on the same button closes it, and once both are closed all four buttons are back.
        Open("NewMainMenu");
        singleplayeritems items = Script<singleplayeritems>();
        Do("click Infobutton");
        Assert.True(items.infobox.activeSelf);
        Assert.False(items.settingsbutton.activeSelf || items.spbutton.activeSelf || items.mpbutton.activeSelf || items.shopbutton.activeSelf);
        Do("click Infobutton", "click SettingsButton");
        Assert.False(items.infobox.activeSelf);
        Assert.True(items.settingsbox.activeSelf);
        Assert.False(items.infobutton.activeSelf || items.shopbutton.activeSelf);
        Do("click SettingsButton");
        Assert.False(items.settingsbox.activeSelf);
        Assert.True(items.infobutton.activeSelf && items.spbutton.activeSelf && items.mpbutton.activeSelf && items.shopbutton.activeSelf);
    }

    [Theory]
    [InlineData("save finishedtutorial 0", "click SinglePlayer", "tutorial")]
    [InlineData("save finishedtutorial 1", "click SinglePlayer", "trysingle2")]
    [InlineData("save finishedtutorial 1", "click MultiplayerButton", "LoginMenu")]
    [InlineData("save finishedtutorial 1", "click MainMenu", "NewMainMenu")]
    public void MenuButtonsLoadTheirScenes(string saved, string click, string scene)
    {
        // Each row saves the tutorial flag, clicks one button and expects that button's scene.
        // SinglePlayer leads to the tutorial until finishedtutorial is 1, then to trysingle2. The
        // Menu object being destroyed shows the old scene was replaced.
        Open("NewMainMenu", saved);
        GameObject menu = Find("Menu");
        Do(click);
        Assert.True(menu == null);
        Assert.Equal(scene, Engine.Loaded);
    }

    [Fact]
    public void InfoTabsShowOnePanel()
    {
        // Picking a tab shows only its panel and gives its tab the active sprite, with the
        // inactive sprite on the other two; going back hides the panels and puts the active sprite
        // on all three tabs.
        Open("NewMainMenu");
        spInfo info = Script<spInfo>();
        Do("click gotoinfo");
        Assert.True(info.infopanel.activeSelf);
        Assert.False(info.infobutton.activeSelf);
        Do("click online");
        Assert.Equal(new[] { false, true, false }, new[] { info.singlepanel.activeSelf, info.onlinepanel.activeSelf, info.controlpanel.activeSelf });
        Assert.Equal(new[] { info.inactive, info.active, info.inactive }, new[] { info.singletext, info.onlinetext, info.controltext }.Select(t => t.GetComponent<Image>().sprite));
        Do("click controls");
        Assert.True(info.controlpanel.activeSelf && !info.onlinepanel.activeSelf);
        Assert.Equal(info.active, info.controltext.GetComponent<Image>().sprite);
        Do("click backfrominfo");
        Assert.False(info.infopanel.activeSelf || info.controlpanel.activeSelf);
        Assert.All(new[] { info.singletext, info.onlinetext, info.controltext }, t => Assert.Equal(info.active, t.GetComponent<Image>().sprite));
        Assert.True(info.infobutton.activeSelf);
    }

    [Fact]
    public void SkipStopsTheIntroCamera()
    {
        // Skip turns off the camera's animator and puts the camera at (2.5, 77.8, -14.59) at once.
        Open("NewMainMenu");
        Do("click Skip");
        Assert.False(Get<Animator>("Main Camera").enabled);
        Assert.Equal(new Vector3(2.5f, 77.8f, -14.59f), Find("Main Camera").transform.position);
    }

    [Fact]
    public void DemoShotFliesAlongSpawnForward()
    {
        // With the spawn turned to face +x, the demo shot moves at 10 along x and not at all along
        // z, to three decimals.
        Open("NewMainMenu");
        Vector3 velocity = Shoot("bulletspawn", "click spInfo.SingleShoot");
        Assert.Equal(10, velocity.x, 3);
        Assert.Equal(0, velocity.z, 3);
    }
}
