using UnityEngine;

/// <summary>
/// Cleaning robot that enters, prepares and wipes up spills, then leaves.
/// </summary>
public class Noonoo : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private enum PrepAndCleanFrom
	{
		/// <summary>
		/// Height the cleaning starts from; it is set from the int passed to OnStartCleaningEvent,
		/// where 0, 1 and 2 map to BOTTOM, MIDDLE and TOP.
		/// </summary>
		BOTTOM,
		MIDDLE,
		TOP
	}
	
	// ---------------------------------------------------------
	// Public members
	// ---------------------------------------------------------
	public AudioClip					clipNoonooCleanedUp;

	// -------------------------------------------------------------------
	// Private members
	// -------------------------------------------------------------------
	// - State
	private StateNoonoo					stateInit;
	private StateNoonoo					stateIntro;
	private StateNoonoo					stateEnter;
	private StateNoonoo					statePrepare;
	private StateNoonoo					stateClean;
	private StateNoonoo					stateExit;

	private StateNoonoo					currentState;
	private StateNoonoo					previousState;
	private StateNoonoo					nextState;

	private bool						bEnteringState;
	private bool						bExitingState;

	private Transform					thisTransform;
	private Transform					thisNoonoo;
	private AudioSource					thisAudio;
	
	private PrepAndCleanFrom			eStartingPoint;
	
	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
	}

	public void Start()
	{
	}

	private void ChangeState(StateNoonoo newState)
	{
	}

	/// <summary>
	/// Starts the robot's separate intro run, which is independent of cleaning.
	/// </summary>
	public void OnStartIntro()
	{
	}

	public void OnStartCleaningEvent(int startingPoint)
	{
	}

	private void Update()
	{
	}

	private void Init()
	{
	}

	private void Intro()
	{
	}

	private void Enter()
	{
	}

	private void Prepare()
	{
	}

	private void Clean()
	{
	}

	private void Exit()
	{
	}
}
