/*
 * Turns touch-down and touch-up events on a GUI quad into messages sent by name to the
 * GUIManager's GameObject. A touch-down focuses the button and starts a particle on it. The
 * matching release sends OnPlayButtonSound and then OnButtonMessage, each with this object's name.
 * Update clears focus once no finger remains and expires a pending double tap.
 */
using UnityEngine;


[RequireComponent(typeof(GUIQuadObj))]
public class Button : MonoBehaviour
{
    private const float DOUBLE_TAP_TIME = 0.9F;
    public bool bIsDoubleTapOn;

    private GUIManager ptrGUIMgr;
    private GameObject ptrGUIObj;
    private ButtonParticleMgr ptrBtnParticleMgr;

    private GUIQuadObj thisObj;
    private Transform thisTransform;
    private AudioSource thisAudioSource;

    private bool bIsTouched;
    private bool bIsFocused;

    // Double-tap attributes
    private bool bIsDoubleTapped;
    private float fDoubleTapStart;


    private void Awake()
    {
        thisObj = GetComponent<GUIQuadObj>();
        thisTransform = transform;
        thisAudioSource = GetComponent<AudioSource>();
    }

    // Use this for initialization
    private void Start()
    {
        ptrGUIMgr = FindObjectOfType<GUIManager>();
        ptrGUIObj = ptrGUIMgr.gameObject;
        ptrBtnParticleMgr = FindObjectOfType<ButtonParticleMgr>();
    }

    private void onGUIDown(Touch pTouch)
    {
        bIsTouched = true;
        bIsFocused = true;
        ptrBtnParticleMgr.ActivateParticle(thisTransform);
    }

    private void onGUIUp(Touch pTouch)
    {
        if (!bIsFocused)
            return;
        CancelFocused();
        ptrGUIObj.SendMessage("OnPlayButtonSound", name);
        // With double tap on, the first release only arms a 0.9 second window and sends no
        // OnButtonMessage; a second release inside that window falls through and sends it.
        if (bIsDoubleTapOn && !bIsDoubleTapped)
        {
            bIsDoubleTapped = true;
            fDoubleTapStart = Time.time;
            return;
        }
        bIsDoubleTapped = false;
        ptrGUIObj.SendMessage("OnButtonMessage", name);
    }

    public void CancelFocused()
    {
        bIsTouched = false;
        bIsFocused = false;
    }
	
    // Update is called once per frame
	void Update ()
	{
        if (bIsDoubleTapped && Time.time - fDoubleTapStart > DOUBLE_TAP_TIME)
            bIsDoubleTapped = false;
        if (bIsFocused && Input.touchCount == 0)
            CancelFocused();
	}

}
