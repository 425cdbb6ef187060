/*
 * Runs the custard machine for one visit. ResetCustardMachine shows an empty bowl and plays the
 * start animations. Each OnTouchedEvent counts a press into the bowl until it holds ten, then into
 * a spill of up to twenty-five. Custard shows the new amount only after a short run of dispensing
 * steps. CleanCustard hands the spill to Noonoo, and Update then clears it one visual stage at a
 * time. OnTubbyTakesBowlEvent hides the bowl and refuses presses until the next reset. Init hides
 * bowl and spill once at start.
 */
using UnityEngine;

public class CustardMachine : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private const int					K_CUSTARD_TAPS_MESS_MAX = 25;
	/// <summary>
	/// Presses that fill the bowl; presses after it is full go to the spill.
	/// </summary>
	private const int					K_CUSTARD_TAPS_BOWL_MAX = 10;
	private const float					K_CUSTARD_CLEAN_DELAY = 0.3f;
	/// <summary>
	/// Dispensing steps per press, each K_CUSTARD_DISPENSE_DELAY long: three for the bowl, four
	/// when spilling.
	/// </summary>
	private const int					K_CUSTARD_DISPENSE_BOWL_MAX = 3;
	private const int					K_CUSTARD_DISPENSE_MESS_MAX = 4;
	private const float					K_CUSTARD_DISPENSE_DELAY = 0.25f;

	// ---------------------------------------------------------
	// Public members
	// ---------------------------------------------------------
	public Transform[]					thisBowlCustard;
	public Transform[]					thisMachineCustard;
	public Noonoo						noonoo;
	public CustardMachineLights			ptrLights;
	public CameraMgrCustard				ptrCamerMgr;
	
	// -------------------------------------------------------------------
	// Private members
	// -------------------------------------------------------------------
	// - States
	private StateCustardMachine			statePreInit;
	private StateCustardMachine			stateInit;
	private StateCustardMachine			stateIdle;
	private StateCustardMachine			stateCustard;
	
	private StateCustardMachine			currentState;
	private StateCustardMachine			previousState;
	private StateCustardMachine			nextState;

	private bool						bEnteringState;
	private bool						bExitingState;

	// - Custard states
	private Transform					thisTransform;
	private Transform					thisMachine;
	private Transform					thisShuttle;
	private Transform					thisBowl;
	private MeshRenderer				thisBowlMesh;
	private MeshRenderer				thisBowlCustardMesh;
	private int							iAnimIndex;
	
	private bool						bIsTouched;
	private bool						bIsCustardAvailable;
	private bool						bIsBowlFull;
	private bool						bIsBowlOverflowing;
	
	private bool						bIsRemovingCustardMess;
	private int							iCustardBowlCount;
	private int							iCustardMessCount;
	private float						fCleanMessStart;

	private bool						bIsDispensingCustard;
	private int							iDispensingCount;
	private float						fDispensingStart;
	private Animation					thisAnimation;
	/// <summary>
	/// Press animation by index; SceneMgrCustard passes its touch count modulo 2, so player presses
	/// alternate between the two.
	/// </summary>
	private static readonly string[]	K_PRESS_ANIMS = { "DropArm", "GetCustard" };

	public bool IsBowlFull { get { return bIsBowlFull; } }
	public bool IsMessy { get { return iCustardMessCount > 0; } }

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
		statePreInit = PreInit;
		stateInit = Init;
		stateIdle = Idle;
		stateCustard = Custard;
		currentState = statePreInit;
		thisTransform = transform;
		thisBowl = thisTransform.Find("Bowl");
		thisBowlMesh = thisBowl.GetComponent<MeshRenderer>();
		thisAnimation = GetComponent<Animation>();
	}

	private void Start()
	{
		ChangeState(stateInit);
	}

	public void ResetCustardMachine()
	{
		iCustardBowlCount = 0;
		bIsBowlFull = false;
		bIsBowlOverflowing = false;
		bIsDispensingCustard = false;
		ShowStages(thisBowlCustard, 0, K_CUSTARD_TAPS_BOWL_MAX);
		thisBowl.gameObject.SetActive(true);
		// Start plays at once and GetBowl is queued to follow it.
		thisAnimation.Play("Start");
		thisAnimation.PlayQueued("GetBowl");
		bIsCustardAvailable = true;
		ChangeState(stateCustard);
	}

	private void ChangeState(StateCustardMachine newState)
	{
		nextState = newState;
		bExitingState = true;
	}

	public void OnTouchedEvent(int animIndex)
	{
		// No press counts before ResetCustardMachine or after the bowl has been taken.
		if (!bIsCustardAvailable)
			return;
		iAnimIndex = animIndex;
		thisAnimation.Play(K_PRESS_ANIMS[animIndex]);
		bIsTouched = true;
		// Once the bowl holds ten, presses add to the spill until it reaches 25; later presses
		// play the animation but change no count.
		if (iCustardBowlCount < K_CUSTARD_TAPS_BOWL_MAX)
			iCustardBowlCount++;
		else if (iCustardMessCount < K_CUSTARD_TAPS_MESS_MAX)
		{
			iCustardMessCount++;
			bIsBowlOverflowing = true;
		}
		bIsBowlFull = iCustardBowlCount >= K_CUSTARD_TAPS_BOWL_MAX;
		bIsDispensingCustard = true;
		// Each press restarts the dispensing steps, so quick presses hold back the reveal until
		// the last one has finished.
		iDispensingCount = 0;
		fDispensingStart = Time.time;
	}

	public void OnTubbyTakesBowlEvent()
	{
		HideCustardBowl();
		bIsCustardAvailable = false;
		ChangeState(stateIdle);
	}

	public void CleanCustard()
	{
		// Ignored when there is no spill or a clean is already running.
		if (!IsMessy || bIsRemovingCustardMess)
			return;
		// Picks Noonoo's starting point from the spill size in integer maths: 3 * (count - 1) / 25
		// is 0 for 1 to 9, 1 for 10 to 17 and 2 for 18 to 25.
		noonoo.OnStartCleaningEvent(Mathf.Min(2, 3 * (iCustardMessCount - 1) / K_CUSTARD_TAPS_MESS_MAX));
		bIsRemovingCustardMess = true;
		fCleanMessStart = Time.time;
	}

	public void HideCustardBowl()
	{
		thisBowl.gameObject.SetActive(false);
		ShowStages(thisBowlCustard, 0, K_CUSTARD_TAPS_BOWL_MAX);
	}

	/// <summary>
	/// Shows as many of the stages as the count fills, out of max.
	/// </summary>
	private int ShowStages(Transform[] stages, int count, int max)
	{
		// Rounds up, so any nonzero count shows at least one stage: with 5 stages, 3 of 10 taps
		// gives ceil(1.5) = 2 stages.
		int shown = Mathf.CeilToInt(count * stages.Length / (float)max);
		for (int i = 0; i < stages.Length; i++)
			stages[i].gameObject.SetActive(i < shown);
		return shown;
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
		// The spill goes a stage at a time.
		if (bIsRemovingCustardMess && Time.time - fCleanMessStart > K_CUSTARD_CLEAN_DELAY)
		{
			fCleanMessStart = Time.time;
			// Takes one visible stage away and sets the count to the most that fills exactly that
			// many: with 5 stages and a count of 12, ceil(2.4) = 3 stages, 2 remain, and the count
			// becomes floor(2 * 25 / 5) = 10.
			int stages = ShowStages(thisMachineCustard, iCustardMessCount, K_CUSTARD_TAPS_MESS_MAX) - 1;
			iCustardMessCount = Mathf.FloorToInt(stages * K_CUSTARD_TAPS_MESS_MAX / (float)thisMachineCustard.Length);
			ShowStages(thisMachineCustard, iCustardMessCount, K_CUSTARD_TAPS_MESS_MAX);
			// Stops once the count reaches zero, so the spill clears one stage per 0.3 s.
			bIsRemovingCustardMess = IsMessy;
		}
	}

	private void PreInit()
	{
	}

	private void Init()
	{
		// Starts with neither bowl nor spill showing, before any visit.
		HideCustardBowl();
		ShowStages(thisMachineCustard, 0, K_CUSTARD_TAPS_MESS_MAX);
		ChangeState(stateIdle);
	}

	private void Idle()
	{
	}

	/// <summary>
	/// Each tap dispenses in steps; the bowl or the spill shows what came out once it is done.
	/// </summary>
	private void Custard()
	{
		// Step n completes n delays after the press, so the bowl's three steps finish 0.75 s after
		// it and the spill's four after 1 s.
		if (!bIsDispensingCustard || Time.time - fDispensingStart < K_CUSTARD_DISPENSE_DELAY * (iDispensingCount + 1))
			return;
		iDispensingCount++;
		if (iDispensingCount < (bIsBowlOverflowing ? K_CUSTARD_DISPENSE_MESS_MAX : K_CUSTARD_DISPENSE_BOWL_MAX))
			return;
		bIsDispensingCustard = false;
		bIsTouched = false;
		ShowStages(thisBowlCustard, iCustardBowlCount, K_CUSTARD_TAPS_BOWL_MAX);
		ShowStages(thisMachineCustard, iCustardMessCount, K_CUSTARD_TAPS_MESS_MAX);
	}
}
