using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the dessert scene: intro, turn-taking between table and machine, cleaning, the "again"
/// prompt, and the return to the menu.
/// </summary>
public class SceneMgrCustard : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private const float					K_INTRO_PREMACHINE_DELAY = 0.75f;
	private const float					K_INTRO_PREEXIT_DELAY = 4.5f;
	private const float					K_EXIT_TABLE_DURATION = 4.0f;
	private const float					K_BOWL_FULL_NOW_LEAVE_DELAY = 4.0f;
	private const float					K_AUTO_CLEAN_DELAY = 5.0f;
	/// <summary>
	/// Seconds with no play before the scene returns to the menu.
	/// </summary>
	private const float					K_RETURN_TO_MENU_DELAY = 12.0f;
	private const float					K_TUBBY_HUNGRY_DELAY = 5.0f;
	/// <summary>
	/// The "again again" replay is triggered by comparing a value against this whole-number
	/// threshold.
	/// </summary>
	private const int					K_AGAINAGAIN_TRIGGER_VALUE = 70;
	private const float					K_AGAINAGAIN_DELAY = 8.0f;
	private const float					K_CAMERA_FADE_TIME = 1.4f;
	/// <summary>
	/// Music volume as a 0–1 fraction.
	/// </summary>
	private const float					K_MUSIC_VOLUME = 0.45f;
	
	// ---------------------------------------------------------
	// Public members
	// ---------------------------------------------------------
	public GameObject					loadingscreenObject;
	public AudioClip					introClipMusic;
	public AudioClip					introClip01;
	public AudioClip					themeClip;
	public AudioClip					clipTubbiesEatCustard;
	public AudioClip					clipTubbiesLove;
	public CS_TubbyWaypointActivity		dipsyIntro;
	public CS_TubbyWaypointActivity		laalaaIntro;
	public CS_TubbyWaypointActivity		poIntro;
	public CS_TubbyWaypointActivity		tinkywinkyIntro;
	public TeletubbyCustard				dipsy;
	public TeletubbyCustard				laalaa;
	public TeletubbyCustard				po;
	public TeletubbyCustard				tinkywinky;
	public Transform					custardBowlTablePositions;
	public CustardMachine				custardMachine;
	public CustardMachineLights			custardMachineLights;
	public Noonoo						noonoo;
	public Noonoo						noonooIntro;

	// -------------------------------------------------------------------
	// Private members
	// -------------------------------------------------------------------
	// - State
	private StateSceneMgrCustard		statePreInit;
	private StateSceneMgrCustard		stateInit;
	private StateSceneMgrCustard		stateIntroEnter;
	private StateSceneMgrCustard		stateIntroMachine;
	private StateSceneMgrCustard		stateIntroExit;
	private StateSceneMgrCustard		stateIntroCustard;
	private StateSceneMgrCustard		stateAtTable;
	private StateSceneMgrCustard		stateAtMachine;
	private StateSceneMgrCustard		stateAtTableDrinking;
	private StateSceneMgrCustard		stateAgainAgain;
	private StateSceneMgrCustard		statePaused;
	private StateSceneMgrCustard		stateLoadNextGame;

	private StateSceneMgrCustard		currentState;
	private StateSceneMgrCustard		previousState;
	private StateSceneMgrCustard		nextState;

	private bool						bEnteringState;
	private bool						bExitingState;

	private bool						bIsInitialized;
	private GUIManager					ptrGUIManager;
	private ButtonTrailMgr				ptrGUITrailMgr;
	private Transform					dummyTransform;
	private GUIQuadObj					ptrGUIGuideTopLeft;
	private GUIQuadObj					ptrGUIGuideTopRight;

	private CameraMgrCustard			ptrCameraMgr;
	private AudioSource					ptrCameraAudioSource;
	private PlayerCustard				ptrPlayer;
	private AICustard					ptrAI;
	private bool						bIsCameraFading;

	/// <summary>
	/// Sources collected so that they can be paused and resumed together with the scene.
	/// </summary>
	private ArrayList					audioSources;
	private float						fIntroLength;
	private float						fIntroStartedAt;

	private bool						bIsScreenJustTouched;
	private bool						bIsScreenStillTouched;
	private float						fTouchStartedAt;
	private int							iTouchCount;

	/// <summary>
	/// The character currently fetching dessert, and a separate one that is shown as hungry to
	/// prompt the player.
	/// </summary>
	private TeletubbyCustard			currentTeletubby;
	private TeletubbyCustard			hungryTeletubby;

	private bool						bIsTubbyLeavingTable;
	private bool						bIsTubbyLeavingMachine;
	private bool						bIsCustardBowlFull;
	private float						fBowlFullStartedAt;
	private bool						bIsTubbiesDrinking;
	private float						fTableExitStartedAt;
	private float						fDrinkingAtTableStartedAt;
	
	private bool						bIsTubbyHungryActive;
	private float						fAgainAgainStartedAt;
	private bool						bIsAgainAgainActive;
	
	/// <summary>
	/// Auto-clean lets the robot clear spills after K_AUTO_CLEAN_DELAY when the player does
	/// nothing.
	/// </summary>
	private bool						bIsAutoCleanAvailable;
	private bool						bIsAutoCleanActive;
	private bool						bIsCleaningCustard;
	
	private float						fIntroDelayStartedAt;
	private bool						bIsDelayActive;
	private float						fCamDelayStartedAt;
	private bool						bIsCamDelayActive;
	
	private int							iCamShotCount;
	
	/// <summary>
	/// Number of replays so far in this session.
	/// </summary>
	private bool						bRestartingGame;
	private int							iGameRepeatCount;
	private float						fTimerStartedAt;
	private bool						bIsTimerOn;

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	public bool IsScreenStillTouched
	{
		// The setter discards its value and there is no getter.
		set { }
	}

	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void Pause()
	{
	}

	public void Unpause()
	{
	}

	/// <summary>
	/// Called when both top-corner guides are double-tapped, which leaves the scene.
	/// </summary>
	public void ExitSceneAfterDoubleTap()
	{
	}

	private void ChangeState(StateSceneMgrCustard newState)
	{
	}

	private void CheckOrientation()
	{
	}

	private void Update()
	{
	}

	public void AnimateGUIExitGuide(bool bAnimateTopLeft)
	{
	}

	public void UpdateParticleTrailPosition(Vector2 position)
	{
	}

	public void ScreenTouched(Vector2 position)
	{
	}

	public void ScreenTouchedAI()
	{
	}

	private void TubbyTouchedAtTable(string strTubbyName)
	{
	}

	private void TubbyTouchedAtMachine()
	{
	}

	/// <summary>
	/// Touch events arrive as collider or character names, so the strings must match the scene
	/// object names.
	/// </summary>
	public void OnTubbyTouched(string strTubbyName)
	{
	}

	public void OnMachineTouched(string strCollider)
	{
	}

	private void PreInit()
	{
	}

	private void Init()
	{
	}

	private void IntroEnter()
	{
	}

	private void IntroMachine()
	{
	}

	private void IntroExit()
	{
	}

	private void IntroCustard()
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

	private void AgainAgain()
	{
	}

	private void Paused()
	{
	}

	private void LoadNextGame()
	{
	}
}
