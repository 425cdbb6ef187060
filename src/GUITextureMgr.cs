/*
 * Same pattern for textures: Init creates an ArrayList with initial capacity 16, and ResetGUI
 * clears it, which needs Init to have run first.
 */
using System.Collections;
using UnityEngine;


public class GUITextureMgr : MonoBehaviour
{
    private GUIManager ptrGUIMgr;

    private int AllocBlockSize;

    private ArrayList pTextureBuffer;

    public void Init()
    {
        AllocBlockSize = 16;
        pTextureBuffer = new ArrayList(AllocBlockSize);
    }

    public void ResetGUI()
    {
        pTextureBuffer.Clear();
    }

    // Use this for initialization
    private void Awake()
    {
        ptrGUIMgr = GetComponent<GUIManager>();
    }
}
