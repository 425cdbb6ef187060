using System;
using UnityEngine;


/// <summary>
/// Sets up the GUI camera and the quad, text and texture managers, and passes touch 0 to the quad
/// under it, topmost layer first.
/// </summary>
public class GUIManager : MonoBehaviour
{
    public enum Layers
    {
        Effects,
        Buttons
    }

    public Camera GUICamera;

    private GUIQuadMgr[] quadMgrs;

    void Awake()
    {
        GetComponent<GUICameras>().Init();
        quadMgrs = GetComponentsInChildren<GUIQuadMgr>();
        Array.Sort(quadMgrs, (a, b) => b.LayerNumber.CompareTo(a.LayerNumber));
        foreach (GUIQuadMgr mgr in quadMgrs)
        {
            mgr.SetGUICamera = GUICamera;
            mgr.InitQuadMgr();
        }
        GetComponent<GUITextMgr>().Init();
        GetComponent<GUITextureMgr>().Init();
    }

    public GUIQuadMgr GetQuadMgr(Layers layer)
    {
        return Array.Find(quadMgrs, mgr => mgr.LayerNumber == layer);
    }

    void Update()
    {
        if (Input.touchCount == 0)
            return;
        Touch touch = Input.GetTouch(0);
        if (touch.phase != TouchPhase.Began && touch.phase != TouchPhase.Ended)
            return;
        foreach (GUIQuadMgr mgr in quadMgrs)
        {
            GameObject obj = mgr.HitTest(touch.position);
            if (obj != null)
            {
                obj.SendMessage(touch.phase == TouchPhase.Began ? "onGUIDown" : "onGUIUp", touch);
                return;
            }
        }
    }
}
