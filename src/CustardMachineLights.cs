using UnityEngine;

/// <summary>
/// Tappable lamps on the machine: each one stays lit for K_LIGHT_DURATION (5.5 s) and flashes in
/// 0.5 s pulses.
/// </summary>
public class CustardMachineLights : MonoBehaviour
{
	// -------------------------------------------------------------------
	// Constants
	// -------------------------------------------------------------------
	private const float					K_LIGHT_DURATION = 5.5f;
	private const float					K_FLASH_DURATION = 0.5f;
	
	// ------------------------------------------------------------------
	// Public members
	// ------------------------------------------------------------------
	public Transform					baseLight;
	public Transform					towerLeftLight;
	public Transform					towerRightLight;
	public AudioClip					clipFXBoing01;
	public AudioClip					clipFXBoing02;
	public AudioClip					clipFXHooter;
	
	// ------------------------------------------------------------------
	// Private members
	// ------------------------------------------------------------------
	// Animations
	private bool						bIsBaseLightOn;
	private bool						bIsTowerLeftLightOn;
	private bool						bIsTowerRightLightOn;
	
	/// <summary>
	/// Start times per lamp, so each lamp's light and flash are timed on their own.
	/// </summary>
	private float						fBaseLightStartedAt;
	private float						fTowerLeftLightStartedAt;
	private float						fTowerRightLightStartedAt;
	
	// Light effetcs
	private float						fBaseFlashStartedAt;
	private float						fTowerLeftFlashStartedAt;
	private float						fTowerRightFlashStartedAt;
	
	// Shader mesh renderer
	private MeshRenderer				lightMesh;
	
	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Plays one of the two boing clips or the hooter at random.
	/// </summary>
	private void PlayRandomFX()
	{
	}

	public void OnTouchBase()
	{
	}

	public void OnTouchTowerLeft()
	{
	}

	public void OnTouchTowerRight()
	{
	}
}
