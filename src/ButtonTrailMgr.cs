using UnityEngine;

public class ButtonTrailMgr : MonoBehaviour
{
    public GUIQuadObj[] trails;

    /// <summary>
    /// Static, so all instances share one reference, and it survives scene loads until the script
    /// domain reloads.
    /// </summary>
    private static ButtonTrailMgr instance;

    private Transform tfmButton;

    private bool bIsActive;

    private int iTrailIndex;

    private AudioSource ptrGUIAudioSource;

    private float fLastUpdateTrailStartedAt;

    void OnApplicationQuit()
    {
    }

    void Awake()
    {
    }

    public void InitTrail(Transform button)
    {
    }

    public void ActivateTrail(Transform button)
    {
    }

    public void UpdateTrail(Transform button)
    {
    }

    public void DeactivateTrail()
    {
    }

    void Update()
    {
    }
}
