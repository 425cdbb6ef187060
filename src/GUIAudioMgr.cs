/*
 * Moves this object, with its AudioSource, to the camera's position every frame. When no camera
 * was assigned, it uses the main camera.
 */
using UnityEngine;

public class GUIAudioMgr : MonoBehaviour
{
    public Transform ptrCamera;

    private Transform thisTransform;
    private AudioSource thisAudioSource;

    private void Awake()
    {
        thisTransform = transform;
        thisAudioSource = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {
        if (ptrCamera == null)
            ptrCamera = Camera.main.transform;
    }

    private void Update()
    {
        thisTransform.position = ptrCamera.position;
    }
}
