/*
 * Lights the machine's three lamps when they are touched and lets each blink on its own for a
 * while. Each On handler calls LightUp, which switches the lamp on, stamps its start and flash
 * times and plays a random effect. Update then passes each lamp's flag and times by reference to
 * UpdateLight. UpdateLight toggles the lamp every half second and turns it off after five and a
 * half. The lamps share no state apart from the lightMesh scratch field.
 */
using UnityEngine;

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
		// All lamps start dark; only a touch turns a lamp's renderer on.
		baseLight.GetComponent<MeshRenderer>().enabled = false;
		towerLeftLight.GetComponent<MeshRenderer>().enabled = false;
		towerRightLight.GetComponent<MeshRenderer>().enabled = false;
	}

	private void Update()
	{
		UpdateLight(baseLight, ref bIsBaseLightOn, fBaseLightStartedAt, ref fBaseFlashStartedAt);
		UpdateLight(towerLeftLight, ref bIsTowerLeftLightOn, fTowerLeftLightStartedAt, ref fTowerLeftFlashStartedAt);
		UpdateLight(towerRightLight, ref bIsTowerRightLightOn, fTowerRightLightStartedAt, ref fTowerRightFlashStartedAt);
	}

	/// <summary>
	/// A lit lamp flashes every K_FLASH_DURATION and goes out after K_LIGHT_DURATION.
	/// </summary>
	private void UpdateLight(Transform light, ref bool bIsOn, float fStartedAt, ref float fFlashStartedAt)
	{
		if (!bIsOn)
			return;
		lightMesh = light.GetComponent<MeshRenderer>();
		// Lit at t = 10, a lamp toggles at about 10.5, 11, 11.5 and so on, and goes out for good
		// after t = 15.5; fStartedAt is passed by value since it is only read here.
		if (Time.time - fStartedAt > K_LIGHT_DURATION)
		{
			bIsOn = false;
			lightMesh.enabled = false;
		}
		else if (Time.time - fFlashStartedAt > K_FLASH_DURATION)
		{
			fFlashStartedAt = Time.time;
			lightMesh.enabled = !lightMesh.enabled;
		}
	}

	private void PlayRandomFX()
	{
		AudioClip[] clips = { clipFXBoing01, clipFXBoing02, clipFXHooter };
		// Integer Random.Range excludes the upper bound, so each of the three clips has equal
		// odds.
		GetComponent<AudioSource>().PlayOneShot(clips[Random.Range(0, clips.Length)]);
	}

	private void LightUp(Transform light, ref bool bIsOn, ref float fStartedAt, ref float fFlashStartedAt)
	{
		// Touching a lamp that is already lit restarts its five and a half seconds.
		bIsOn = true;
		fStartedAt = fFlashStartedAt = Time.time;
		light.GetComponent<MeshRenderer>().enabled = true;
		PlayRandomFX();
	}

	public void OnTouchBase()
	{
		LightUp(baseLight, ref bIsBaseLightOn, ref fBaseLightStartedAt, ref fBaseFlashStartedAt);
	}

	public void OnTouchTowerLeft()
	{
		LightUp(towerLeftLight, ref bIsTowerLeftLightOn, ref fTowerLeftLightStartedAt, ref fTowerLeftFlashStartedAt);
	}

	public void OnTouchTowerRight()
	{
		LightUp(towerRightLight, ref bIsTowerRightLightOn, ref fTowerRightLightStartedAt, ref fTowerRightFlashStartedAt);
	}
}
