/*
 * Owns the scene's two cameras. It switches which one is active and sets one shared field of view
 * for the table, bowl and machine shots that SceneMgrCustard asks for. Initialize must run before
 * ChangeCameraView or the fades, because it caches the CameraFadeInOut and CamBehaviour01
 * components and picks the first cam01Positions view. Every frame it also moves the two corner
 * colliders that PlayerCustard raycasts for the double-tap exit, so they stay under the top
 * corners of the screen.
 */
using UnityEngine;

public class CameraMgrCustard : MonoBehaviour
{
    // -------------------------------------------------------------------
    // Constants
    // -------------------------------------------------------------------
	private const float					K_FOV_AT_INTROTUBBIES = 35.0f;
	private const float					K_FOV_AT_TABLE = 25.0f;
	private const float					K_FOV_AT_BOWLS = 60.0f;
	
    // -------------------------------------------------------------------
    // Public members
    // -------------------------------------------------------------------
	public GameObject					cam1;
	public GameObject					cam2;
	public Transform[]					cam01Positions;
	public Transform					doubleTapTopLeft;
	public Transform					doubleTapTopRight;
    
    // -------------------------------------------------------------------
    // Private members
    // -------------------------------------------------------------------
	private CameraFadeInOut				fadeScript;
	private CamBehaviour01				cam01Script;
	private int							camViewIndex;

	/// <summary>
	/// Field of view of both cameras.
	/// </summary>
	private float Fov
	{
		// Both cameras get the same value, so whichever one is active shows it.
		set
		{
			cam1.GetComponent<Camera>().fieldOfView = value;
			cam2.GetComponent<Camera>().fieldOfView = value;
		}
	}

    // -------------------------------------------------------------------
    // Methods
    // -------------------------------------------------------------------
	public void  Initialize()
	{
#region		new_code
		//Need to find a suitable default view to activate cameras for embarassments
		camViewIndex = Mathf.RoundToInt(Random.Range(-0.49f, cam01Positions.Length-0.51f));
#endregion
		fadeScript = GetComponent<CameraFadeInOut>();
		cam01Script = cam1.GetComponent<CamBehaviour01>();
		// camViewIndex comes from RoundToInt over -0.49 to Length - 0.51, which gives each index
		// from 0 to Length - 1 a nearly equal share; with 3 positions the range is -0.49 to 2.49.
		cam01Script.SetView(cam01Positions[camViewIndex]);
	}
	
	public void FadeIn(float fPause)
	{
		fadeScript.FadeIn(fPause);
	}

	public void FadeInFast()
	{
		fadeScript.FadeIn(0.3f);
	}

	public void FadeOut(float fPause)
	{
		fadeScript.FadeOut(fPause);
	}

	public void FadeOutFast()
	{
		fadeScript.FadeOut(0.3f);
	}

	public void ChangeCameraView()
	{
		// Steps to the next view and wraps around: with 3 positions, index 2 goes back to 0.
		camViewIndex = (camViewIndex + 1) % cam01Positions.Length;
		cam01Script.SetView(cam01Positions[camViewIndex]);
	}

	/// <summary>
	/// Keeps the corner double-tap colliders at the top corners of the camera in use.
	/// </summary>
	private void Update()
	{
		// Camera.main is the enabled camera tagged as main, so the colliders follow the camera in
		// use.
		Camera cam = Camera.main;
		// Each collider goes 30 pixels in from its top corner and 2 units in front of the camera;
		// screen y grows upwards, so Screen.height - 30 is near the top.
		doubleTapTopLeft.position = cam.ScreenToWorldPoint(new Vector3(30, Screen.height - 30, 2));
		doubleTapTopRight.position = cam.ScreenToWorldPoint(new Vector3(Screen.width - 30, Screen.height - 30, 2));
	}
	
    public void  TableDefaultView()
    {
        cam1.SetActive(true);
        cam2.SetActive(false);
        Fov = K_FOV_AT_TABLE;
    }

    /// <summary>
    /// Keeps the current field of view, unlike the other table views.
    /// </summary>
    public void  TableLeavePullBack()
    {
        cam1.SetActive(true);
        cam2.SetActive(false);
    }

    public void  TableSnapToBowlView(string tubby)
    {
        cam1.SetActive(true);
        cam2.SetActive(false);
        Fov = K_FOV_AT_BOWLS;
    }
    

	// -------------------------------------------------------------------
	// Custard Machine methods
	// -------------------------------------------------------------------
	public void  IntroMachineView(int iViewIndex)
	{
		Fov = K_FOV_AT_TABLE;
		cam1.SetActive(true);
		cam2.SetActive(false);
	}
	
	public void  IntroExitView()
	{
		Fov = K_FOV_AT_TABLE;
		cam1.SetActive(true);
		cam2.SetActive(false);
	}
    
    /// <summary>
    /// The machine shots use cam2, and the table and intro shots use cam1.
    /// </summary>
    public void  MachineDefaultView()
    {
        cam1.SetActive(false);
        cam2.SetActive(true);
        Fov = K_FOV_AT_INTROTUBBIES;
    }

    public void  MachineZoomIn()
    {
        cam1.SetActive(false);
        cam2.SetActive(true);
        Fov = K_FOV_AT_TABLE;
    }

    public void  MachineNoonooPullBack()
    {
        cam1.SetActive(false);
        cam2.SetActive(true);
        Fov = K_FOV_AT_BOWLS;
    }
}
