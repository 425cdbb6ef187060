/*
 * Plays the scene by itself when nobody touches the screen. It waits in Idle for a delay set by
 * the current phase, then makes one touch for that phase through SceneMgrCustard. The scene
 * manager picks the phase with OnTableEvent, OnMachineEvent or OnTableDrinkingEvent. PlayerCustard
 * restarts the wait through ScreenTouched and ScreenTouchEnded. State changes work in two steps:
 * ChangeState only records the next state, and Update swaps it in after the current state's body
 * has run, marking the new state as being entered.
 */
using UnityEngine;

public class AICustard : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private float						K_AI_ON_AT_TABLE_DELAY;
	private float						K_AI_ON_AT_MACHINE_DELAY;
	private float						K_AI_ON_AT_DRINKING_DELAY;
	
	// ---------------------------------------------------------
	// Public members
	// ---------------------------------------------------------
	public SceneMgrCustard				ptrSceneMgr;
	public PlayerCustard				ptrPlayer;
	public TeletubbyCustard[]			tubbies;

	// -------------------------------------------------------------------
	// Private members
	// -------------------------------------------------------------------
	// - States
	private StateAICustard				statePreInit;
	private StateAICustard				stateInit;
	private StateAICustard				stateIdle;
	private StateAICustard				stateAtTable;
	private StateAICustard				stateAtMachine;
	private StateAICustard				stateAtTableDrinking;
	private StateAICustard				statePaused;
	
	private StateAICustard				currentState;
	private StateAICustard				previousState;
	private StateAICustard				nextState;
	
	private StateAICustard				postIdleState;

	private bool						bEnteringState;
	private bool						bExitingState;

	private float						fResetStartedAt;

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
		// Seconds without a touch before the AI acts: six at the table and while drinking, half a
		// second at the machine, so each idle cycle there adds another press.
		K_AI_ON_AT_TABLE_DELAY = 6.0f;
		K_AI_ON_AT_MACHINE_DELAY = 0.5f;
		K_AI_ON_AT_DRINKING_DELAY = 6.0f;
		statePreInit = PreInit;
		stateInit = Init;
		stateIdle = Idle;
		stateAtTable = AtTable;
		stateAtMachine = AtMachine;
		stateAtTableDrinking = AtTableDrinking;
		statePaused = Paused;
		currentState = statePreInit;
	}

	public void Initialize()
	{
		ChangeState(stateInit);
	}

	public void Activate()
	{
		ChangeState(stateIdle);
	}

	public void Pause()
	{
		ChangeState(statePaused);
	}

	public void Unpause()
	{
		// previousState is written only in Update's swap, so this returns to the state that Pause
		// replaced once that change has been swapped in.
		ChangeState(previousState);
	}

	private void ChangeState(StateAICustard newState)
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

	public void ScreenTouched()
	{
		// A touch restarts the wait by re-entering Idle, whose entry resets the timer; while
		// paused the touch is ignored so that Unpause still returns to the right state.
		if (currentState != statePaused)
			ChangeState(stateIdle);
	}

	public void ScreenTouchEnded()
	{
		// Also restarts the wait from the moment the finger lifts, so a long hold never counts as
		// idle time.
		fResetStartedAt = Time.time;
	}

	public void OnTableEvent()
	{
		postIdleState = stateAtTable;
	}

	public void OnMachineEvent()
	{
		postIdleState = stateAtMachine;
	}

	public void OnTableDrinkingEvent()
	{
		postIdleState = stateAtTableDrinking;
	}

	private void PreInit()
	{
	}

	private void Init()
	{
	}

	/// <summary>
	/// Waits the phase's delay with no touch, then plays the phase once.
	/// </summary>
	private void Idle()
	{
		if (bEnteringState)
		{
			bEnteringState = false;
			fResetStartedAt = Time.time;
		}
		// With postIdleState set to stateAtMachine the delay is 0.5 s, so a press comes roughly
		// every half second; before any event postIdleState is null and Idle waits without end.
		float fDelay = postIdleState == stateAtMachine ? K_AI_ON_AT_MACHINE_DELAY
			: postIdleState == stateAtTableDrinking ? K_AI_ON_AT_DRINKING_DELAY : K_AI_ON_AT_TABLE_DELAY;
		if (postIdleState != null && Time.time - fResetStartedAt > fDelay)
			ChangeState(postIdleState);
	}

	private void AtTable()
	{
		// Sends only the first tubby, in array order, that still has no custard, then goes back to
		// Idle to wait again.
		foreach (TeletubbyCustard tubby in tubbies)
		{
			if (!tubby.HasCustard)
			{
				ptrSceneMgr.OnTubbyTouched(tubby.name);
				break;
			}
		}
		ChangeState(stateIdle);
	}

	private void AtMachine()
	{
		// Stops pressing once the bowl reads full, so the AI adds nothing past the bowl.
		if (!ptrSceneMgr.custardMachine.IsBowlFull)
			ptrSceneMgr.OnMachineTouched("MachineButton");
		ChangeState(stateIdle);
	}

	private void AtTableDrinking()
	{
		ptrSceneMgr.ScreenTouchedAI();
		ChangeState(stateIdle);
	}

	private void Paused()
	{
	}
}
