/*
 * Lays trail quads from a fixed pool at a button's position in round-robin order, and hides all of
 * them once a second passes with no new quad laid. ActivateTrail restarts the pool at index 0 and
 * lays the first quad; UpdateTrail lays each following one.
 */
using UnityEngine;

public class ButtonTrailMgr : MonoBehaviour
{
    public GUIQuadObj[] trails;

    private static ButtonTrailMgr instance;

    private Transform tfmButton;

    private bool bIsActive;

    private int iTrailIndex;

    private AudioSource ptrGUIAudioSource;

    private float fLastUpdateTrailStartedAt;

    void OnApplicationQuit()
    {
        instance = null;
    }

    void Awake()
    {
        instance = this;
    }

    public void InitTrail(Transform button)
    {
        tfmButton = button;
        iTrailIndex = 0;
    }

    public void ActivateTrail(Transform button)
    {
        InitTrail(button);
        bIsActive = true;
        UpdateTrail(button);
    }

    /// <summary>
    /// Lays the next trail quad where the button or finger is now.
    /// </summary>
    public void UpdateTrail(Transform button)
    {
        if (!bIsActive)
        {
            // ActivateTrail sets bIsActive before calling back here, so this recursion goes only
            // one level deep.
            ActivateTrail(button);
            return;
        }
        trails[iTrailIndex].transform.position = button.position;
        trails[iTrailIndex].GetComponent<ButtonTrail>().StartAnimation();
        // With four trails, the fifth call reuses index 0 and moves that quad to the new position.
        iTrailIndex = (iTrailIndex + 1) % trails.Length;
        fLastUpdateTrailStartedAt = Time.time;
    }

    public void DeactivateTrail()
    {
        foreach (GUIQuadObj trail in trails)
            trail.GetComponent<ButtonTrail>().StopAnimation();
        bIsActive = false;
    }

    void Update()
    {
        // The trail fades a second after it was last laid.
        if (bIsActive && Time.time - fLastUpdateTrailStartedAt > 1.0f)
            DeactivateTrail();
    }
}
