using UnityEngine;

public class GUIAudioMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector; it stays null if left empty.
    /// </summary>
    public Transform ptrCamera;

    private Transform thisTransform;
    private AudioSource thisAudioSource;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    private void Update()
    {
    }
}
