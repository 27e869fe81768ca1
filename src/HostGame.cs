using UnityEngine;
using UnityEngine.Networking;

public class HostGame : MonoBehaviour
{
    [SerializeField]
    private uint roomSize = 4;
    public GameObject createroomcanvas;
    private string roomName;
    private NetworkManager networkManager;
    // Start is called before the first frame update
    void Start()
    {
        networkManager = NetworkManager.singleton;
        // Only start a matchmaker when the NetworkManager singleton has none, so an existing one
        // is kept.
        if (networkManager.matchMaker == null)
        {
            networkManager.StartMatchMaker();
        }
     
    }
    public void SetRoomName(string _name)
    {
        roomName = _name;
    }

    public void CreateRoom()
    {
        // the host starts when the matchmaker answers
        networkManager.matchMaker.CreateMatch(roomName, roomSize, true, "", "", "", 0, 0, networkManager.OnMatchCreate);
    }
   
  
}
