/*
 * Networked player component with no members; RequireComponent makes Unity add a PlayerSetup
 * alongside it when attached.
 */
using UnityEngine;
using UnityEngine.Networking;

[RequireComponent(typeof(PlayerSetup))]
public class Player : NetworkBehaviour
{
}
