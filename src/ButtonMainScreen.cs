using UnityEngine;


/// <summary>
/// Unity adds an AudioSource and a GUIQuadObj along with this component, and blocks removing them
/// while it stays.
/// </summary>
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(GUIQuadObj))]
public class ButtonMainScreen : MonoBehaviour
{
    // How long should coin rest before making itself interactable
    private const float SPRING_SLEEP_TIME = 5.0f;
    /// <summary>
    /// Same value as Button.DOUBLE_TAP_TIME; change both to keep tap timing consistent.
    /// </summary>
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

    /// <summary>
    /// Unity calls this only when this collider touches another and at least one of them has a
    /// non-kinematic Rigidbody.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
    }

    public void CancelFocused()
    {
    }

    public void SetSpringAsleep()
    {
    }
    
    public void SetSpringTimerOn()
    {
    }

    /// <summary>
    /// Reactivates the spring connection - only for large coin
    /// </summary>
    private void SetSpringAwake()
    {
    }
	
    // Update is called once per frame
	void Update ()
	{
	}

	void FixedUpdate()
    {
    }
}
