// the typed commands: each does what a player or the build would (a click on a button, a key,
// a contact, time passing, a saved setting) and prints what it changed
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const string Help = @"commands:
  click METHOD [ARGS]   a button: a public method of a script in the scene (Script.METHOD picks one)
                        """" is an empty argument
  key up|down           a key pressed for one frame
  axis VALUE            the Horizontal axis, from -1 to 1, until changed
  touch A B             a trigger contact between two objects, named by name or tag
  hit A B               a collision between two objects
  wait SECONDS          game time passes
  save KEY VALUE        a saved setting (PlayerPrefs)
  show NAME             an object: shown or hidden, tag, place, velocity, text, colour, sounds
  prefs                 every saved setting
  scene NAME|INDEX      loads a scene of the build
  join                  a second player joins the running host
  help, quit";

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Dictionary<GameObject, string> before = Engine.All().ToDictionary(g => g, Describe);
        Dictionary<string, object> saved = new Dictionary<string, object>(Engine.Prefs);
        try
        {
            Run(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        GameObject[] now = Engine.All().ToArray();
        foreach (GameObject g in now.Where(g => before.ContainsKey(g) && before[g] != Describe(g)))
        {
            Console.WriteLine("  " + Describe(g));
        }
        Count("new", now.Where(g => !before.ContainsKey(g)));
        Count("gone", before.Keys.Except(now));
        foreach (KeyValuePair<string, object> pair in Engine.Prefs.Where(p => !saved.ContainsKey(p.Key) || !saved[p.Key].Equals(p.Value)))
        {
            Console.WriteLine("  saved " + pair.Key + " = " + pair.Value);
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Skip(2).ToArray());
                Engine.Frame();
                break;
            case "key":
                Engine.Press(words[1]);
                Engine.Frame();
                break;
            case "axis":
                Engine.Axis("Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                GameObject[] touching = Pair(words);
                Engine.Touch(touching[0], touching[1]);
                Engine.Frame();
                break;
            case "hit":
                GameObject[] hitting = Pair(words);
                Engine.Hit(hitting[0], hitting[1]);
                Engine.Frame();
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "save":
                Save(words[1], words[2]);
                break;
            case "show":
                Console.WriteLine(Describe(Find(string.Join(" ", words.Skip(1)))));
                break;
            case "prefs":
                foreach (KeyValuePair<string, object> pair in Engine.Prefs)
                {
                    Console.WriteLine(pair.Key + " = " + pair.Value);
                }
                break;
            case "scene":
                if (int.TryParse(words[1], out int index))
                {
                    SceneManager.LoadScene(index);
                }
                else
                {
                    SceneManager.LoadScene(words[1]);
                }
                Engine.Run(2 * Engine.Step);
                break;
            case "join":
                NetworkManager.singleton.AddPlayer(false);
                Engine.Frame();
                break;
            case "help":
                Console.WriteLine(Help);
                break;
            default:
                Console.WriteLine("unknown command " + words[0] + "; help lists them");
                break;
        }
    }

    public static GameObject Find(string name) => Lookup(name) ?? throw new ArgumentException("no object " + name);

    // an object by name, else by tag; a shown one before a hidden one
    static GameObject Lookup(string name)
    {
        GameObject[] all = Engine.All().OrderBy(g => !g.activeInHierarchy).ToArray();
        return all.FirstOrDefault(g => g.name == name) ?? all.FirstOrDefault(g => g.tag == name);
    }

    // the two objects a contact names, whose names may hold spaces ("Player 3")
    static GameObject[] Pair(string[] words)
    {
        for (int i = 2; i < words.Length; i++)
        {
            GameObject[] pair = { Lookup(string.Join(" ", words[1..i])), Lookup(string.Join(" ", words[i..])) };
            if (pair[0] != null && pair[1] != null)
            {
                return pair;
            }
        }
        throw new ArgumentException("no such pair of objects: " + string.Join(" ", words[1..]));
    }

    static void Click(string button, string[] args)
    {
        string[] parts = button.Split('.');
        foreach (MonoBehaviour script in Engine.All().OrderBy(g => !g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()))
        {
            MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[^1] && m.GetParameters().Length == args.Length);
            if (method != null && (parts.Length == 1 || script.GetType().Name == parts[0]))
            {
                object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i] == "\"\"" ? "" : args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, values, null);
                return;
            }
        }
        throw new ArgumentException("no script here has " + button);
    }

    static void Save(string key, string value)
    {
        if (int.TryParse(value, out int whole))
        {
            PlayerPrefs.SetInt(key, whole);
        }
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
        {
            PlayerPrefs.SetFloat(key, number);
        }
        else
        {
            PlayerPrefs.SetString(key, value);
        }
    }

    public static string Describe(GameObject g)
    {
        StringBuilder s = new StringBuilder(g.name + (g.activeSelf ? "" : " hidden"));
        s.Append(g.tag == "Untagged" ? "" : " tag " + g.tag);
        s.Append(g.layer == 0 ? "" : " layer " + g.layer);
        s.Append(g.transform.parent == null ? " at " + g.transform.position : " under " + g.transform.parent.gameObject.name);
        s.Append(g.transform.localScale.x == 1 ? "" : " x scale " + g.transform.localScale.x);
        foreach (Component part in g.GetComponents<Component>())
        {
            s.Append(part switch
            {
                Rigidbody r => " velocity " + r.velocity + (r.isKinematic ? " kinematic" : ""),
                Text t => " text \"" + t.text + "\"",
                Image i => " colour " + i.color + (i.sprite == null ? "" : " sprite " + i.sprite.name),
                AudioSource a => a.isPlaying ? " playing" : "",
                Light l => " light " + l.color,
                Renderer r => (r.enabled ? "" : " unrendered") + (r.material == null ? "" : " material " + r.material.name),
                Animator a => a.enabled ? (a.state == null ? "" : " animator " + a.state) : " animator off",
                Animation a => a.clip == null ? "" : " animation " + a.clip,
                Camera c => " fov " + c.fieldOfView + " size " + c.orthographicSize.ToString("0.##"),
                Behaviour b => b.enabled ? "" : " " + b.GetType().Name + " off",
                _ => ""
            });
        }
        return s.ToString();
    }

    // new or gone objects, by name; a whole scene as a count
    static void Count(string what, IEnumerable<GameObject> objects)
    {
        IGrouping<string, GameObject>[] names = objects.GroupBy(g => g.name).ToArray();
        if (names.Length > 8)
        {
            Console.WriteLine("  " + what + ": " + names.Sum(n => n.Count()) + " objects");
            return;
        }
        foreach (IGrouping<string, GameObject> name in names)
        {
            Console.WriteLine("  " + what + ": " + name.Key + (name.Count() > 1 ? " x" + name.Count() : ""));
        }
    }
}
