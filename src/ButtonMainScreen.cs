/*
 * Main menu button backed by a Rigidbody and SpringJoint. Touching it plays a sound, starts a
 * particle and a trail on it, puts the body to sleep and starts a five second timer, after which
 * Update wakes the body again. Every activation needs a double tap, because the first release only
 * arms a 0.9 second window. A second release inside that window passes this object's name to
 * GUIMgrMainMenu.OnButtonMessage, which loads the level of that name.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(GUIQuadObj))]
public class ButtonMainScreen : MonoBehaviour
{
    // How long should coin rest before making itself interactable
    private const float SPRING_SLEEP_TIME = 5.0f;
    private const float DOUBLE_TAP_TIME = 0.9F;

    public PhysicMaterial physMatBounce;

    public AudioClip sndTouched;
    public AudioClip sndCollision;

    private GUIManager ptrGUIMgr;
    private ButtonCommonInfo ptrBtnCommon;
    private GUIMgrMainMenu ptrGUIMgrMainMenu;
    private ButtonParticleMgr ptrBtnParticleMgr;

    private GUIQuadObj thisObj;
    private Transform thisTransform;
    private Rigidbody thisRigidBody;
    private SpringJoint thisJoint;
    private AudioSource thisAudioSource;

    // GUI touch zone attributes
    private bool bIsTouched;
    private bool bIsFocused;

    // Physics attributes
    private float fSpeed;

    // Spring attributes
    private bool bIsSpringActive;
    private bool bIsSpringTimerActive;
    private float fSpringSleepStartedAt;

    // Double-tap attributes
    private bool bIsDoubleTapped;
    private float fDoubleTapStart;

    // Use this for initialization
    private void Awake()
    {
        thisObj = GetComponent<GUIQuadObj>();
        thisTransform = transform;
        thisRigidBody = GetComponent<Rigidbody>();
        thisJoint = GetComponent<SpringJoint>();
        thisAudioSource = GetComponent<AudioSource>();
    }

    // Use this for initialization
    private void Start()
    {
        ptrGUIMgr = FindObjectOfType<GUIManager>();
        ptrBtnCommon = FindObjectOfType<ButtonCommonInfo>();
        ptrGUIMgrMainMenu = FindObjectOfType<GUIMgrMainMenu>();
        ptrBtnParticleMgr = FindObjectOfType<ButtonParticleMgr>();
        bIsSpringActive = true;
    }

    private void onGUIDown(Touch pTouch)
    {
        bIsTouched = true;
        bIsFocused = true;
        ptrBtnCommon.AnyButtonTouched = true;
        thisAudioSource.PlayOneShot(sndTouched);
        ptrBtnParticleMgr.ActivateParticle(thisTransform);
        FindObjectOfType<ButtonTrailMgr>().ActivateTrail(thisTransform);
        SetSpringAsleep();
        // Each new touch restarts the timer, so the body stays asleep until five seconds after the
        // latest touch.
        SetSpringTimerOn();
    }

    private void onGUIUp(Touch pTouch)
    {
        if (!bIsFocused)
            return;
        CancelFocused();
        // Example: a release at 2.0 s arms the window and a release at 2.5 s fires. If the next
        // release comes at 3.0 s instead, Update has already cleared the flag after 2.9 s, so that
        // release only arms the window again.
        if (!bIsDoubleTapped)
        {
            bIsDoubleTapped = true;
            fDoubleTapStart = Time.time;
            return;
        }
        bIsDoubleTapped = false;
        ptrGUIMgrMainMenu.OnButtonMessage(name);
    }

    void OnCollisionEnter(Collision collision)
    {
        thisAudioSource.PlayOneShot(sndCollision);
    }

    public void CancelFocused()
    {
        bIsTouched = false;
        bIsFocused = false;
        // Clears the shared flag that onGUIDown set, so ButtonCommonInfo also sees no button held.
        ptrBtnCommon.AnyButtonTouched = false;
    }

    public void SetSpringAsleep()
    {
        bIsSpringActive = false;
        thisRigidBody.Sleep();
    }
    
    public void SetSpringTimerOn()
    {
        bIsSpringTimerActive = true;
        fSpringSleepStartedAt = Time.time;
    }

    /// <summary>
    /// Reactivates the spring connection - only for large coin
    /// </summary>
    private void SetSpringAwake()
    {
        bIsSpringActive = true;
        bIsSpringTimerActive = false;
        thisRigidBody.WakeUp();
    }
	
    // Update is called once per frame
	void Update ()
	{
        // Uses >= so the body wakes on the first frame at or after five seconds; e.g. touched at
        // 10.0 s, it is woken on the first frame at 15.0 s or later.
        if (bIsSpringTimerActive && Time.time - fSpringSleepStartedAt >= SPRING_SLEEP_TIME)
            SetSpringAwake();
        if (bIsDoubleTapped && Time.time - fDoubleTapStart > DOUBLE_TAP_TIME)
            bIsDoubleTapped = false;
	}

	void FixedUpdate()
    {
        fSpeed = thisRigidBody.velocity.magnitude;
    }
}
