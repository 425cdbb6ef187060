using UnityEngine;

/// <summary>
/// Turns touches into character taps, machine taps and the two-corner double tap used to exit.
/// </summary>
public class PlayerCustard : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private const float					DOUBLE_TAP_TIME = 1.1f;
	/// <summary>
	/// Swipe thresholds in pixels: a swipe must be at least 25 long and stay within 15 on the cross
	/// axis.
	/// </summary>
	private const float					K_MIN_GESTURE_LENGTH = 25.0f;
	private const float					K_MAX_VARIANCE = 15.0f;
	
	// ---------------------------------------------------------
	// Public members
	// ---------------------------------------------------------
	public TeletubbyCustard				laalaa;
	public TeletubbyCustard				po;
	public TeletubbyCustard				dipsy;
	public TeletubbyCustard				tinkywinky;

	// -------------------------------------------------------------------
	// Private members
	// -------------------------------------------------------------------
	// - States
	private StatePlayerCustard			statePreInit;
	private StatePlayerCustard			stateInit;
	private StatePlayerCustard			stateActiveIntro;
	private StatePlayerCustard			stateActive;
	private StatePlayerCustard			statePaused;

	private StatePlayerCustard			currentState;
	private StatePlayerCustard			previousState;
	private StatePlayerCustard			nextState;

	private bool						bEnteringState;
	private bool						bExitingState;
	
	private SceneMgrCustard				ptrSceneMgr;
	private AICustard					ptrAI;
	private InputCommonInfo				ptrInputCommon;
	
	// GUI double tap detection
	private bool						bIsScreenTouched;
	private bool						bIsDoubleTapStarted;
	private float						fDoubleTapStart;
	private bool						bIsTopLeftTapped;
	private bool						bIsTopRightTapped;
	private int							iSwipeDirection;

	// Double tap debug
	private Ray							tubbyRay;
	private Ray							doubletapRay;
	private Ray							machineRay;

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
	}

	public void Initialize()
	{
	}

	public void ActivateIntro()
	{
	}

	public void Activate()
	{
	}

	public void Pause()
	{
	}

	public void Unpause()
	{
	}

	private void ChangeState(StatePlayerCustard newState)
	{
	}

	private void Update()
	{
	}

	private void OnDrawGizmos()
	{
	}

	private void CheckForGUIDoubleTap()
	{
	}

	private void CheckForTouchTubby()
	{
	}

	private void CheckForTouchMachine()
	{
	}

	private void PreInit()
	{
	}

	private void Init()
	{
	}

	private void ActiveIntro()
	{
	}

	private void Active()
	{
	}

	private void Paused()
	{
	}
}
