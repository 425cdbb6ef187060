/*
 * Keeps a text buffer list that Init creates with room for 16 entries and that ResetGUI empties;
 * Init must run before ResetGUI.
 */
using System.Collections;
using UnityEngine;


public class GUITextMgr : MonoBehaviour
{
    private GUIManager ptrGUIMgr;

    private int AllocBlockSize;

    private ArrayList pTextBuffer;

    public void Init()
    {
        AllocBlockSize = 16;
        pTextBuffer = new ArrayList(AllocBlockSize);
    }

    public void ResetGUI()
    {
        pTextBuffer.Clear();
    }

    // Use this for initialization
    void Awake()
    {
        ptrGUIMgr = GetComponent<GUIManager>();
    }
}
