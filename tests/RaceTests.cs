/*
 * Checks the single-player race scene trysingle2 and the tutorial. Body, Still and Push keep the
 * player's Rigidbody at rest with gravity off and read back the velocity that one command leaves,
 * so each assertion measures only that command. The race timer starts after a 6 s countdown, so a
 * finish time is reached by waiting 6 s plus the time wanted; for example, a 6.5 s wait gives a
 * 0.5 s finish.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

// jobs 10 to 25: the single-player race and its tutorial
public class RaceTests
{
    /// <summary>
    /// Looked up by name on each use, so after Open reloads the scene it is the new Player's
    /// Rigidbody.
    /// </summary>
    static Rigidbody Body => Get<Rigidbody>("Player");

    // the player held still, with gravity off
    static void Still()
    {
        Physics.gravity = Vector3.zero;
        Body.velocity = Vector3.zero;
    }

    // the change a command makes to the player's velocity
    static Vector3 Push(string command)
    {
        Still();
        Do(command);
        return Body.velocity;
    }

    [Fact]
    public void CountdownOpensGateAndStartsTimer()
    {
        // A saved best of 125.37 shows as 02:05:37: 125 s is 2 min 5 s, and .37 gives the
        // hundredths; 59.6 shows as 00:59:60. At 6 s the Gate is gone, tictoc is not playing and
        // both start sounds play. 3 s and 3.7 s later the timer still begins 00:03.
        Open("trysingle2", "save Highscore 125.37");
        Assert.Equal("02:05:37", Text("Highscore"));
        Do("wait 6");
        Assert.False(Shown("Gate"));
        Assert.False(Playing("tictoc"));
        Assert.True(Playing("startding") && Playing("start"));
        Do("wait 3");
        Assert.StartsWith("00:03:", Text("TimerText"));
        Do("wait 0.7");
        Assert.StartsWith("00:03:", Text("TimerText"));
        Open("trysingle2", "save Highscore 59.6");
        Assert.Equal("00:59:60", Text("Highscore"));
    }

    [Fact]
    public void ChosenHatReplacesTheEars()
    {
        // Hat 5 shows Propeler and hides the ears and Christmas; hat 0 shows Christmas. The
        // finishedtutorial 1 saved for the first Open is still read back after the second.
        Open("trysingle2", "save player 5", "save finishedtutorial 1");
        Assert.True(Shown("Propeler"));
        Assert.False(Shown("Ear1") || Shown("Ear2") || Shown("Christmas"));
        Open("trysingle2", "save player 0");
        Assert.True(Shown("Christmas"));
        Assert.False(Shown("Ear1") || Shown("Ear2"));
        Assert.Equal(1, PlayerPrefs.GetInt("finishedtutorial"));
    }

    [Fact]
    public void CameraSettingsZoomTheChosenCamera()
    {
        // Camera 1 shows SmoothCam, and zoom 1 sets its field of view to 60 while PlayerCamera
        // stays at 80. With Camera 0, SmoothCam is hidden and the zoom goes to PlayerCamera.
        Open("trysingle2", "save Camera 1", "save camerazoom 1");
        Assert.True(Shown("SmoothCam"));
        Assert.Equal(60, Get<Camera>("SmoothCam").fieldOfView);
        Assert.Equal(80, Get<Camera>("PlayerCamera").fieldOfView);
        Open("trysingle2", "save Camera 0", "save camerazoom 1");
        Assert.False(Shown("SmoothCam"));
        Assert.Equal(60, Get<Camera>("PlayerCamera").fieldOfView);
    }

    [Fact]
    public void AxisRunsAndTurns()
    {
        // Full axis for 1 s moves the player about 7 along x. guy's x scale is 1 facing +x and
        // turns to -1 within one 0.02 s wait.
        Open("trysingle2");
        Do("axis 1", "wait 1");
        Assert.Equal(7, Find("Player").transform.position.x, 1);
        Assert.Equal(1, Find("guy").transform.localScale.x);
        Do("axis -1", "wait 0.02");
        Assert.Equal(-1, Find("guy").transform.localScale.x);
    }

    [Fact]
    public void TwoJumpsThenOneSlam()
    {
        // With mass 2 a jump adds 8 upward. A third jump adds nothing until touching floor allows
        // it again, and key down slams at -550 once.
        Open("trysingle2");
        Body.mass = 2;
        Assert.Equal(8, Push("key up").y, 3);
        Assert.True(Playing("jump"));
        Assert.Equal(8, Push("key up").y, 3);
        Assert.Equal(0, Push("key up").y, 3);
        Do("hit Player floor");
        Assert.Equal(8, Push("key up").y, 3);
        Assert.Equal(-550, Push("key down").y, 3);
        Assert.True(Playing("down"));
        Assert.Equal(0, Push("key down").y, 3);
    }

    [Fact]
    public void ShotFliesFromBulletSpawn()
    {
        // The shot from bulletSpawn moves at 21 along x and plays shoot.
        Open("trysingle2");
        Assert.Equal(21, Shoot("bulletSpawn", "click SinglePlayer.SingleShoot").x, 3);
        Assert.True(Playing("shoot"));
    }

    [Fact]
    public void LightsOpenTheirGatesOnce()
    {
        // Touching Light hides Spike1, turns the light cyan with the BlueLight material, untags it
        // and plays lightsound; a second touch plays nothing. Light2 to Light8 each hide their
        // matching Spike.
        Open("trysingle2");
        Do("touch Player Light");
        Assert.False(Shown("Spike1"));
        Assert.Equal(Color.cyan, Get<Light>("Light").color);
        Assert.Equal("BlueLight", Get<Renderer>("Light").material.name);
        Assert.Equal("Untagged", Find("Light").tag);
        Assert.True(Playing("lightsound"));
        Get<AudioSource>("lightsound").Stop();
        Do("touch Player Light");
        Assert.False(Playing("lightsound"));
        for (int i = 2; i <= 8; i++)
        {
            Do("touch Player Light" + i);
            Assert.False(Shown("Spike" + i));
        }
    }

    [Fact]
    public void FastFirstFinishIsARecord()
    {
        // 6.5 s minus the 6 s countdown is a 0.5 s finish, saved as a record and worth 100, shown
        // as +$100. The win canvas shows, the controls go off, the body turns kinematic and the
        // timer stops. The video ad has been shown by 3 s, and QuitButton appears between 3 s and
        // 5 s.
        Open("trysingle2");
        Do("wait 6.5", "touch Player WinnerBall");
        float time = PlayerPrefs.GetFloat("Highscore");
        Assert.Equal(0.5f, time, 1);
        Assert.StartsWith("00:00:", Text("Highscore"));
        Assert.Equal("New Record!", Text("finishedtext"));
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        Assert.Equal("+$100", Text("moneyText"));
        Assert.True(Shown("wincan"));
        Assert.False(Get<Canvas>("controls").enabled);
        Assert.True(Body.isKinematic);
        Assert.False(Shown("QuitButton"));
        string timer = Text("TimerText");
        Do("wait 3");
        Assert.Equal(timer, Text("TimerText"));
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        Assert.False(Shown("QuitButton"));
        Do("wait 2");
        Assert.True(Shown("QuitButton"));
    }

    [Theory]
    [InlineData(130, "save Highscore 1", "Quick but not quick enough", 50)]
    [InlineData(185, "save Highscore 1", "You are so slow", 25)]
    [InlineData(130, "save money 0", "New Record!", 50)]
    [InlineData(185, "save money 0", "New Record!", 25)]
    public void SlowerFinishesEarnLess(int seconds, string saved, string message, int money)
    {
        // Against a saved best of 1 s, 130 s and 185 s get their own messages; in the money rows
        // no best is saved, so the same times are records. Money depends only on the time: 50 at
        // 130 s and 25 at 185 s.
        Open("trysingle2", saved);
        Do("wait " + (seconds + 6), "touch Player WinnerBall");
        Assert.Equal(message, Text("finishedtext"));
        Assert.Equal(money, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void TutorialFinishReturnsToMenu()
    {
        // Finishing the tutorial adds 50 (10 becomes 60), shows its message and saves
        // finishedtutorial 1. NewMainMenu loads after 4 s, not at 3.9 s.
        Open("tutorial", "save money 10");
        Do("touch Player tutorial");
        Assert.Equal(60, PlayerPrefs.GetInt("money"));
        Assert.Equal("Great Job! You have finished the tutorial", Text("finishedtext"));
        Assert.Equal(1, PlayerPrefs.GetInt("finishedtutorial"));
        Do("wait 3.9");
        Assert.Equal("tutorial", Engine.Loaded);
        Do("wait 0.1");
        Assert.Equal("NewMainMenu", Engine.Loaded);
    }

    [Fact]
    public void DeathFloorThenRespawn()
    {
        // deathfloor1 plays deathroll and die, shows rescan and hides the controls, QuitButton and
        // resbut. resbut appears by 1.5 s, and respawning puts the player at (12, 9, -1) and
        // brings the controls back.
        Open("trysingle2");
        Do("hit Player deathfloor1");
        Assert.Equal("deathroll", Get<Animation>("guy").clip);
        Assert.True(Playing("die") && Shown("rescan"));
        Assert.False(Get<Canvas>("controls").enabled || Shown("QuitButton") || Shown("resbut"));
        Do("wait 1.5");
        Assert.True(Shown("resbut"));
        Still();
        Do("click RpcRespawn");
        Assert.Equal(new Vector3(12, 9, -1), Find("Player").transform.position);
        Assert.False(Shown("rescan") || Shown("resbut"));
        Assert.True(Get<Canvas>("controls").enabled && Shown("QuitButton"));
    }

    // a scene loaded by a click has its scripts started before the next contact
    [Fact]
    public void DeathFloorRightAfterARestart()
    {
        Open("trysingle2", "save finishedtutorial 1");
        Do("click RestartGame", "hit Player deathfloor1");
        Assert.Equal("deathroll", Get<Animation>("guy").clip);
    }

    [Theory]
    [InlineData("deathfloor2", 155, 21)]
    [InlineData("DeathFloor", 9, 80)]
    public void LaterFloorsDieOnceAndSetTheirSpawn(string floor, float x, float y)
    {
        // A later floor kills only once: a second touch plays nothing and sets no clip. Respawning
        // then uses that floor's point, (155, 21) or (9, 80), at z -1.
        Open("trysingle2");
        Do("hit Player " + floor);
        Assert.True(Playing("die"));
        Get<AudioSource>("die").Stop();
        Get<Animation>("guy").clip = null;
        Do("hit Player " + floor);
        Assert.False(Playing("die"));
        Assert.Null(Get<Animation>("guy").clip);
        Still();
        Do("click RpcRespawn");
        Assert.Equal(new Vector3(x, y, -1), Find("Player").transform.position);
    }

    [Fact]
    public void BumperPushesAwayFromContact()
    {
        // With mass 2, guyblue pushes the player along -x by 1100 times one Engine.Step, plays
        // spring and deathanim, and marks the player as in the air.
        Open("trysingle2");
        Body.mass = 2;
        Vector3 push = Push("hit Player guyblue");
        Assert.Equal(-1100 * Engine.Step, push.x, 2);
        Assert.True(Playing("spring"));
        Assert.Equal("deathanim", Get<Animation>("guy").clip);
        Assert.True(Script<SinglePlayerJump>().inair);
    }

    [Theory]
    [InlineData("save finishedtutorial 1", "click RestartGame", "trysingle2")]
    [InlineData("save finishedtutorial 0", "click RestartGame", "tutorial")]
    [InlineData("save finishedtutorial 1", "click RestartApp", "NewMainMenu")]
    public void RestartLoadsItsScene(string saved, string click, string scene)
    {
        // Pausing sets timeScale to 0. Each restart button loads its scene and sets timeScale back
        // to 1, and RestartGame goes to the tutorial until it is finished.
        Open("trysingle2", saved);
        Do("click PauseButton", click);
        Assert.Equal(scene, Engine.Loaded);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTheRace()
    {
        // Paused at 7 s, the timer stays the same for 5 s more and no skull ball appears, although
        // unpaused one would come at 10 s. Resume hides the panel and sets timeScale back to 1.
        Open("trysingle2");
        Do("wait 7", "click PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("panel"));
        Assert.False(Shown("wincan"));
        string timer = Text("TimerText");
        Do("wait 5");
        Assert.Equal(timer, Text("TimerText"));
        Assert.Equal(0, Count("skullball(Clone)"));
        Do("click Resume");
        Assert.False(Shown("panel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SkullBallsFallFromTenSeconds()
    {
        // The first skull ball appears at 10 s at height 300, and a second is there 0.65 s later.
        // With the player 1 unit to its +x, the hit pushes it toward +x. After the 5.4 s wait the
        // first ball has existed for 0.65 + 5.4 = 6.05 s, just past its six seconds.
        Open("trysingle2");
        Do("wait 9.9");
        Assert.Equal(0, Count("skullball(Clone)"));
        Do("wait 0.1");
        GameObject ball = Find("skullball(Clone)");
        Assert.Equal(300, ball.transform.position.y, 0);
        Do("wait 0.65");
        Assert.Equal(2, Count("skullball(Clone)"));
        Still();
        Find("Player").transform.position = ball.transform.position + new Vector3(1, 0, 0);
        Do("hit skullball(Clone) Player");
        Assert.True(Body.velocity.x > 0);
        BallsGo(ball, "wait 5.4");
    }

    [Fact]
    public void NightSkyFollowsSetting()
    {
        // sky 1 shows the night object; the second Open, with no sky save, leaves it hidden.
        Open("trysingle2", "save sky 1");
        Assert.True(Shown("night"));
        Open("trysingle2");
        Assert.False(Shown("night"));
    }

    [Theory]
    [InlineData("TransitionSingle", "trysingle2")]
    [InlineData("TransitionMulti", "LoginMenu")]
    [InlineData("TransitionSettings", "Settings")]
    public void TransitionsLoadTheirScenes(string click, string scene)
    {
        // Each transition button in the tutorial loads its own scene.
        Open("tutorial");
        Do("click " + click);
        Assert.Equal(scene, Engine.Loaded);
    }

    [Fact]
    public void HatsTransitionShowsLoading()
    {
        // TransitionHats shows loading at once. The scene load takes effect at the end of the
        // frame, so itemscene2 is loaded only after Engine.Frame.
        Open("trysingle2");
        SinglePlayermanager manager = Script<SinglePlayermanager>();
        manager.TransitionHats();
        Assert.True(manager.loading.activeSelf);
        Engine.Frame();
        Assert.Equal("itemscene2", Engine.Loaded);
    }
}
