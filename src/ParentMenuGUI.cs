using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Parent menu for the app, driven as a state machine: each StateGUIMenu names the method run while
/// that state is current.
/// </summary>
public class ParentMenuGUI : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private enum CurrentDevice
	{
		/// <summary>
		/// Layout targets are picked by screen width in pixels: 480, 960 or 1024.
		/// </summary>
		IPHONE480,
		IPHONE960,
		IPAD1024
	}

	/// <summary>
	/// Which of the three external links the in-app browser was opened for.
	/// </summary>
	private enum CurrentWebLink
	{
		TUBBIES,
		CBBC,
		EVLEDEX
	}

	/// <summary>
	/// Play-length setting chosen in the parent menu.
	/// </summary>
	private enum GameDuration
	{
		SHORT,
		MEDIUM,
		LONG
	}

	// ---------------------------------------------------------
	// Public members
	// ---------------------------------------------------------
	public GameObject					LoadingScreenObj;
	public Texture2D					txtParentMenuBG;
	public Texture2D					txtParentMenuBG_1024;
	public Texture2D					txtChooseGameBG;
	public Texture2D					txtChooseGameBG_1024;
	public Texture2D					txtLoadingScreenBG;
	public Texture2D					txtLoadingScreenBG_1024;
	public Texture2D					txtExtrasBG;
	/// <summary>
	/// Only the extras background has a separate 960 variant; the other screens share one texture
	/// between the 480 and 960 layouts.
	/// </summary>
	public Texture2D					txtExtrasBG_960;
	public Texture2D					txtExtrasBG_1024;
	public Texture2D					txtHelpCreditsBG;
	public Texture2D					txtHelpCreditsBG_1024;
	public Texture2D					txtPlay;
	public Texture2D					txtBack;
	public Texture2D					txtIcon;
	public Texture2D					txtGameBtn;
	public Texture2D					txtMusicOff;
	public Texture2D					txtMusicOn;
	public Texture2D					txtSoundOff;
	public Texture2D					txtSoundOn;
	public Texture2D					txtHelpOn;
	public Texture2D					txtHelpOff;
	public Texture2D					txtCreditsOn;
	public Texture2D					txtCreditsOff;
	public Texture2D					txtDialDurationShort;
	public Texture2D					txtDialDurationMedium;
	public Texture2D					txtDialDurationLong;
	public Texture2D					txtWeblink1On;
	public Texture2D					txtWeblink1Off;
	public Texture2D					txtWeblink2On;
	public Texture2D					txtWeblink2Off;
	public Texture2D					txtWeblink3On;
	public Texture2D					txtWeblink3Off;
	public GUISkin						menuSkiniPhone;
	public GUISkin						menuSkiniPad;
	public AudioClip					clipExampleSound;

	// -------------------------------------------------------------------
	// Private members
	// -------------------------------------------------------------------
	// - States
	private StateGUIMenu				statePreInit;
	private StateGUIMenu				stateInit;
	private StateGUIMenu				stateMainMenu;
	private StateGUIMenu				stateChooseGame;
	private StateGUIMenu				stateExtras;
	private StateGUIMenu				stateHelp;
	private StateGUIMenu				stateCredits;
	private StateGUIMenu				stateBrowser;
	private StateGUIMenu				stateLoadingScreen;

	/// <summary>
	/// The previous and next states are kept alongside the current one so that a change can run an
	/// exit step before the new state's entry step.
	/// </summary>
	private StateGUIMenu				currentState;
	private StateGUIMenu				previousState;
	private StateGUIMenu				nextState;

	/// <summary>
	/// Set for one pass when a state is entered or left, so that the state's set-up or tear-down
	/// runs once.
	/// </summary>
	private bool						bEnteringState;
	private bool						bExitingState;

	private bool						bIsInitialized;
	private CurrentDevice				eCurrentDevice;
	private AudioSource					thisAudioSource;
	private bool						bIsMusicOn;
	private bool						bIsSoundOn;
	private bool						bIsHelpOn;
	private bool						bIsCreditsOn;
	private bool						bIsLink1On;
	private bool						bIsLink2On;
	private bool						bIsLink3On;
	private float						MusicFade;
	private string						LevelToLoad;
	private InputCommonInfo				ptrInputCommon;
	private bool						bIsScreenTouched;
	private float						fVScrollStart;
	private Rect						scrollRect;
	private Rect						scrollViewRectHelp;
	private Rect						scrollViewRectCredits;
	private string						strHelp;
	private string						strCredits;
	private GameDuration				eGameDuration;
	private float						fGameDuration;
	private CurrentWebLink				eCurrentWebLink;

	/// <summary>
	/// Native iOS entry point linked into the player binary ("__Internal"); it exists only in
	/// device builds, so calling it in the editor fails to resolve.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "webViewFunction")]
	private static extern int webViewFunction(int webParam1, int webParam2);

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void ChangeState(StateGUIMenu newState)
	{
	}

	private void checkOrientation()
	{
	}

	private void OnGUI()
	{
	}

	private void PreInit()
	{
	}

	private void Init()
	{
	}

	private void MainMenu()
	{
	}

	private void ChooseGame()
	{
	}

	private void Extras()
	{
	}

	private void HelpMenu()
	{
	}

	private void Credits()
	{
	}

	/// <summary>
	/// Public so that the native web view can call it by name as a Unity message when it closes.
	/// </summary>
	public void CloseBrowser(string message)
	{
	}

	private void Browser()
	{
	}

	private void LoadingScreen()
	{
	}
}

public class HelloSequence : MonoBehaviour
{
	public Texture2D txtHelloSequenceBG;

	private void Start()
	{
		GetComponent<MeshRenderer>().material.mainTexture = txtHelloSequenceBG;
		Application.LoadLevel("MainMenu");
	}
}

public class GenericActivity : MonoBehaviour
{
	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 100, 100), "Game"))
		{
		}
	}
}
