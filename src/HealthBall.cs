using UnityEngine;
using UnityEngine.Networking;

//this script despawns the ball after a certain point on the y axis
public class HealthBall : NetworkBehaviour
{
    public const int maxHealth = 100;

    // Update is called once per frame
    void Update()
    {
        // Removes the ball once it reaches height 45 or lower, checked every frame.
        if (transform.position.y <= 45)
        {
            Destroy(gameObject); //destroy the gameobject clientside
        }
    }


}
