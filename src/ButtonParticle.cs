/*
 * One pooled particle quad that, once started, follows its target button every frame and hides
 * itself when its Particle animation stops playing.
 */
using UnityEngine;

public class ButtonParticle : MonoBehaviour
{
    private GUIQuadObj thisObj;

    private Transform tfmButton;

    private bool bIsActive;

    void Awake()
    {
        thisObj = GetComponent<GUIQuadObj>();
    }

    // Use this for initialization
    void Start ()
    {
        // Hides the quad unless StartAnimation already ran before Start, in which case the quad
        // stays visible.
        thisObj.Hide(!bIsActive);
    }

    public void SetTarget(Transform target)
    {
        tfmButton = target;
    }

    public void StartAnimation()
    {
        bIsActive = true;
        transform.position = tfmButton.position;
        thisObj.Hide(false);
        GetComponent<Animation>().Play("Particle");
    }

    public void StopAnimation()
    {
        bIsActive = false;
        thisObj.Hide(true);
    }
	
    // Update is called once per frame
	void Update ()
	{
        if (!bIsActive)
            return;
        // Re-reads the button position each frame, so a moving button keeps its particle on it.
        transform.position = tfmButton.position;
        if (!GetComponent<Animation>().isPlaying)
            StopAnimation();
	}
}
