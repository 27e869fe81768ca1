/*
 * Keeps a static registry of players keyed by "Player " plus a network ID. RegisterPlayer also
 * renames the player's object to that key, so GetPlayer and UnRegisterPlayer expect the full name,
 * for example "Player 3" for ID "3".
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    internal static object instance;

    private const string PLAYER_ID_PREFIX = "Player ";

    private static Dictionary<string, Player> players = new Dictionary<string, Player>();

	public static void RegisterPlayer (string _netID, Player _player)
    {
        string _playerID = PLAYER_ID_PREFIX + _netID;
        players.Add(_playerID, _player);
        _player.transform.name = _playerID;
    }

    public static void UnRegisterPlayer(string _playerID)
    {
        players.Remove(_playerID);
    }

    public static Player GetPlayer(string _playerID)
    {
        return players[_playerID];
    }
}
