/*
 * Drives the in-scene GUI through a small state machine of delegate methods and reacts to button
 * messages by name. ChangeState only records the next state. Update runs the current state once
 * and then switches, and bEnteringState lets the new state run its entry action on its next call,
 * so a transition shows one frame later. Button sounds and actions are ignored unless the Active
 * state is current.
 */
using UnityEngine;


[RequireComponent(typeof(GUIManager))]
public class GUIMgrCustard : MonoBehaviour
{
    public GUIAudioMgr ptrGUIAudioMgr;

    // GUI buttons information.
    public GUIQuadObj guiBtnCamera;
    public GUIQuadObj guiBtnDance;
    public GUIQuadObj guiBtnToMenu;
    /// <summary>
    /// Button is the class from Button.cs, not a UnityEngine.UI type; this file imports only
    /// UnityEngine.
    /// </summary>
    public Button btnScriptCamera;
    public Button btnScriptDance;
    public Button btnScriptToMenu;
    public AudioClip sndCamera;
    public AudioClip sndDance;
    public AudioClip sndToMenu;

    private StateGUIMgrCustard statePreInit;
    private StateGUIMgrCustard stateInit;
    private StateGUIMgrCustard stateIntro;
    private StateGUIMgrCustard stateActive;
    private StateGUIMgrCustard statePaused;

    private StateGUIMgrCustard currentState;
    private StateGUIMgrCustard previousState;
    private StateGUIMgrCustard nextState;

    // Transition completion flag.
    private bool bEnteringState;

    // Transition completion flag.
    private bool bExitingState;

    // Initialization flag.
    private bool bIsInitialized;

    private GUIManager ptrGUIManager;
    private CameraMgrCustard ptrCameraMgr;

    private AudioSource defaultBtnAudioSrc;
    private AudioSource danceBtnAudioSrc;

    // Indicates whether any button is touched or not.
    private bool bIsAnyButtonTouched;


    public bool AnyButtonTouched { set { bIsAnyButtonTouched = value; } }


    void Awake()
    {
        statePreInit = PreInit;
        stateInit = Init;
        // The intro state reuses Init, so entering it hides the buttons just as Init does.
        stateIntro = Init;
        stateActive = Active;
        statePaused = Paused;
        currentState = statePreInit;
        ptrGUIManager = GetComponent<GUIManager>();
        defaultBtnAudioSrc = GetComponent<AudioSource>();
        // A second AudioSource is added so the dance clip plays on its own source, apart from the
        // one-shot button sounds on the default source.
        danceBtnAudioSrc = gameObject.AddComponent<AudioSource>();
    }

    public void Initialize()
    {
        ptrCameraMgr = FindObjectOfType<CameraMgrCustard>();
        ChangeState(stateInit);
    }

    public void ShowGUI()
    {
        ChangeState(stateActive);
    }

    public void Pause()
    {
        ChangeState(statePaused);
    }

    public void Unpause()
    {
        // Trace: while in Active, Pause() then Update sets previousState to Active and current to
        // Paused. Unpause() then Update returns to Active, and since bEnteringState is set,
        // ShowButtons(true) runs again.
        ChangeState(previousState);
    }

    public void OnPlayButtonSound(string btnName)
    {
        if (currentState != stateActive)
            return;
        // Matching is by GameObject name. The dance button gets no sound here, because its clip
        // plays in OnButtonMessage instead.
        if (btnName == guiBtnCamera.name)
            defaultBtnAudioSrc.PlayOneShot(sndCamera);
        else if (btnName == guiBtnToMenu.name)
            defaultBtnAudioSrc.PlayOneShot(sndToMenu);
    }

    public void OnButtonMessage(string btnName)
    {
        if (currentState != stateActive)
            return;
        if (btnName == guiBtnCamera.name)
            ptrCameraMgr.ChangeCameraView();
        else if (btnName == guiBtnDance.name)
        {
            danceBtnAudioSrc.clip = sndDance;
            // Play restarts the dance clip from the beginning on each tap rather than layering
            // copies.
            danceBtnAudioSrc.Play();
        }
        else if (btnName == guiBtnToMenu.name)
            FindObjectOfType<SceneMgrCustard>().ExitSceneAfterDoubleTap();
    }

    void ChangeState(StateGUIMgrCustard newState)
    {
        // If this is called twice before the next Update, only the last state is kept.
        nextState = newState;
        bExitingState = true;
    }

    // Update is called once per frame
    void Update ()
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
    /// Pre-initialization state (waiting state).
    /// </summary>
    void PreInit()
    {
    }

    /// <summary>
    /// Initialization state.
    /// </summary>
    void Init()
    {
        if (bEnteringState)
        {
            bEnteringState = false;
            ShowButtons(false);
        }
    }

    /// <summary>
    /// Active state.
    /// </summary>
    void Active()
    {
        if (bEnteringState)
        {
            bEnteringState = false;
            bIsInitialized = true;
            ShowButtons(true);
        }
    }

    /// <summary>
    /// Pause state.
    /// </summary>
    void Paused()
    {
    }

    void ShowButtons(bool bShow)
    {
        guiBtnCamera.Hide(!bShow);
        guiBtnDance.Hide(!bShow);
        guiBtnToMenu.Hide(!bShow);
    }
}
