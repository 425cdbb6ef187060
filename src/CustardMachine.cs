using UnityEngine;

/// <summary>
/// Dessert dispenser: taps fill the bowl, too many taps spill onto the floor, and spills are
/// cleared gradually.
/// </summary>
public class CustardMachine : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private const int					K_CUSTARD_TAPS_MESS_MAX = 25;
	private const int					K_CUSTARD_TAPS_BOWL_MAX = 10;
	/// <summary>
	/// Seconds between clean-up steps while a spill is being removed.
	/// </summary>
	private const float					K_CUSTARD_CLEAN_DELAY = 0.3f;
	/// <summary>
	/// Dispensing runs in steps K_CUSTARD_DISPENSE_DELAY (0.25 s) apart, at most 3 for a bowl and 4
	/// for a spill, so about 0.75 s and 1 s.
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
	/// <summary>
	/// Counts that are capped by the *_MAX constants above.
	/// </summary>
	private int							iCustardBowlCount;
	private int							iCustardMessCount;
	private float						fCleanMessStart;

	private bool						bIsDispensingCustard;
	private int							iDispensingCount;
	private float						fDispensingStart;

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void ResetCustardMachine()
	{
	}

	private void ChangeState(StateCustardMachine newState)
	{
	}

	/// <summary>
	/// animIndex selects which machine animation plays for this touch.
	/// </summary>
	public void OnTouchedEvent(int animIndex)
	{
	}

	public void OnTubbyTakesBowlEvent()
	{
	}

	public void CleanCustard()
	{
	}

	public void HideCustardBowl()
	{
	}

	private void Update()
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

	private void Custard()
	{
	}
}
