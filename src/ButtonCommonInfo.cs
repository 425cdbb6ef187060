/*
 * Holds a flag that buttons set while touched and that Update resets whenever no finger is on the
 * screen; the flag has no getter.
 */
using UnityEngine;

public class ButtonCommonInfo : MonoBehaviour
{
    private GUIManager ptrGUIMgr;
    private bool bIsAnyButtonTouched;
    private int iTouchCount;

    public bool AnyButtonTouched { set { bIsAnyButtonTouched = value; } }

    void Awake()
    {
        ptrGUIMgr = GetComponent<GUIManager>();
    }

    // Update is called once per frame
    void Update ()
    {
        iTouchCount = Input.touchCount;
        if (iTouchCount == 0)
            bIsAnyButtonTouched = false;
    }
}
