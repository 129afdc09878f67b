/*
 * MonoBehaviour with an empty Start, so its presence changes nothing.
 */
using UnityEngine;
 
public class Initializers : MonoBehaviour 
{

    void Start() 
    {
    }
}
