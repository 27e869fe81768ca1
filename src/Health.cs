using UnityEngine;
using UnityEngine.Networking;

//the player's sounds, played by Jump and LightCollision
public class Health : NetworkBehaviour
{
    public AudioSource down;
    public AudioSource jump;
    public AudioSource start;
    public AudioSource specialsound;
}
