// stand-in for Unity's UNet, run as one host (server and local client in this process), and its
// matchmaker (no server here: a room asked for is made at once); commands and client calls run
// at once, spawning gives net ids, and a changed SyncVar calls its hook by the end of the frame
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking
{
    public struct NetworkInstanceId
    {
        public uint Value;
        public NetworkInstanceId(uint value) => Value = value;
        public override string ToString() => Value.ToString();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute { }

    public class NetworkIdentity : Component
    {
        public NetworkInstanceId netId;
        public bool isLocalPlayer;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        NetworkIdentity identity => GetComponent<NetworkIdentity>();
        public NetworkInstanceId netId => identity == null ? default : identity.netId;
        public bool isLocalPlayer => identity != null && identity.isLocalPlayer;
        public bool isServer => NetworkServer.active && netId.Value != 0;
        public virtual void OnStartServer() { }
        public virtual void OnStartClient() { }
    }

    public static class NetworkServer
    {
        public static bool active { get; internal set; }
        static uint lastId;
        static Dictionary<uint, GameObject> spawned = new Dictionary<uint, GameObject>();
        static List<(NetworkBehaviour script, FieldInfo field, string hook, object seen)> synced = new List<(NetworkBehaviour, FieldInfo, string, object)>();

        public static void Spawn(GameObject obj)
        {
            NetworkIdentity identity = obj.GetComponent<NetworkIdentity>() ?? obj.AddComponent<NetworkIdentity>();
            identity.netId = new NetworkInstanceId(++lastId);
            spawned[lastId] = obj;
            foreach (NetworkBehaviour script in obj.GetComponents<NetworkBehaviour>())
            {
                foreach (FieldInfo field in script.GetType().GetFields())
                {
                    SyncVarAttribute sync = field.GetCustomAttribute<SyncVarAttribute>();
                    if (sync?.hook != null)
                    {
                        synced.Add((script, field, sync.hook, field.GetValue(script)));
                    }
                }
                script.OnStartServer();
                script.OnStartClient();
            }
        }

        /// <summary>
        /// Unlike Unity's NetworkServer.Destroy, which also removes the object on every client,
        /// this only destroys it locally as Object.Destroy does, and its entry stays in the spawned
        /// map.
        /// </summary>
        public static void Destroy(GameObject obj) => Object.Destroy(obj);

        internal static GameObject Find(NetworkInstanceId netId) => spawned.TryGetValue(netId.Value, out GameObject obj) ? obj : null;

        // what the local client sees: each changed SyncVar calls its hook with the new value
        internal static void Hooks()
        {
            synced.RemoveAll(s => s.script == null);
            for (int i = 0; i < synced.Count; i++)
            {
                var s = synced[i];
                object now = s.field.GetValue(s.script);
                if (!Equals(now, s.seen))
                {
                    synced[i] = (s.script, s.field, s.hook, now);
                    Engine.Send(s.script, s.hook, now);
                }
            }
        }

        internal static void Clear()
        {
            active = false;
            lastId = 0;
            spawned.Clear();
            synced.Clear();
            NetworkManager.singleton = null;
        }
    }

    public static class ClientScene
    {
        public static GameObject FindLocalObject(NetworkInstanceId netId) => NetworkServer.Find(netId);
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public GameObject playerPrefab;
        public string onlineScene;
        public NetworkMatch matchMaker;
        bool hosting;

        // one manager lives on across scenes; a later copy removes itself
        void Awake()
        {
            if (singleton != null && singleton != this)
            {
                Destroy(gameObject);
                return;
            }
            singleton = this;
            DontDestroyOnLoad(gameObject);
        }

        public void StartMatchMaker() => matchMaker = gameObject.AddComponent<NetworkMatch>();

        public virtual void OnMatchCreate(bool success, string extendedInfo, MatchInfo matchInfo)
        {
            if (success)
            {
                StartHost(matchInfo);
            }
        }

        public void StartHost(MatchInfo info)
        {
            // Unity's StartHost returns the local NetworkClient; here nothing is returned and the
            // match info goes unused.
            NetworkServer.active = true;
            hosting = true;
            SceneManagement.SceneManager.LoadScene(onlineScene);
        }

        // the online scene's networked objects spawn, then the host's own player joins
        internal void SceneLoaded()
        {
            if (hosting)
            {
                hosting = false;
                foreach (GameObject g in Engine.All().Where(g => g.transform.parent == null && g.GetComponent<NetworkBehaviour>() != null).ToArray())
                {
                    NetworkServer.Spawn(g);
                }
                AddPlayer(true);
            }
        }

        // the host's side: a player joins, this host's own or a remote client's
        public GameObject AddPlayer(bool local)
        {
            GameObject player = Instantiate(playerPrefab, playerPrefab.transform.position, playerPrefab.transform.rotation);
            (player.GetComponent<NetworkIdentity>() ?? player.AddComponent<NetworkIdentity>()).isLocalPlayer = local;
            NetworkServer.Spawn(player);
            return player;
        }
    }
}

namespace UnityEngine.Networking.Match
{
    public class MatchInfo
    {
        public string name;
        public uint size;
    }

    public class NetworkMatch : MonoBehaviour
    {
        public delegate void DataResponseDelegate<T>(bool success, string extendedInfo, T responseData);

        public void CreateMatch(string matchName, uint matchSize, bool matchAdvertise, string matchPassword, string publicClientAddress, string privateClientAddress, int eloScoreForMatch, int requestDomain, DataResponseDelegate<MatchInfo> callback)
        {
            Debug.Log("matchmaker: room " + matchName + " for " + matchSize + " made");
            // The callback runs at once with success and no network call, while Unity's matchmaker
            // answers later from a request to its service and can fail; the advertise flag,
            // password, addresses, score and domain are ignored.
            callback(true, "", new MatchInfo { name = matchName, size = matchSize });
        }
    }
}
