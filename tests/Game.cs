using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// plays the build's scenes through the example's own builders and typed commands
public static class Game
{
    public static void Open(string scene, params string[] commands)
    {
        Engine.Reset();
        Scenes.Register();
        Do(commands);
        SceneManager.LoadScene(scene);
        Engine.Run(2 * Engine.Step);
    }

    // the lobby, then a hosted room: the Online scene with the local player
    public static GameObject Host(params string[] commands)
    {
        Open("LoginMenu", commands);
        Do("click SetRoomName room1", "click CreateRoom", "wait 0.04");
        return Script<Player>().gameObject;
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            global::Host.Do(command);
        }
    }

    // a skull ball goes after its six seconds, another once it is at y <= 44
    public static void BallsGo(GameObject ball, string wait)
    {
        Do(wait);
        Assert.True(ball == null);
        GameObject low = Find("skullball(Clone)");
        low.transform.position = new Vector3(0, 44, 0);
        Do("wait 0.02");
        Assert.True(low == null);
    }

    // a shot's velocity, fired with its spawn point turned to face +x and gravity off
    public static Vector3 Shoot(string spawn, string click)
    {
        Physics.gravity = Vector3.zero;
        Find(spawn).transform.rotation = Quaternion.Euler(0, 90, 0);
        Do(click);
        return Get<Rigidbody>("bullet(Clone)").velocity;
    }

    public static GameObject Find(string name) => global::Host.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static bool Shown(string name) => Find(name).activeSelf;
    public static bool Playing(string name) => Get<AudioSource>(name).isPlaying;
    public static T Script<T>() => Engine.All().SelectMany(g => g.GetComponents<T>()).First();
    public static int Count(string name) => Engine.All().Count(g => g.name == name);
}
