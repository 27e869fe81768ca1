// the build's scenes, each made as its scene file would be: objects with the game's scripts,
// their inspector fields filled, and the names and tags the scripts look up; art is blank
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static readonly string[] Hats = { "SunHat", "NavyParadeHat", "UmbrellaHat", "GraduationHat", "LadyHat", "SailorsHat", "Football", "Flop", "Drinking", "Propeler", "Bucket", "Party", "Sweatband", "Police", "Winter", "Sleeping", "Welding", "Paperbag", "Jester", "Fancy", "Valkyre", "Soldier", "Christmas", "BikeHelmet" };

    public static void Register()
    {
        Engine.Scene(0, "NewMainMenu", NewMainMenu);
        Engine.Scene(1, "LoginMenu", LoginMenu);
        Engine.Scene(2, "itemscene2", () => { });
        Engine.Scene(3, "Settings", () => { });
        Engine.Scene(4, "trysingle2", () => Race(false));
        Engine.Scene(5, "tutorial", () => Race(true));
        Engine.Scene(6, "Online", Online);
    }

    static void NewMainMenu()
    {
        GameObject menu = Make("Menu");
        singleplayeritems items = menu.AddComponent<singleplayeritems>();
        items.animobject = Child(menu, "buttons", typeof(Animator));
        items.mpanimobject = Child(menu, "mpbuttons", typeof(Animator));
        Fill(items, false, "ShopMenu", "Needcashtext", "iPaid", "infobox", "settingsbox", "Mpbox");
        for (int i = 1; i <= 23; i++)
        {
            Child(items.ShopMenu, "paid" + i);
        }
        spInfo info = Make("Info").AddComponent<spInfo>();
        info.cam = Make("Main Camera", typeof(Camera), typeof(Animator));
        info.bulletprefab = Prefab("bullet", typeof(Rigidbody), typeof(SphereCollider));
        Fill(info, false, "singlepanel", "onlinepanel", "controlpanel", "infopanel");
    }

    static void Race(bool tutorial)
    {
        GameObject player = Tagged("Player", typeof(Rigidbody));
        player.transform.position = new Vector3(0, 10, -1);
        GameObject guy = Child(player, "guy", typeof(Animation));
        Child(guy, "Ear1");
        Child(guy, "Ear2");
        Child(player, "PlayerCamera", typeof(Camera)).GetComponent<Camera>().fieldOfView = 80;
        SinglePlayer single = player.AddComponent<SinglePlayer>();
        single.controls = Make("controls", typeof(Canvas));
        single.SmoothCam = Make("SmoothCam", typeof(Camera));
        single.SmoothCam.GetComponent<Camera>().fieldOfView = 80;
        single.SmoothCam.SetActive(false);
        single.bulletPrefab = Prefab("bullet", typeof(Rigidbody), typeof(SphereCollider));
        Fill(single, false, Hats.Concat(new[] { "rescan", "wincan", "resbut" }).ToArray());
        player.AddComponent<SinglePlayerJump>();
        Tagged("Gate");
        for (int i = 1; i <= 8; i++)
        {
            Make("Spike" + i);
            Tagged(i == 1 ? "Light" : "Light" + i, typeof(Light), typeof(MeshRenderer), typeof(SphereCollider));
        }
        Tagged("WinnerBall", typeof(Light), typeof(MeshRenderer), typeof(SphereCollider));
        if (tutorial)
        {
            Tagged("tutorial", typeof(SphereCollider));
        }
        foreach (string floor in new[] { "deathfloor1", "deathfloor2", "DeathFloor", "floor" })
        {
            Tagged(floor, typeof(BoxCollider));
        }
        Tagged("guyblue", typeof(BoxCollider)).transform.position = new Vector3(3, 10, -1);
        SinglePlayermanager manager = Make("Manager").AddComponent<SinglePlayermanager>();
        manager.skullball = Prefab("skullball", typeof(Rigidbody), typeof(SphereCollider), typeof(singleplayerskullball));
        manager.sp = SpawnPoints();
        manager.wincan = single.wincan;
        Fill(manager, false, "loading", "panel", "night");
    }

    static void LoginMenu()
    {
        Make("Accounts", typeof(UserAccountManager));
        Fill(Make("Lobby").AddComponent<UserAccount_Lobby>());
        Fill(Make("SpecialShop").AddComponent<EnableScreen>(), false, "specialmenu", "Errortext", "Needcash", "infopanel");
        UnityEngine.Networking.NetworkManager network = Make("NetworkManager").AddComponent<UnityEngine.Networking.NetworkManager>();
        network.onlineScene = "Online";
        network.playerPrefab = PlayerPrefab();
        Fill(Make("HostGame").AddComponent<HostGame>());
    }

    static GameObject PlayerPrefab()
    {
        GameObject player = Prefab("Player", typeof(Rigidbody));
        player.tag = "Player";
        player.transform.position = new Vector3(0, 50, -1);
        GameObject body = Child(player, "body");
        Child(player, "sphere", typeof(SphereCollider));
        Fill(player.AddComponent<Health>());
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.bulletPrefab = Prefab("bullet", typeof(Rigidbody), typeof(SphereCollider));
        controller.strongBulletPrefab = Prefab("StrongBullet", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(TrailRenderer), typeof(StrongBullet));
        Fill(controller.strongBulletPrefab.GetComponent<StrongBullet>(), true);
        controller.minePrefab = Prefab("mine", typeof(BoxCollider), typeof(MeshRenderer), typeof(MineScript));
        Fill(controller.minePrefab.GetComponent<MineScript>(), true);
        Fill(controller);
        player.AddComponent<Jump>();
        LightCollision powers = player.AddComponent<LightCollision>();
        powers.body = body.transform;
        powers.Minimap = Child(player, "Minimap");
        powers.mapicon = Child(player, "mapicon");
        powers.SpecialButton = Child(player, "SpecialButton");
        powers.timerbutton = Child(player, "timerbutton");
        foreach (GameObject hidden in new[] { powers.mapicon, powers.SpecialButton, powers.timerbutton })
        {
            hidden.SetActive(false);
        }
        Fill(powers, true);
        Fill(player.AddComponent<NewScore>(), false, "wincanvas", "losecanvas", "RestartButton");
        Fill(player.AddComponent<SpecialTimer>());
        // Player brings PlayerSetup, whose Start comes after LightCollision's
        player.AddComponent<Player>();
        Child(player, "guyblue", typeof(SphereCollider), typeof(Guybluenetid)).tag = "guyblue";
        player.GetComponentInChildren<Guybluenetid>().myguy = player;
        return player;
    }

    static void Online()
    {
        ItemSpawn items = Make("ItemSpawn").AddComponent<ItemSpawn>();
        items.skullball = Prefab("skullball", typeof(Rigidbody), typeof(SphereCollider), typeof(skullball));
        items.sp = SpawnPoints();
        items.healthball = Make("HealthBall", typeof(Rigidbody), typeof(SphereCollider), typeof(HealthBall));
        items.healthball.layer = 13;
        items.healthball.transform.position = new Vector3(0, 50, -1);
        Make("MinimapCamera").AddComponent<MinimapFollow>().offset = new Vector3(0, 0, -10);
        Make("HUD", typeof(Text), typeof(HUD));
        Make("containment", typeof(BoxCollider)).layer = 10;
        Tagged("floor", typeof(BoxCollider));
        Make("Ignorebox", typeof(Ignorebox));
        Make("LightScript", typeof(LightScript));
    }

    static GameObject[] SpawnPoints()
    {
        GameObject[] points = { Make("spawnpoint"), Make("spawnpoint"), Make("spawnpoint") };
        for (int i = 0; i < points.Length; i++)
        {
            points[i].transform.position = new Vector3(20 + 20 * i, 300, -1);
        }
        return points;
    }

    static GameObject Make(string name, params Type[] parts) => Make(new GameObject(name), parts);

    static GameObject Tagged(string nameAndTag, params Type[] parts)
    {
        GameObject g = Make(nameAndTag, parts);
        g.tag = nameAndTag;
        return g;
    }

    // a child sits where its parent is, and gets its parts once it is in place
    static GameObject Child(GameObject parent, string name, params Type[] parts)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.transform.position = parent.transform.position;
        return Make(g, parts);
    }

    static GameObject Prefab(string name, params Type[] parts) => Make(Engine.Prefab(new GameObject(name)), parts);

    static GameObject Make(GameObject g, Type[] parts)
    {
        foreach (Type part in parts)
        {
            g.AddComponent(part);
        }
        return g;
    }

    // fills a script's empty inspector fields with blank placeholders named after the field: an
    // object under the script's (or a prefab, for GameObject fields when asked), with the
    // component the field holds; GameObjects get an Image, as the scripts' buttons have
    static T Fill<T>(T script, bool prefabs = false, params string[] hidden) where T : Component
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField))) || field.GetValue(script) != null)
            {
                continue;
            }
            if (type == typeof(Sprite) || type == typeof(Material))
            {
                field.SetValue(script, Activator.CreateInstance(type, field.Name));
            }
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject g = prefabs && type == typeof(GameObject) ? Prefab(field.Name) : Child(script.gameObject, field.Name);
                g.SetActive(!hidden.Contains(field.Name));
                field.SetValue(script, type == typeof(GameObject) ? Make(g, new[] { typeof(Image) }) : type == typeof(Transform) ? g.transform : g.AddComponent(type));
            }
        }
        return script;
    }
}
