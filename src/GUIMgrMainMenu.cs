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
    }

    // Use this for initialization
    void Start ()
    {
    }

    void ChangeState(State state)
    {
    }

    public void OnButtonMessage(string btnName)
    {
    }
}
