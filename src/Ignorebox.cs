using UnityEngine;

//this script pretty much makes the healtball not collide with the containment wall
//don't remember why the healthball weidly collided with the containment wall, but this fixed it
//just keep it...I don't know why
public class Ignorebox : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This is a global physics setting: every object on layers 13 and 10 stops colliding.
        Physics.IgnoreLayerCollision(13, 10); //healthball is on layer 13, containment is at layer 10, just ignore collision between them
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
