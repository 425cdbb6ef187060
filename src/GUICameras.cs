/*
 * Init creates an orthographic camera centred on the screen in pixel units and hands it to
 * GUIManager.
 */
using UnityEngine;


public class GUICameras : MonoBehaviour
{
    private GUIManager ptrGUIMgr;

    // Constructor
    public GUICameras()
    {
    }

    // Initialize camera(s).
    public void Init()
    {
        ptrGUIMgr = GetComponent<GUIManager>();
        GameObject obj = new GameObject("GUICamera");
        obj.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, -10);
        ptrGUIMgr.GUICamera = obj.AddComponent<Camera>();
        ptrGUIMgr.GUICamera.orthographic = true;
        // one world unit a pixel
        ptrGUIMgr.GUICamera.orthographicSize = Screen.height / 2;
    }

    // Use this for initialization
    private void Awake()
    {
        ptrGUIMgr = GetComponent<GUIManager>();
    }
}
