using UnityEngine;

/// <summary>
/// Private Awake, Start and Update still run, because Unity finds them by name, not by access
/// level.
/// </summary>
public class ButtonParticle : MonoBehaviour
{
    private GUIQuadObj thisObj;

    private Transform tfmButton;

    private bool bIsActive;

    void Awake()
    {
    }

    // Use this for initialization
    void Start ()
    {
    }

    public void SetTarget(Transform target)
    {
    }

    public void StartAnimation()
    {
    }

    public void StopAnimation()
    {
    }
	
    // Update is called once per frame
	void Update ()
	{
	}
}
