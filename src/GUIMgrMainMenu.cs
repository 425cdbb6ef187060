using UnityEngine;


public class GUIMgrMainMenu : MonoBehaviour
{
    /// <summary>
    /// NumStates equals 3, the count of the states above it, so add new states before it.
    /// </summary>
    public enum State
    {
        // Initialize the necessary components for the entire lifetime
        Initialize,

        // Dsiplay the GUI for interaction
        DisplayGUI,

        // Pause everything gameplay related
        Pause,

        // number of states
        NumStates
    }

    public AudioClip sndTheme;

    private GUIManager ptrGUIManager;
    private AudioSource thisAudioSource;

    void Awake()
    {
        ptrGUIManager = GetComponent<GUIManager>();
        thisAudioSource = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start ()
    {
        ChangeState(State.Initialize);
    }

    void ChangeState(State state)
    {
        switch (state)
        {
            case State.Initialize:
                thisAudioSource.clip = sndTheme;
                thisAudioSource.loop = true;
                ChangeState(State.DisplayGUI);
                break;
            case State.DisplayGUI:
                thisAudioSource.Play();
                break;
            case State.Pause:
                thisAudioSource.Pause();
                break;
        }
    }

    public void OnButtonMessage(string btnName)
    {
        Application.LoadLevel(btnName);
    }
}
