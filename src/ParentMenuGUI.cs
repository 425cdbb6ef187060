/*
 * Draws the parent menu with immediate-mode OnGUI and carries the player into the game scene.
 * OnGUI runs one state per call. PreInit sizes the layout and texts, Init applies the saved music,
 * sound and game-length settings, and buttons then move between main menu, game choice, extras,
 * help, credits, web view and loading screen. Settings are kept in PlayerPrefs as MusicOn, SoundOn
 * and GameDuration, which SceneMgrCustard reads again. The web view opens through a native
 * function, and the menu waits in Browser until CloseBrowser is called.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ParentMenuGUI : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private enum CurrentDevice
	{
		IPHONE480,
		IPHONE960,
		IPAD1024
	}

	private enum CurrentWebLink
	{
		TUBBIES,
		CBBC,
		EVLEDEX
	}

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

	private StateGUIMenu				currentState;
	private StateGUIMenu				previousState;
	private StateGUIMenu				nextState;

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
	/// Seconds of play for each GameDuration.
	/// </summary>
	private static readonly float[]		K_GAME_DURATIONS = { 180.0f, 300.0f, 600.0f };

	/// <summary>
	/// "__Internal" binds to native code linked into the app itself; the menu passes the link index
	/// and the screen orientation.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "webViewFunction")]
	private static extern int webViewFunction(int webParam1, int webParam2);

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Awake()
	{
		statePreInit = PreInit;
		stateInit = Init;
		stateMainMenu = MainMenu;
		stateChooseGame = ChooseGame;
		stateExtras = Extras;
		stateHelp = HelpMenu;
		stateCredits = Credits;
		stateBrowser = Browser;
		stateLoadingScreen = LoadingScreen;
		currentState = statePreInit;
		bEnteringState = true;
		thisAudioSource = GetComponent<AudioSource>();
	}

	private void Start()
	{
		ptrInputCommon = FindObjectOfType<InputCommonInfo>();
	}

	private void ChangeState(StateGUIMenu newState)
	{
		nextState = newState;
		bExitingState = true;
	}

	private void checkOrientation()
	{
		// Follows the device only between the two landscape orientations; portrait or flat
		// readings leave the screen as it is.
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
			Screen.orientation = ScreenOrientation.LandscapeRight;
	}

	private void OnGUI()
	{
		checkOrientation();
		// OnGUI can run several times per frame, once per GUI event, so each state body runs per
		// event and a button's ChangeState takes effect after the event in which it was hit.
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
	/// A rect laid out on the 480 x 320 screen, scaled to this device's screen.
	/// </summary>
	private Rect Layout(float x, float y, float w, float h)
	{
		// Every layout is written for 480 by 320; on a 1024 by 768 screen the scale is 2.133 by
		// 2.4, so Layout(180, 120, 120, 80) becomes a rect at 384, 288 sized 256 by 192.
		float sx = Screen.width / 480.0f;
		float sy = Screen.height / 320.0f;
		return new Rect(x * sx, y * sy, w * sx, h * sy);
	}

	private Texture2D ForDevice(Texture2D tex, Texture2D tex960, Texture2D tex1024)
	{
		// Widths of 1024 or more use the 1024 art, 960 or more the 960 art, and anything else the
		// base art; callers pass the base texture twice when there is no 960 version.
		return eCurrentDevice == CurrentDevice.IPAD1024 ? tex1024 : eCurrentDevice == CurrentDevice.IPHONE960 ? tex960 : tex;
	}

	private void PreInit()
	{
		// Device class comes from screen width alone and is decided once; the skin choice and
		// ForDevice both read it.
		eCurrentDevice = Screen.width >= 1024 ? CurrentDevice.IPAD1024 : Screen.width >= 960 ? CurrentDevice.IPHONE960 : CurrentDevice.IPHONE480;
		strHelp = "Tap a character at the table to send it to the custard machine.\nTap the machine's button to fill the bowl.\nToo many taps make a mess, and the robot cleans it up.\nTap the lamps on the machine to light them.\nWhen everyone has custard, they eat together.\nTap the top-left corner, then the top-right, to leave the game.";
		strCredits = "Game design and programming\nArt and animation\nMusic and sound\nVoices\nThanks to all the children who played it first.";
		scrollRect = Layout(60, 60, 360, 200);
		// Content height allows 40 units per line: the help text has 6 lines, so 240, and the
		// credits 5 lines, so 200, measured against the scaled scroll rect.
		scrollViewRectHelp = new Rect(0, 0, scrollRect.width, 40 * strHelp.Split('\n').Length);
		scrollViewRectCredits = new Rect(0, 0, scrollRect.width, 40 * strCredits.Split('\n').Length);
		ChangeState(stateInit);
	}

	private void Init()
	{
		GUI.skin = eCurrentDevice == CurrentDevice.IPAD1024 ? menuSkiniPad : menuSkiniPhone;
		// Missing keys count as on; music and sound are stored as 1 or 0.
		bIsMusicOn = PlayerPrefs.GetInt("MusicOn", 1) == 1;
		bIsSoundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;
		// K_GAME_DURATIONS holds 180, 300 and 600 seconds in GameDuration order; with nothing
		// saved the medium 300 s is used.
		fGameDuration = PlayerPrefs.GetFloat("GameDuration", K_GAME_DURATIONS[(int)GameDuration.MEDIUM]);
		// Maps the saved seconds back to a dial position; a value not in the table gives -1 from
		// IndexOf, clamped to 0 so the dial shows SHORT.
		eGameDuration = (GameDuration)System.Math.Max(0, System.Array.IndexOf(K_GAME_DURATIONS, fGameDuration));
		// The menu's own AudioSource loops as background music and is started only when music is
		// on.
		thisAudioSource.loop = true;
		if (bIsMusicOn)
			thisAudioSource.Play();
		bIsInitialized = true;
		ChangeState(stateMainMenu);
	}

	private void MainMenu()
	{
		GUI.DrawTexture(Layout(0, 0, 480, 320), ForDevice(txtParentMenuBG, txtParentMenuBG, txtParentMenuBG_1024));
		if (GUI.Button(Layout(180, 120, 120, 80), txtPlay))
			ChangeState(stateChooseGame);
		if (GUI.Button(Layout(340, 250, 120, 50), "Extras"))
			ChangeState(stateExtras);
		if (GUI.Button(Layout(20, 250, 60, 50), bIsMusicOn ? txtMusicOn : txtMusicOff))
		{
			bIsMusicOn = !bIsMusicOn;
			PlayerPrefs.SetInt("MusicOn", bIsMusicOn ? 1 : 0);
			if (bIsMusicOn)
				thisAudioSource.Play();
			else
				thisAudioSource.Stop();
		}
		if (GUI.Button(Layout(90, 250, 60, 50), bIsSoundOn ? txtSoundOn : txtSoundOff))
		{
			bIsSoundOn = !bIsSoundOn;
			// Turning sound on plays a sample effect straight away.
			PlayerPrefs.SetInt("SoundOn", bIsSoundOn ? 1 : 0);
			if (bIsSoundOn)
				thisAudioSource.PlayOneShot(clipExampleSound);
		}
		Texture2D[] dial = { txtDialDurationShort, txtDialDurationMedium, txtDialDurationLong };
		if (GUI.Button(Layout(160, 240, 70, 70), dial[(int)eGameDuration]))
		{
			// Cycles short, medium, long and back to short, saving the seconds at once.
			eGameDuration = (GameDuration)(((int)eGameDuration + 1) % K_GAME_DURATIONS.Length);
			fGameDuration = K_GAME_DURATIONS[(int)eGameDuration];
			PlayerPrefs.SetFloat("GameDuration", fGameDuration);
		}
	}

	private void ChooseGame()
	{
		GUI.DrawTexture(Layout(0, 0, 480, 320), ForDevice(txtChooseGameBG, txtChooseGameBG, txtChooseGameBG_1024));
		if (GUI.Button(Layout(180, 100, 120, 120), txtGameBtn))
		{
			// Scene that LoadingScreen loads once the music has faded.
			LevelToLoad = "Custard";
			ChangeState(stateLoadingScreen);
		}
		if (GUI.Button(Layout(10, 260, 80, 50), txtBack))
			ChangeState(stateMainMenu);
	}

	private void Extras()
	{
		GUI.DrawTexture(Layout(0, 0, 480, 320), ForDevice(txtExtrasBG, txtExtrasBG_960, txtExtrasBG_1024));
		if (GUI.Button(Layout(60, 60, 160, 60), bIsHelpOn ? txtHelpOn : txtHelpOff))
			ChangeState(stateHelp);
		if (GUI.Button(Layout(260, 60, 160, 60), bIsCreditsOn ? txtCreditsOn : txtCreditsOff))
			ChangeState(stateCredits);
		if (GUI.Button(Layout(40, 160, 120, 60), bIsLink1On ? txtWeblink1On : txtWeblink1Off))
			OpenLink(CurrentWebLink.TUBBIES);
		if (GUI.Button(Layout(180, 160, 120, 60), bIsLink2On ? txtWeblink2On : txtWeblink2Off))
			OpenLink(CurrentWebLink.CBBC);
		if (GUI.Button(Layout(320, 160, 120, 60), bIsLink3On ? txtWeblink3On : txtWeblink3Off))
			OpenLink(CurrentWebLink.EVLEDEX);
		if (GUI.Button(Layout(10, 260, 80, 50), txtBack))
			ChangeState(stateMainMenu);
	}

	private void OpenLink(CurrentWebLink link)
	{
		eCurrentWebLink = link;
		// Only the chosen link shows its lit texture until CloseBrowser clears all three.
		bIsLink1On = link == CurrentWebLink.TUBBIES;
		bIsLink2On = link == CurrentWebLink.CBBC;
		bIsLink3On = link == CurrentWebLink.EVLEDEX;
		// The native call opens the web view; the menu then sits in Browser, which draws nothing.
		webViewFunction((int)link, (int)Screen.orientation);
		ChangeState(stateBrowser);
	}

	/// <summary>
	/// The help or credits text in a scroll view that a dragging touch scrolls.
	/// </summary>
	private void ScrollText(string text, Rect view)
	{
		GUI.DrawTexture(Layout(0, 0, 480, 320), ForDevice(txtHelpCreditsBG, txtHelpCreditsBG, txtHelpCreditsBG_1024));
		// Each visit to help or credits starts scrolled to the top.
		if (bEnteringState)
		{
			bEnteringState = false;
			fVScrollStart = 0;
		}
		// A drag adds the touch's vertical movement to the offset, clamped between zero and the
		// part of the content that does not fit: a 240 high view in a 200 high rect allows 0 to
		// 40.
		bIsScreenTouched = ptrInputCommon.IsTouched;
		if (bIsScreenTouched)
			fVScrollStart = Mathf.Clamp(fVScrollStart + ptrInputCommon.DeltaPosition.y, 0, Mathf.Max(0, view.height - scrollRect.height));
		GUI.BeginScrollView(scrollRect, new Vector2(0, fVScrollStart), view);
		GUI.Label(view, text);
		GUI.EndScrollView();
		if (GUI.Button(Layout(10, 260, 80, 50), txtBack))
			ChangeState(stateExtras);
	}

	private void HelpMenu()
	{
		ScrollText(strHelp, scrollViewRectHelp);
	}

	private void Credits()
	{
		ScrollText(strCredits, scrollViewRectCredits);
	}

	public void CloseBrowser(string message)
	{
		// Whatever the message says, every link highlight is cleared and the menu returns to
		// extras.
		bIsLink1On = bIsLink2On = bIsLink3On = false;
		ChangeState(stateExtras);
	}

	private void Browser()
	{
	}

	private void LoadingScreen()
	{
		// Shows the loading object once and takes the current music volume as the fade's starting
		// point.
		if (bEnteringState)
		{
			bEnteringState = false;
			LoadingScreenObj.SetActive(true);
			MusicFade = thisAudioSource.volume;
		}
		GUI.DrawTexture(Layout(0, 0, 480, 320), ForDevice(txtLoadingScreenBG, txtLoadingScreenBG, txtLoadingScreenBG_1024));
		// Starting from volume 1, the music reaches zero after about one second's worth of
		// deltaTime across OnGUI calls, and then the chosen scene loads.
		MusicFade -= Time.deltaTime;
		thisAudioSource.volume = Mathf.Max(0, MusicFade);
		if (MusicFade <= 0)
			Application.LoadLevel(LevelToLoad);
	}
}

public class HelloSequence : MonoBehaviour
{
	public Texture2D txtHelloSequenceBG;

	private void Start()
	{
		// Sets the background texture and loads MainMenu in the same Start call.
		GetComponent<MeshRenderer>().material.mainTexture = txtHelloSequenceBG;
		Application.LoadLevel("MainMenu");
	}
}

public class GenericActivity : MonoBehaviour
{
	void OnGUI()
	{
		// A fixed 100 by 100 pixel button, not scaled by Layout, that loads the Custard scene
		// directly.
		if (GUI.Button(new Rect(10, 10, 100, 100), "Game"))
		{
			Application.LoadLevel("Custard");
		}
	}
}
