using UnityEngine;

/// <summary>
/// Computer-controlled play for the dessert game, stepping the characters through table, machine
/// and eating phases when no one is tapping.
/// </summary>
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
	
	/// <summary>
	/// State to go to once the idle period ends.
	/// </summary>
	private StateAICustard				postIdleState;

	private bool						bEnteringState;
	private bool						bExitingState;

	/// <summary>
	/// Time the current idle or reset wait began; it is compared against the K_ delays.
	/// </summary>
	private float						fResetStartedAt;

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
	}

	public void Initialize()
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

	private void ChangeState(StateAICustard newState)
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Touch input is forwarded here so that automatic play can give way to the player.
	/// </summary>
	public void ScreenTouched()
	{
	}

	public void ScreenTouchEnded()
	{
	}

	/// <summary>
	/// The three On...Event methods are callbacks that move the AI into the matching phase.
	/// </summary>
	public void OnTableEvent()
	{
	}

	public void OnMachineEvent()
	{
	}

	public void OnTableDrinkingEvent()
	{
	}

	private void PreInit()
	{
	}

	private void Init()
	{
	}

	private void Idle()
	{
	}

	private void AtTable()
	{
	}

	private void AtMachine()
	{
	}

	private void AtTableDrinking()
	{
	}

	private void Paused()
	{
	}
}
