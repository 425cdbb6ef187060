using UnityEngine;


public class GUICameras : MonoBehaviour
{
    /// <summary>
    /// Private, so only code within this class can assign it.
    /// </summary>
    private GUIManager ptrGUIMgr;

    // Constructor
    public GUICameras()
    {
    }

    // Initialize camera(s).
    public void Init()
    {
    }

    // Use this for initialization
    private void Awake()
    {
    }
}
