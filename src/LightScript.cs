/*
 * Unity component holding one public boolean, hitonce, with no behaviour of its own.
 */
using UnityEngine;

public class LightScript : MonoBehaviour
{
    public bool hitonce;
}
