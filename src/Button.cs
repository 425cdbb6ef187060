using UnityEngine;


/// <summary>
/// Requiring GUIQuadObj makes Unity attach one alongside this Button.
/// </summary>
[RequireComponent(typeof(GUIQuadObj))]
public class Button : MonoBehaviour
{
    /// <summary>
    /// Same 0.9 as ButtonMainScreen.DOUBLE_TAP_TIME; keep them equal.
    /// </summary>
    private const float DOUBLE_TAP_TIME = 0.9F;
    /// <summary>
    /// Public, so Unity serializes it and the Inspector value wins over code.
    /// </summary>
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
    }

    // Use this for initialization
    private void Start()
    {
    }

    private void onGUIDown(Touch pTouch)
    {
    }

    private void onGUIUp(Touch pTouch)
    {
    }

    public void CancelFocused()
    {
    }
	
    // Update is called once per frame
	void Update ()
	{
	}

}
