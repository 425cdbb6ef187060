using System.Collections;
using UnityEngine;


public class GUITextMgr : MonoBehaviour
{
    private GUIManager ptrGUIMgr;

    private int AllocBlockSize;

    /// <summary>
    /// ArrayList stores object, so entries must be cast when read.
    /// </summary>
    private ArrayList pTextBuffer;

    public void Init()
    {
    }

    public void ResetGUI()
    {
    }

    // Use this for initialization
    void Awake()
    {
    }
}
