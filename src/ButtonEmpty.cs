using UnityEngine;

public class ButtonEmpty : MonoBehaviour
{
    private GUIManager ptrGUIMgr;

    void Awake()
    {
        ptrGUIMgr = FindObjectOfType<GUIManager>();
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Private, so outside callers can reach it only by name, for example through SendMessage.
    /// </summary>
    private void onGUIDown(Touch pTouch)
    {
        // Takes the touch, so that nothing under this quad gets it.
    }

    private void onGUIUp(Touch pTouch)
    {
    }

}
