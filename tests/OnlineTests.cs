/*
 * Checks the multiplayer lobby scene LoginMenu and the hosted Online match. Lobby cases open
 * LoginMenu directly. Match cases go through Game.Host, which creates room1 from the lobby and
 * returns the local player's object, so netIds, names and registrations come from a running host.
 * Contacts are forced with "hit" commands or Engine.Hit, and gravity is turned off wherever a
 * velocity is compared. After the "join" command, the last object tagged Player is used as a
 * second player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;
using static Game;

// jobs 26 to 47: the lobby, then the hosted online match
public class OnlineTests
{
    /// <summary>
    /// The LightCollision component on a player holds the strongammo flag that the strong bullet
    /// cases read and set.
    /// </summary>
    static LightCollision Powers(GameObject player) => player.GetComponent<LightCollision>();

    [Fact]
    public void LogInShowsTheNameAndSavesIt()
    {
        // IsLoggedIn is static, so it is cleared first. An empty name or an empty password is
        // refused, leaving the label and the saved Name empty; a quoted "" passes an empty
        // argument. With both filled in, the login finishes within 0.04 s and saves the pair as
        // Name and Pass.
        UserAccountManager.IsLoggedIn = false;
        Open("LoginMenu");
        Do("click LogIn \"\" secret", "click LogIn alice \"\"", "wait 0.1");
        Assert.False(UserAccountManager.IsLoggedIn);
        Assert.Equal("", Text("usernameText"));
        Assert.Equal("", PlayerPrefs.GetString("Name"));
        Do("click LogIn alice secret", "wait 0.04");
        Assert.True(UserAccountManager.IsLoggedIn);
        Assert.Equal("alice", Text("usernameText"));
        Assert.Equal("alice", PlayerPrefs.GetString("Name"));
        Assert.Equal("secret", PlayerPrefs.GetString("Pass"));
    }

    [Fact]
    public void SavedNameLogsInAtStart()
    {
        // A saved Name and Pass log in by themselves when LoginMenu starts, so the label shows bob
        // after 0.04 s without any click.
        UserAccountManager.IsLoggedIn = false;
        Open("LoginMenu", "save Name bob", "save Pass pw");
        Do("wait 0.04");
        Assert.Equal("bob", Text("usernameText"));
    }

    [Fact]
    public void LogOutClearsTheSavedLogin()
    {
        // Logging out clears IsLoggedIn and both saved values, destroys the Lobby and loads
        // LoginMenu again. A second logout in the reloaded scene still clears Name, but the Lobby
        // found after the reload stays in place.
        Open("LoginMenu");
        Do("click LogIn alice secret", "wait 0.04");
        GameObject lobby = Find("Lobby");
        Do("click UserAccount_Lobby.LogOut");
        Assert.False(UserAccountManager.IsLoggedIn);
        Assert.Equal("", PlayerPrefs.GetString("Name") + PlayerPrefs.GetString("Pass"));
        Assert.True(lobby == null);
        Assert.Equal("LoginMenu", Engine.Loaded);
        lobby = Find("Lobby");
        Do("save Name bob", "click UserAccount_Lobby.LogOut");
        Assert.Equal("", PlayerPrefs.GetString("Name"));
        Assert.True(lobby != null);
    }

    [Fact]
    public void SpecialIsBoughtOnceThenSwitchedFree()
    {
        // Shield is weapon 1 and costs 50: 120 becomes 70, the label reads $70, the Shield button
        // gets the tint and none of the four ex objects show. Errortext shows for under 0.5 s,
        // then the special menu closes back to main. Choosing Mines afterwards saves weapon 4
        // without charging, moves the tint there and leaves the other three buttons white.
        Open("LoginMenu", "save money 120", "save weapon 0");
        EnableScreen shop = Script<EnableScreen>();
        Do("click WeaponsMenu", "click Shield");
        Assert.Equal(1, PlayerPrefs.GetInt("weapon"));
        Assert.Equal(70, PlayerPrefs.GetInt("money"));
        Assert.Equal("$70", shop.Moneytext.text);
        Assert.Equal(new Color(0, 255, 255), shop.shieldbut.GetComponent<Image>().color);
        Assert.False(shop.shieldex.activeSelf || shop.ammoex.activeSelf || shop.speedex.activeSelf || shop.mineex.activeSelf);
        Assert.True(shop.Errortext.activeSelf);
        Do("wait 0.5");
        Assert.False(shop.Errortext.activeSelf || shop.specialmenu.activeSelf);
        Assert.True(shop.main.activeSelf);
        Do("click Mines");
        Assert.Equal(4, PlayerPrefs.GetInt("weapon"));
        Assert.Equal(70, PlayerPrefs.GetInt("money"));
        Assert.Equal(new Color(0, 255, 255), shop.minebut.GetComponent<Image>().color);
        Assert.All(new[] { shop.shieldbut, shop.ammobut, shop.speedbut }, b => Assert.Equal(Color.white, b.GetComponent<Image>().color));
    }

    [Fact]
    public void SpecialNotAffordableShowsNeedCash()
    {
        // 40 is not enough for Speed: Needcash shows and is gone within 1.5 s, and weapon and
        // money stay unchanged.
        Open("LoginMenu", "save money 40", "save weapon 0");
        Do("click Speed");
        Assert.True(Shown("Needcash"));
        Do("wait 1.5");
        Assert.False(Shown("Needcash"));
        Assert.Equal(0, PlayerPrefs.GetInt("weapon"));
        Assert.Equal(40, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void SavedSpecialIsMarkedAtStart()
    {
        // A saved weapon 2 tints the ammo button as soon as the scene starts and leaves the shield
        // button white.
        Open("LoginMenu", "save weapon 2");
        Assert.Equal(new Color(0, 255, 255), Get<Image>("ammobut").color);
        Assert.Equal(Color.white, Get<Image>("shieldbut").color);
        Assert.False(Shown("speedex") || Shown("ammoex") || Shown("shieldex") || Shown("mineex"));
    }

    [Fact]
    public void SpecialShopPanelsOpenAndClose()
    {
        // creatingcanvas starts hidden. The panel buttons move between the special menu, main and
        // the info panel, and backToMain leaves for NewMainMenu.
        Open("LoginMenu");
        Assert.False(Shown("creatingcanvas"));
        Do("click WeaponsMenu");
        Assert.True(Shown("specialmenu"));
        Do("click backmain", "click turnscreenon", "click Gotospecialinfo");
        Assert.False(Shown("specialmenu"));
        Assert.True(Shown("creatingcanvas") && Shown("infopanel"));
        Do("click backtospecial");
        Assert.False(Shown("infopanel"));
        Do("click backToMain");
        Assert.Equal("NewMainMenu", Engine.Loaded);
    }

    [Fact]
    public void CreateRoomStartsTheHost()
    {
        // The lobby has a match maker before any room exists. Creating a room loads Online, starts
        // the server and makes the returned player the local one.
        Open("LoginMenu");
        Assert.NotNull(NetworkManager.singleton.matchMaker);
        GameObject player = Host();
        Assert.Equal("Online", Engine.Loaded);
        Assert.True(NetworkServer.active);
        Assert.True(player.GetComponent<NetworkIdentity>().isLocalPlayer);
    }

    [Fact]
    public void PlayersAreRegisteredByNetId()
    {
        // Each player is named "Player " plus its netId and registered under that name. An unknown
        // name throws KeyNotFoundException, and so does the player's own name once its object is
        // deactivated.
        GameObject player = Host();
        string name = "Player " + player.GetComponent<NetworkIdentity>().netId.Value;
        Assert.Equal(name, player.name);
        Assert.Same(player.GetComponent<Player>(), GameManager.GetPlayer(name));
        Assert.Throws<KeyNotFoundException>(() => GameManager.GetPlayer("Player 999"));
        player.SetActive(false);
        Assert.Throws<KeyNotFoundException>(() => GameManager.GetPlayer(name));
    }

    [Fact]
    public void HatAndPowerButtonForTheLocalPlayer()
    {
        // player 5 puts propelor under body, and weapon 1 labels the power Shield. The special
        // button is hidden at first and shows after 6 s. The second Host starts over with player
        // 0, which gives the Soldier, and weapon 0, for which the button stays hidden.
        GameObject player = Host("save player 5", "save weapon 1");
        Assert.Equal("propelor(Clone)", Find("body").transform.GetChild(0).gameObject.name);
        Assert.False(Shown("SpecialButton"));
        Do("wait 6");
        Assert.True(Shown("SpecialButton"));
        Assert.Equal("Shield", Text("specialtext"));
        Host("save player 0", "save weapon 0");
        Assert.Equal("Soldier(Clone)", Find("body").transform.GetChild(0).gameObject.name);
        Do("wait 6");
        Assert.False(Shown("SpecialButton"));
    }

    [Theory]
    [InlineData(2, "Strong Ammo", "")]
    [InlineData(3, "Speed", "")]
    [InlineData(4, "Mines", "3")]
    public void PowerButtonIsLabelledByWeapon(int weapon, string label, string mines)
    {
        // Weapons 2 to 4 label the button Strong Ammo, Speed and Mines; only Mines fills
        // NumberOfMines, with 3.
        Host("save weapon " + weapon);
        Do("wait 6");
        Assert.Equal(label, Text("specialtext"));
        Assert.Equal(mines, Text("NumberOfMines"));
    }

    [Fact]
    public void ShieldMakesInvincibleThenRecharges()
    {
        // Using the shield tags the player invince and adds Shield(Clone) as body's second child.
        // It also hides the button, sets weapon back to 0, saves refill 1 and starts a recharge
        // timer at 90 that drops by one each second. After 10 s the tag is Player again and the
        // shield is gone. After 90 s in all the timer reads 0 and the button is back, and using it
        // again works.
        GameObject player = Host("save weapon 1");
        Do("wait 6", "click SpecialWeapon", "join");
        Assert.Equal("invince", player.tag);
        Assert.Equal("Shield(Clone)", Find("body").transform.GetChild(1).gameObject.name);
        Assert.False(Shown("SpecialButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("weapon"));
        Assert.Equal(1, PlayerPrefs.GetInt("refill"));
        Assert.True(Shown("timerbutton") && Playing("specialsound"));
        Assert.Equal("90", Text("timertext"));
        Do("wait 1");
        Assert.Equal("89", Text("timertext"));
        Do("wait 9");
        Assert.Equal("Player", player.tag);
        Assert.Equal(0, Count("Shield(Clone)"));
        Assert.True(Playing("start"));
        Do("wait 80");
        Assert.False(Shown("timerbutton"));
        Assert.True(Shown("SpecialButton"));
        Assert.Equal("0", Text("timertext"));
        Do("click SpecialWeapon");
        Assert.Equal("invince", player.tag);
        Assert.Equal(1, Count("Shield(Clone)"));
    }

    [Fact]
    public void StrongAmmoSpawnsStrongBulletsForTenSeconds()
    {
        GameObject player = Host("save weapon 2");
        // Strong ammo works on the first click. A shot fired while it lasts is a StrongBullet
        // carrying the shooter's netId in spawnedBy; after 10 s a shot is a plain bullet, so there
        // is one of each.
        Do("click SpecialWeapon");
        Assert.True(Powers(player).strongammo);
        Do("click CmdShoot");
        Assert.Equal(player.GetComponent<NetworkIdentity>().netId, Get<StrongBullet>("StrongBullet(Clone)").spawnedBy);
        Do("wait 10", "click CmdShoot");
        Assert.False(Powers(player).strongammo);
        Assert.Equal(1, Count("StrongBullet(Clone)"));
        Assert.Equal(1, Count("bullet(Clone)"));
    }

    [Fact]
    public void SpeedRunsFasterForTenSeconds()
    {
        // While speed lasts, normalRun is 10, and one second of full axis moves the player about
        // 10 along x; after 10 s normalRun is 7.
        GameObject player = Host("save weapon 3");
        Do("click SpecialWeapon");
        Assert.Equal(10, player.GetComponent<PlayerController>().normalRun);
        Do("axis 1", "wait 1", "axis 0");
        Assert.Equal(10, player.transform.position.x, 0);
        Do("wait 9");
        Assert.Equal(7, player.GetComponent<PlayerController>().normalRun);
    }

    [Fact]
    public void ThreeMinesThenNone()
    {
        GameObject player = Host("save weapon 4");
        // Each use drops a mine and lowers the shown count from 3. The third use hides the button
        // and sets weapon back to 0, so a fourth click adds nothing: three mines remain, each with
        // the owner's netId in spawnedBy.
        Do("wait 6", "click SpecialWeapon");
        Assert.Equal("2", Text("NumberOfMines"));
        Do("click SpecialWeapon");
        Assert.Equal("1", Text("NumberOfMines"));
        Do("click SpecialWeapon");
        Assert.False(Shown("SpecialButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("weapon"));
        Do("click SpecialWeapon");
        Assert.Equal(3, Count("mine(Clone)"));
        Assert.All(Engine.All().Where(g => g.name == "mine(Clone)"), m => Assert.Equal(player.GetComponent<NetworkIdentity>().netId, m.GetComponent<MineScript>().spawnedBy));
    }

    [Fact]
    public void MinimapTogglesWithItsIcon()
    {
        Host();
        // Each Switchpic click swaps Minimap and mapicon, so one is shown and the other hidden.
        Do("click Switchpic");
        Assert.False(Shown("Minimap"));
        Assert.True(Shown("mapicon"));
        Do("click Switchpic");
        Assert.True(Shown("Minimap"));
        Assert.False(Shown("mapicon"));
    }

    [Fact]
    public void OnlineJumpsTwiceThenSlams()
    {
        // Push zeroes the velocity before each command, so each value is that command's own
        // change. With mass 2 and no gravity a jump gives 400 upward. A third jump gives nothing
        // until touching floor allows it again. A slam gives -550 once, and a second slam gives
        // nothing.
        GameObject player = Host();
        Rigidbody body = player.GetComponent<Rigidbody>();
        body.mass = 2;
        Physics.gravity = Vector3.zero;
        float Push(string command)
        {
            body.velocity = Vector3.zero;
            Do(command);
            return body.velocity.y;
        }
        Assert.Equal(400, Push("key up"), 3);
        Assert.True(Playing("jump"));
        Assert.Equal(400, Push("key up"), 3);
        Assert.Equal(0, Push("key up"), 3);
        Do("hit Player floor");
        Assert.Equal(400, Push("key up"), 3);
        Assert.Equal(-550, Push("click guyDown"), 3);
        Assert.True(Playing("down"));
        Assert.Equal(0, Push("click guyDown"), 3);
    }

    [Fact]
    public void ScoreNeverGoesBelowZero()
    {
        // GiveScore adds to currentScore and scoreText; -10 taken from 5 stops at 0, not -5.
        GameObject player = Host();
        Do("click GiveScore 5");
        Assert.Equal(5, player.GetComponent<NewScore>().currentScore);
        Assert.Equal("5", Text("scoreText"));
        Do("click GiveScore -10");
        Assert.Equal(0, player.GetComponent<NewScore>().currentScore);
        Assert.Equal("0", Text("scoreText"));
    }

    [Fact]
    public void SpecialTimerCountsDownToOne()
    {
        // StartTimer shows 30 and drops by one each second; after 31 s in all it reads 1, not 0.
        Host();
        Do("click StartTimer");
        Assert.Equal("30", Text("countdown"));
        Do("wait 1");
        Assert.Equal("29", Text("countdown"));
        Do("wait 30");
        Assert.Equal("1", Text("countdown"));
    }

    [Fact]
    public void OnlineSkullBallsSpawnOnTheNetwork()
    {
        // The first skull ball appears at 10 s with a netId other than 0. With the player 1 unit
        // to its -x, the hit pushes the player toward -x. BallsGo then checks that this ball is
        // gone 6 s after it appeared.
        GameObject player = Host();
        Do("wait 9.9");
        Assert.Equal(0, Count("skullball(Clone)"));
        Do("wait 0.1");
        GameObject ball = Find("skullball(Clone)");
        Assert.NotEqual(0u, ball.GetComponent<NetworkIdentity>().netId.Value);
        Physics.gravity = Vector3.zero;
        player.transform.position = ball.transform.position + new Vector3(-1, 0, 0);
        player.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Do("hit skullball(Clone) Player");
        Assert.True(player.GetComponent<Rigidbody>().velocity.x < 0);
        BallsGo(ball, "wait 6");
    }

    [Fact]
    public void HealthBallGoesBelowHeightFortyFive()
    {
        // The health ball is still there at 0.5 s and gone by 1.1 s.
        Host();
        GameObject ball = Find("HealthBall");
        Do("wait 0.5");
        Assert.True(ball != null);
        Do("wait 0.6");
        Assert.True(ball == null);
    }

    [Fact]
    public void StrongBulletSparesItsShooterAndHitsOthers()
    {
        // With strongammo set by hand, a bullet touching its own shooter stays visible. Against a
        // second player 1 unit to its +x, it pushes that player toward +x, makes one blood and
        // hides its renderer and trail; the object itself stays until 2 s after the hit.
        GameObject shooter = Host();
        Powers(shooter).strongammo = true;
        Do("click CmdShoot", "hit StrongBullet(Clone) Player");
        GameObject bullet = Find("StrongBullet(Clone)");
        Assert.True(bullet.GetComponent<MeshRenderer>().enabled);
        Do("join");
        GameObject other = Engine.All().Last(g => g.tag == "Player");
        Physics.gravity = Vector3.zero;
        other.GetComponent<Rigidbody>().velocity = Vector3.zero;
        other.transform.position = bullet.transform.position + new Vector3(1, 0, 0);
        Engine.Hit(bullet, other);
        Assert.True(other.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.Equal(1, Count("blood(Clone)"));
        Assert.False(bullet.GetComponent<MeshRenderer>().enabled || bullet.GetComponent<TrailRenderer>().enabled);
        Do("wait 1.9");
        Assert.True(bullet != null);
        Do("wait 0.1");
        Assert.True(bullet == null);
    }

    [Fact]
    public void StrongBulletGoesAtWallsAndBouncesOffShields()
    {
        // Touching containment removes the bullet within 0.5 s. Touching guyblue moves a bullet to
        // layer 17, and after that touching its own shooter hides it, unlike in
        // StrongBulletSparesItsShooterAndHitsOthers.
        GameObject shooter = Host();
        Powers(shooter).strongammo = true;
        Do("click CmdShoot", "hit StrongBullet(Clone) containment", "wait 0.5");
        Assert.Equal(0, Count("StrongBullet(Clone)"));
        Do("click CmdShoot");
        GameObject bullet = Find("StrongBullet(Clone)");
        Do("hit StrongBullet(Clone) guyblue");
        Assert.Equal(17, bullet.layer);
        shooter.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Do("hit StrongBullet(Clone) Player");
        Assert.False(bullet.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void MineBlowsUpOnOthersOnly()
    {
        // A mine touching its owner does nothing. Touching another player pushes them, plays
        // boomahh and makes one blood. The mine is still visible at 0.24 s, has lost its renderer
        // and collider by 0.26 s, and is destroyed about 4 s after that.
        GameObject owner = Host("save weapon 4");
        Do("click SpecialWeapon", "hit mine(Clone) Player");
        GameObject mine = Find("mine(Clone)");
        Assert.False(Playing("boomahh"));
        Do("join");
        GameObject other = Engine.All().Last(g => g.tag == "Player");
        Engine.Hit(mine, other);
        Assert.NotEqual(Vector3.zero, other.GetComponent<Rigidbody>().velocity);
        Assert.True(Playing("boomahh"));
        Assert.Equal(1, Count("blood(Clone)"));
        Do("wait 0.24");
        Assert.True(mine.GetComponent<MeshRenderer>().enabled);
        Do("wait 0.02");
        Assert.False(mine.GetComponent<MeshRenderer>().enabled || mine.GetComponent<BoxCollider>().enabled);
        Do("wait 4");
        Assert.True(mine == null);
    }

    [Fact]
    public void MinesGoOnMinesAndShields()
    {
        // Two mines touching each other are both gone within 0.02 s, and a third mine touching an
        // invince player is removed too.
        GameObject owner = Host("save weapon 4");
        Do("click SpecialWeapon", "click SpecialWeapon");
        GameObject[] mines = Engine.All().Where(g => g.name == "mine(Clone)").ToArray();
        Engine.Hit(mines[0], mines[1]);
        Do("wait 0.02", "click SpecialWeapon", "join");
        Assert.True(mines[0] == null && mines[1] == null);
        GameObject other = Engine.All().Last(g => g.tag == "Player");
        other.tag = "invince";
        Do("hit mine(Clone) invince");
        Assert.Equal(0, Count("mine(Clone)"));
    }

    [Fact]
    public void MinimapFollowsThePlayers()
    {
        // With the players held at (0,0,0) and (3,4,0), after 10 s the minimap camera sits at
        // their midpoint (1.5, 2) at z -10, and its size is Lerp(10, 40, 0.5) = 25, within 1.
        // Positions are compared as printed text, so differences below Vector3's printed precision
        // are ignored. Once neither player is tagged Player, the camera stops moving.
        GameObject player = Host();
        Do("join");
        GameObject other = Engine.All().Last(g => g.tag == "Player");
        Physics.gravity = Vector3.zero;
        foreach (Rigidbody body in new[] { player, other }.Select(p => p.GetComponent<Rigidbody>()))
        {
            body.velocity = Vector3.zero;
        }
        player.transform.position = new Vector3(0, 0, 0);
        other.transform.position = new Vector3(3, 4, 0);
        Do("wait 10");
        GameObject map = Find("MinimapCamera");
        Assert.Equal(new Vector3(1.5f, 2, -10).ToString(), map.transform.position.ToString());
        Assert.Equal(Mathf.Lerp(10, 40, 25 / 50f), map.GetComponent<Camera>().orthographicSize, 1);
        player.tag = other.tag = "Untagged";
        Vector3 still = map.transform.position;
        Do("wait 1");
        Assert.Equal(still, map.transform.position);
    }

    [Fact]
    public void HudShowsTheScore()
    {
        // DisplayScore writes its number to HUD.
        Host();
        Do("click DisplayScore 7");
        Assert.Equal("7", Text("HUD"));
    }

    [Fact]
    public void IgnoreboxStopsLayersThirteenAndTenColliding()
    {
        // Layers 13 and 10 still collide in the lobby and are ignored once the match is hosted.
        Open("LoginMenu");
        Assert.False(Physics.GetIgnoreLayerCollision(13, 10));
        Host();
        Assert.True(Physics.GetIgnoreLayerCollision(13, 10));
    }

    [Fact]
    public void GuyblueCopiesItsPlayersNetId()
    {
        // Guybluenetid's GiveNetId equals the local player's netId.
        GameObject player = Host();
        Assert.Equal(player.GetComponent<NetworkIdentity>().netId, Script<Guybluenetid>().GiveNetId);
    }
}
