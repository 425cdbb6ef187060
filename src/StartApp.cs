/*
 * Loads the scene named HelloSequence as soon as this object starts.
 */
using UnityEngine;

public class StartApp : MonoBehaviour
{
    void Start()
    {
        Application.LoadLevel("HelloSequence");
    }
}
