/*
 * A trail quad that starts hidden and is only shown or hidden through StartAnimation and
 * StopAnimation.
 */
using UnityEngine;

public class ButtonTrail : MonoBehaviour
{
    private GUIQuadObj thisObj;

    void Awake()
    {
        thisObj = GetComponent<GUIQuadObj>();
    }

    // Use this for initialization
    void Start ()
    {
        thisObj.Hide(true);
	}

    public void StartAnimation()
    {
        thisObj.Hide(false);
    }

    public void StopAnimation()
    {
        thisObj.Hide(true);
    }
}
