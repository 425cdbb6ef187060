/*
 * Directs the custard scene from start to end, and the other scripts report to it. Init finds and
 * initialises the camera, player, AI and GUI managers, applies saved mute settings and hides the
 * table characters. The intro states play the walking intro and music, then fade to the table.
 * Play loops between AtTable, where a touched character walks off, and AtMachine, where presses
 * fill the bowl and spills are auto-cleaned, until all four have custard. Drinking and again-again
 * follow, then a return to the menu, also reached by timer or double-tap exit.
 */
using UnityEngine;
using System.Collections;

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
	/// Seconds AgainAgain waits for a touch before leaving for the menu.
	/// </summary>
	private const float					K_RETURN_TO_MENU_DELAY = 12.0f;
	private const float					K_TUBBY_HUNGRY_DELAY = 5.0f;
	/// <summary>
	/// Percent chance, out of 100, that the again-again animation plays.
	/// </summary>
	private const int					K_AGAINAGAIN_TRIGGER_VALUE = 70;
	private const float					K_AGAINAGAIN_DELAY = 8.0f;
	private const float					K_CAMERA_FADE_TIME = 1.4f;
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

	private ArrayList					audioSources;
	private float						fIntroLength;
	private float						fIntroStartedAt;

	private bool						bIsScreenJustTouched;
	private bool						bIsScreenStillTouched;
	private float						fTouchStartedAt;
	private int							iTouchCount;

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
	
	private bool						bIsAutoCleanAvailable;
	private bool						bIsAutoCleanActive;
	private bool						bIsCleaningCustard;
	
	private float						fIntroDelayStartedAt;
	private bool						bIsDelayActive;
	private float						fCamDelayStartedAt;
	private bool						bIsCamDelayActive;
	
	private int							iCamShotCount;
	
	private bool						bRestartingGame;
	private int							iGameRepeatCount;
	private float						fTimerStartedAt;
	private bool						bIsTimerOn;
	private GUIMgrCustard				ptrGUIMgrCustard;

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	public bool IsScreenStillTouched
	{
		set { }
	}

	private TeletubbyCustard[] Tubbies
	{
		// Builds a new array on each read, always in the order dipsy, laalaa, po, tinkywinky.
		get { return new TeletubbyCustard[] { dipsy, laalaa, po, tinkywinky }; }
	}

	private void Awake()
	{
		statePreInit = PreInit;
		stateInit = Init;
		stateIntroEnter = IntroEnter;
		stateIntroMachine = IntroMachine;
		stateIntroExit = IntroExit;
		stateIntroCustard = IntroCustard;
		stateAtTable = AtTable;
		stateAtMachine = AtMachine;
		stateAtTableDrinking = AtTableDrinking;
		stateAgainAgain = AgainAgain;
		statePaused = Paused;
		stateLoadNextGame = LoadNextGame;
		currentState = statePreInit;
	}

	private void Start()
	{
		ChangeState(stateInit);
	}

	private void OnApplicationPause(bool bPause)
	{
		// Unity calls this when the app goes to the background and when it comes back.
		if (bPause)
			Pause();
		else
			Unpause();
	}

	public void Pause()
	{
		// Walks the AudioSource list gathered in Init.
		foreach (AudioSource source in audioSources)
			source.Pause();
		ptrPlayer.Pause();
		ptrAI.Pause();
		ptrGUIMgrCustard.Pause();
		ChangeState(statePaused);
	}

	public void Unpause()
	{
		foreach (AudioSource source in audioSources)
			source.UnPause();
		ptrPlayer.Unpause();
		ptrAI.Unpause();
		ptrGUIMgrCustard.Unpause();
		// Returns to the state that Pause replaced, as long as no other change was swapped in
		// between.
		ChangeState(previousState);
	}

	public void ExitSceneAfterDoubleTap()
	{
		ChangeState(stateLoadNextGame);
	}

	private void ChangeState(StateSceneMgrCustard newState)
	{
		nextState = newState;
		bExitingState = true;
	}

	private void CheckOrientation()
	{
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
			Screen.orientation = ScreenOrientation.LandscapeRight;
	}

	private void Update()
	{
		CheckOrientation();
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
	/// True once, on the first pass through a state.
	/// </summary>
	private bool Entering()
	{
		// Reads and clears the flag, so a second call in the same pass returns false.
		bool bEntering = bEnteringState;
		bEnteringState = false;
		return bEntering;
	}

	public void AnimateGUIExitGuide(bool bAnimateTopLeft)
	{
		ptrGUIGuideTopLeft.Hide(!bAnimateTopLeft);
		ptrGUIGuideTopRight.Hide(bAnimateTopLeft);
	}

	public void UpdateParticleTrailPosition(Vector2 position)
	{
		// Converts the touch from screen pixels to a point 10 units in front of the GUI camera and
		// moves the trail there.
		dummyTransform.position = ptrGUIManager.GUICamera.ScreenToWorldPoint(new Vector3(position.x, position.y, 10));
		ptrGUITrailMgr.UpdateTrail(dummyTransform);
	}

	public void ScreenTouched(Vector2 position)
	{
		// Every new player touch is counted; its parity picks the press animation at the machine.
		iTouchCount++;
		fTouchStartedAt = Time.time;
		// Clears the hungry reminder and its timer, so AtTable can play it again after five idle
		// seconds.
		bIsTubbyHungryActive = false;
		ptrGUIGuideTopLeft.Hide(true);
		ptrGUIGuideTopRight.Hide(true);
		ScreenTouchedAI();
	}

	public void ScreenTouchedAI()
	{
		// In AgainAgain any touch, from the player or the AI, starts a new round, and AtTable
		// clears every HasCustard on entry.
		if (currentState == stateAgainAgain)
		{
			bRestartingGame = true;
			ChangeState(stateAtTable);
		}
	}

	private void TubbyTouchedAtTable(string strTubbyName)
	{
		// Looks the character up by object name, so names must be unique in the scene.
		TeletubbyCustard tubby = GameObject.Find(strTubbyName).GetComponent<TeletubbyCustard>();
		// Ignored while another character is already walking off, or if this one has custard.
		if (bIsTubbyLeavingTable || tubby.HasCustard)
			return;
		currentTeletubby = tubby;
		bIsTubbyLeavingTable = true;
		fTableExitStartedAt = Time.time;
		ptrCameraMgr.TableLeavePullBack();
		tubby.PlayAnim("Walk");
	}

	private void TubbyTouchedAtMachine()
	{
		currentTeletubby.PlayAnim("Hungry");
	}

	public void OnTubbyTouched(string strTubbyName)
	{
		// Routing depends on the state: at the table the named character is sent off, at the
		// machine the current character plays Hungry, and before play starts the intro walker by
		// that name speaks.
		if (currentState == stateAtTable)
			TubbyTouchedAtTable(strTubbyName);
		else if (currentState == stateAtMachine)
			TubbyTouchedAtMachine();
		else if (!bIsInitialized)
			GameObject.Find(strTubbyName).GetComponent<CS_TubbyWaypointActivity>().PlayTubbyCustardClip();
	}

	public void OnMachineTouched(string strCollider)
	{
		if (currentState != stateAtMachine)
			return;
		// Button presses stop once the character is leaving with the bowl; the lamps respond
		// throughout the machine visit.
		if (strCollider == "MachineButton" && !bIsTubbyLeavingMachine)
			custardMachine.OnTouchedEvent(iTouchCount % 2);
		else if (strCollider == "BaseLight")
			custardMachineLights.OnTouchBase();
		else if (strCollider == "TowerLeftLight")
			custardMachineLights.OnTouchTowerLeft();
		else if (strCollider == "TowerRightLight")
			custardMachineLights.OnTouchTowerRight();
	}

	private void PreInit()
	{
	}

	private void Init()
	{
		ptrGUIManager = FindObjectOfType<GUIManager>();
		ptrGUIMgrCustard = ptrGUIManager.GetComponent<GUIMgrCustard>();
		ptrGUITrailMgr = ptrGUIManager.GetComponent<ButtonTrailMgr>();
		ptrGUIGuideTopLeft = GameObject.Find("GUIGuideTopLeft").GetComponent<GUIQuadObj>();
		ptrGUIGuideTopRight = GameObject.Find("GUIGuideTopRight").GetComponent<GUIQuadObj>();
		// A new empty object serves as the point the touch trail follows.
		dummyTransform = new GameObject("TouchTrail").transform;
		ptrCameraMgr = FindObjectOfType<CameraMgrCustard>();
		ptrCameraAudioSource = ptrCameraMgr.GetComponent<AudioSource>();
		ptrPlayer = FindObjectOfType<PlayerCustard>();
		ptrAI = FindObjectOfType<AICustard>();
		// Collects every AudioSource present at Init and mutes them by the saved sound setting;
		// the camera's source is then set by the music setting instead.
		audioSources = new ArrayList(FindObjectsOfType<AudioSource>());
		foreach (AudioSource source in audioSources)
			source.mute = PlayerPrefs.GetInt("SoundOn", 1) == 0;
		ptrCameraAudioSource.mute = PlayerPrefs.GetInt("MusicOn", 1) == 0;
		// Each manager's Initialize only queues its Init state, which runs on that manager's next
		// Update.
		ptrCameraMgr.Initialize();
		ptrPlayer.Initialize();
		ptrAI.Initialize();
		ptrGUIMgrCustard.Initialize();
		foreach (TeletubbyCustard tubby in Tubbies)
			tubby.gameObject.SetActive(false);
		ChangeState(stateIntroEnter);
	}

	private void IntroEnter()
	{
		if (Entering())
		{
			ptrCameraMgr.TableDefaultView();
			ptrCameraAudioSource.clip = introClipMusic;
			ptrCameraAudioSource.Play();
			// dipsyIntro and tinkywinkyIntro both start on WP1, at the same first point.
			dipsyIntro.SetStartingWP(CS_TubbyWaypointActivity.WayPointSet.WP1);
			laalaaIntro.SetStartingWP(CS_TubbyWaypointActivity.WayPointSet.WP2);
			poIntro.SetStartingWP(CS_TubbyWaypointActivity.WayPointSet.WP3);
			tinkywinkyIntro.SetStartingWP(CS_TubbyWaypointActivity.WayPointSet.WP1);
			noonooIntro.OnStartIntro();
			ptrPlayer.ActivateIntro();
			fIntroStartedAt = Time.time;
			// The wait uses introClip01's length, though introClipMusic is what starts here: with
			// a 10 s clip the machine shot begins after 10.75 s.
			fIntroLength = introClip01.length;
		}
		else if (Time.time - fIntroStartedAt > fIntroLength + K_INTRO_PREMACHINE_DELAY)
			ChangeState(stateIntroMachine);
	}

	private void IntroMachine()
	{
		if (Entering())
		{
			// iCamShotCount counts each visit to this shot and is passed to IntroMachineView.
			ptrCameraMgr.IntroMachineView(iCamShotCount++);
			ptrCameraAudioSource.PlayOneShot(introClip01);
			fIntroDelayStartedAt = Time.time;
		}
		else if (Time.time - fIntroDelayStartedAt > K_INTRO_PREEXIT_DELAY)
			ChangeState(stateIntroExit);
	}

	private void IntroExit()
	{
		if (Entering())
		{
			ptrCameraMgr.IntroExitView();
			// The state waits the same 1.4 s passed to FadeOut before swapping the characters.
			ptrCameraMgr.FadeOut(K_CAMERA_FADE_TIME);
			fIntroDelayStartedAt = Time.time;
		}
		else if (Time.time - fIntroDelayStartedAt > K_CAMERA_FADE_TIME)
			ChangeState(stateIntroCustard);
	}

	private void IntroCustard()
	{
		// Runs in a single pass with no Entering check: it swaps the intro walkers for the table
		// characters, starts the looping theme, activates player, AI and GUI, starts the game
		// timer and goes to AtTable.
		foreach (CS_TubbyWaypointActivity tubby in new CS_TubbyWaypointActivity[] { dipsyIntro, laalaaIntro, poIntro, tinkywinkyIntro })
			tubby.SetActive(false);
		foreach (TeletubbyCustard tubby in Tubbies)
			tubby.gameObject.SetActive(true);
		ptrCameraMgr.FadeIn(K_CAMERA_FADE_TIME);
		ptrCameraAudioSource.clip = themeClip;
		ptrCameraAudioSource.volume = K_MUSIC_VOLUME;
		ptrCameraAudioSource.loop = true;
		ptrCameraAudioSource.Play();
		ptrPlayer.Activate();
		ptrAI.Activate();
		ptrGUIMgrCustard.ShowGUI();
		// From here on, OnTubbyTouched no longer reaches the intro walkers.
		bIsInitialized = true;
		fTimerStartedAt = Time.time;
		bIsTimerOn = true;
		ChangeState(stateAtTable);
	}

	private void AtTable()
	{
		if (Entering())
		{
			// Set by a touch in AgainAgain; a new round clears every character's custard.
			if (bRestartingGame)
			{
				bRestartingGame = false;
				iGameRepeatCount++;
				foreach (TeletubbyCustard tubby in Tubbies)
					tubby.HasCustard = false;
			}
			if (currentTeletubby != null)
				currentTeletubby.transform.position = currentTeletubby.SeatPosition;
			ptrCameraMgr.TableDefaultView();
			ptrAI.OnTableEvent();
			fTouchStartedAt = Time.time;
			bIsTubbyLeavingTable = false;
			bIsTubbyHungryActive = false;
			// Checked only on entry, right after a character returns with a bowl.
			if (dipsy.HasCustard && laalaa.HasCustard && po.HasCustard && tinkywinky.HasCustard)
				ChangeState(stateAtTableDrinking);
		}
		else if (bIsTubbyLeavingTable)
		{
			// The walk-off lasts 4 s; while it runs, the game-length timer below is not checked,
			// and that timer reads the saved length each frame, 300 s by default.
			if (Time.time - fTableExitStartedAt > K_EXIT_TABLE_DURATION)
				ChangeState(stateAtMachine);
		}
		else if (bIsTimerOn && Time.time - fTimerStartedAt > PlayerPrefs.GetFloat("GameDuration", 300.0f))
			ChangeState(stateLoadNextGame);
		else if (!bIsTubbyHungryActive && Time.time - fTouchStartedAt > K_TUBBY_HUNGRY_DELAY)
		{
			bIsTubbyHungryActive = true;
			// Picks the last character, in dipsy, laalaa, po, tinkywinky order, that still has no
			// custard.
			foreach (TeletubbyCustard tubby in Tubbies)
				if (!tubby.HasCustard)
					hungryTeletubby = tubby;
			hungryTeletubby.PlayAnim("Hungry");
		}
	}

	private void AtMachine()
	{
		if (Entering())
		{
			// Places the visiting character 3 units along the machine's local x axis.
			currentTeletubby.transform.position = custardMachine.transform.TransformPoint(new Vector3(3, 0, 0));
			ptrCameraMgr.MachineDefaultView();
			custardMachine.ResetCustardMachine();
			ptrAI.OnMachineEvent();
			bIsCustardBowlFull = false;
			bIsTubbyLeavingMachine = false;
			fTouchStartedAt = Time.time;
			return;
		}
		// A spill left 5 s after arriving or after the last player touch, since ScreenTouched also
		// resets fTouchStartedAt, is cleaned automatically.
		if (custardMachine.IsMessy && !bIsCleaningCustard && Time.time - fTouchStartedAt > K_AUTO_CLEAN_DELAY)
		{
			bIsCleaningCustard = true;
			ptrCameraMgr.MachineNoonooPullBack();
			currentTeletubby.PlayAnim("Mess");
			custardMachine.CleanCustard();
		}
		else if (bIsCleaningCustard && !custardMachine.IsMessy)
		{
			// The clean ends once CustardMachine reports no spill, after its stage-by-stage
			// removal.
			bIsCleaningCustard = false;
			ptrCameraMgr.MachineDefaultView();
			currentTeletubby.PlayAnim("Noonoo");
		}
		// Records when the bowl first reads full; the character leaves 4 s later, but only with no
		// spill, so a spill keeps it at the machine until cleaned.
		if (!bIsCustardBowlFull && custardMachine.IsBowlFull)
		{
			bIsCustardBowlFull = true;
			fBowlFullStartedAt = Time.time;
		}
		else if (bIsCustardBowlFull && !custardMachine.IsMessy && Time.time - fBowlFullStartedAt > K_BOWL_FULL_NOW_LEAVE_DELAY)
		{
			bIsTubbyLeavingMachine = true;
			// HasCustard is set before returning to AtTable, whose entry check may then send
			// everyone to drinking.
			custardMachine.OnTubbyTakesBowlEvent();
			currentTeletubby.HasCustard = true;
			currentTeletubby.PlayAnim("TakeBowl");
			ChangeState(stateAtTable);
		}
	}

	private void AtTableDrinking()
	{
		if (Entering())
		{
			foreach (TeletubbyCustard tubby in Tubbies)
				tubby.PlayAnim("Drink");
			ptrCameraAudioSource.PlayOneShot(clipTubbiesEatCustard);
			// The AI's idle calls now reach ScreenTouchedAI, which acts only once AgainAgain is
			// running.
			ptrAI.OnTableDrinkingEvent();
			bIsTubbiesDrinking = true;
			fDrinkingAtTableStartedAt = Time.time;
		}
		else if (Time.time - fDrinkingAtTableStartedAt > K_AGAINAGAIN_DELAY)
		{
			// After 8 s of drinking the again-again phase begins.
			bIsTubbiesDrinking = false;
			ptrCameraAudioSource.PlayOneShot(clipTubbiesLove);
			ChangeState(stateAgainAgain);
		}
	}

	private void AgainAgain()
	{
		if (Entering())
		{
			// Leaves for the menu 12 s after this moment without a touch, or once the overall game
			// time has run out.
			fAgainAgainStartedAt = Time.time;
			// Integer Random.Range gives 0 to 99, so values below 70 make a 70 percent chance.
			bIsAgainAgainActive = Random.Range(0, 100) < K_AGAINAGAIN_TRIGGER_VALUE;
			if (bIsAgainAgainActive)
				foreach (TeletubbyCustard tubby in Tubbies)
					tubby.PlayAnim("AgainAgain");
		}
		else if (Time.time - fAgainAgainStartedAt > K_RETURN_TO_MENU_DELAY
			|| Time.time - fTimerStartedAt > PlayerPrefs.GetFloat("GameDuration", 300.0f))
			ChangeState(stateLoadNextGame);
	}

	private void Paused()
	{
	}

	private void LoadNextGame()
	{
		if (Entering())
		{
			bIsTimerOn = false;
			ptrCameraMgr.FadeOut(K_CAMERA_FADE_TIME);
			loadingscreenObject.SetActive(true);
			// The menu scene loads once the same 1.4 s as the fade-out have passed from here.
			fIntroDelayStartedAt = Time.time;
		}
		else if (Time.time - fIntroDelayStartedAt > K_CAMERA_FADE_TIME)
			Application.LoadLevel("MainMenu");
	}
}
