using UnityEngine;

/// <summary>
/// Unity calls Awake before Start on this object, and calls it even when the component is disabled.
/// </summary>
public class ButtonTrail : MonoBehaviour
{
    private GUIQuadObj thisObj;

    void Awake()
    {
    }

    // Use this for initialization
    void Start ()
    {
	}

    public void StartAnimation()
    {
    }

    public void StopAnimation()
    {
    }
}
