/*
 * Plays the cleaning robot's animations as a chain of states, each playing one clip and moving on
 * when it ends. OnStartIntro runs Intro alone. OnStartCleaningEvent stores a starting height and
 * runs Enter, Prepare, Clean and Exit; the middle two pick their clips by that height, and Exit
 * ends with a cleaned-up sound. Every chain returns to Init, which does nothing until the next
 * call.
 */
using UnityEngine;

public class Noonoo : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private enum PrepAndCleanFrom
	{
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
		stateInit = Init;
		stateIntro = Intro;
		stateEnter = Enter;
		statePrepare = Prepare;
		stateClean = Clean;
		stateExit = Exit;
		currentState = stateInit;
		thisTransform = transform;
		thisNoonoo = transform;
		thisAudio = GetComponent<AudioSource>();
	}

	public void Start()
	{
	}

	private void ChangeState(StateNoonoo newState)
	{
		nextState = newState;
		bExitingState = true;
	}

	public void OnStartIntro()
	{
		ChangeState(stateIntro);
	}

	public void OnStartCleaningEvent(int startingPoint)
	{
		// CustardMachine passes 0, 1 or 2, matching BOTTOM, MIDDLE and TOP in that order.
		eStartingPoint = (PrepAndCleanFrom)startingPoint;
		ChangeState(stateEnter);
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
	/// Plays the clip on entering the state, and moves on to the next state once it has ended.
	/// </summary>
	private void PlayThen(string clip, StateNoonoo next)
	{
		Animation anim = GetComponent<Animation>();
		// The entry flag is used up here, so the clip starts only once; the next state's first
		// frame plays its own clip because Update sets bEnteringState again on the swap.
		if (bEnteringState)
		{
			bEnteringState = false;
			anim.Play(clip);
		}
		else if (!anim.isPlaying)
			ChangeState(next);
	}

	private void Init()
	{
	}

	private void Intro()
	{
		PlayThen("Intro", stateInit);
	}

	private void Enter()
	{
		PlayThen("Enter", statePrepare);
	}

	private void Prepare()
	{
		// The enum value's name is appended, so a MIDDLE start plays PrepareMIDDLE and then
		// CleanMIDDLE.
		PlayThen("Prepare" + eStartingPoint, stateClean);
	}

	private void Clean()
	{
		PlayThen("Clean" + eStartingPoint, stateExit);
	}

	private void Exit()
	{
		PlayThen("Exit", stateInit);
		// bExitingState is true only on the frame PlayThen saw the Exit clip end, so the sound
		// plays once.
		if (bExitingState)
			thisAudio.PlayOneShot(clipNoonooCleanedUp);
	}
}
