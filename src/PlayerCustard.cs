/*
 * Turns touches into game actions in the custard scene. It reads the shared InputCommonInfo each
 * frame. In the intro state only touches on characters count. In the active state a new touch goes
 * to SceneMgrCustard and AICustard and is raycast for the exit corners, characters and machine
 * parts, and touches move the trail. Initialize must run first, because Init finds the scene
 * manager, AI and input objects both active states use. Unpause returns to whichever state Pause
 * replaced.
 */
using UnityEngine;

public class PlayerCustard : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private const float					DOUBLE_TAP_TIME = 1.1f;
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
		statePreInit = PreInit;
		stateInit = Init;
		stateActiveIntro = ActiveIntro;
		stateActive = Active;
		statePaused = Paused;
		currentState = statePreInit;
	}

	public void Initialize()
	{
		ChangeState(stateInit);
	}

	public void ActivateIntro()
	{
		ChangeState(stateActiveIntro);
	}

	public void Activate()
	{
		ChangeState(stateActive);
	}

	public void Pause()
	{
		ChangeState(statePaused);
	}

	public void Unpause()
	{
		ChangeState(previousState);
	}

	private void ChangeState(StatePlayerCustard newState)
	{
		nextState = newState;
		bExitingState = true;
	}

	private void Update()
	{
		currentState();
		if (bExitingState)
		{
			previousState = currentState;
			currentState = nextState;
			bEnteringState = true;
			bExitingState = false;
		}
	}

	/// <summary>
	/// The collider under touch 0, seen from the camera in use.
	/// </summary>
	private Collider TouchedCollider(out Ray ray)
	{
		RaycastHit hit;
		// Position is in screen pixels from InputCommonInfo; a ray that hits nothing gives null.
		ray = Camera.main.ScreenPointToRay(ptrInputCommon.Position);
		return Physics.Raycast(ray, out hit) ? hit.collider : null;
	}

	private void OnDrawGizmos()
	{
	}

	private void CheckForGUIDoubleTap()
	{
		Collider hit = TouchedCollider(out doubletapRay);
		if (hit == null || (hit.name != "DoubleTapTopLeft" && hit.name != "DoubleTapTopRight"))
			return;
		bool bLeft = hit.name == "DoubleTapTopLeft";
		// Only the opposite corner within 1.1 s counts, left then right or right then left;
		// tapping the same corner again just restarts the timer.
		if ((bLeft ? bIsTopRightTapped : bIsTopLeftTapped) && Time.time - fDoubleTapStart < DOUBLE_TAP_TIME)
		{
			ptrSceneMgr.ExitSceneAfterDoubleTap();
			return;
		}
		bIsTopLeftTapped = bLeft;
		bIsTopRightTapped = !bLeft;
		fDoubleTapStart = Time.time;
		// Passes true only after a top-right tap, so SceneMgrCustard calls Hide(false) on one
		// corner's guide and Hide(true) on the other's.
		ptrSceneMgr.AnimateGUIExitGuide(!bLeft);
	}

	private void CheckForTouchTubby()
	{
		Collider hit = TouchedCollider(out tubbyRay);
		// Either kind of character counts; the collider's object name is passed on, and
		// SceneMgrCustard looks the object up by that name.
		if (hit != null && (hit.GetComponent<TeletubbyCustard>() != null || hit.GetComponent<CS_TubbyWaypointActivity>() != null))
			ptrSceneMgr.OnTubbyTouched(hit.name);
	}

	private void CheckForTouchMachine()
	{
		Collider hit = TouchedCollider(out machineRay);
		// Machine parts are child colliders of the CustardMachine object, and their names decide
		// the action in SceneMgrCustard.
		if (hit != null && hit.transform.parent != null && hit.transform.parent.GetComponent<CustardMachine>() != null)
			ptrSceneMgr.OnMachineTouched(hit.name);
	}

	private void PreInit()
	{
	}

	private void Init()
	{
		// Looked up once here, so these objects must exist before Initialize's state runs.
		ptrSceneMgr = FindObjectOfType<SceneMgrCustard>();
		ptrAI = FindObjectOfType<AICustard>();
		ptrInputCommon = FindObjectOfType<InputCommonInfo>();
	}

	private void ActiveIntro()
	{
		if (ptrInputCommon.TouchBegan)
			CheckForTouchTubby();
	}

	private void Active()
	{
		if (ptrInputCommon.TouchBegan)
		{
			// The scene manager and AI hear of the touch first, which restarts their timers,
			// before the raycasts act on it.
			ptrSceneMgr.ScreenTouched(ptrInputCommon.Position);
			ptrAI.ScreenTouched();
			CheckForGUIDoubleTap();
			CheckForTouchTubby();
			CheckForTouchMachine();
		}
		// The trail follows a new touch and any drag that moved since the last frame.
		if (ptrInputCommon.TouchBegan || (ptrInputCommon.IsTouched && ptrInputCommon.DeltaPosition.magnitude > 0))
			ptrSceneMgr.UpdateParticleTrailPosition(ptrInputCommon.Position);
		if (ptrInputCommon.TouchEnded)
			ptrAI.ScreenTouchEnded();
	}

	private void Paused()
	{
	}
}
