/*
 * Each public handler plays one machine sound as a one-shot on this object's AudioSource, so
 * overlapping clips do not cut each other off. The handler names match moments in the machine's
 * animations, and Unity animation events can call methods by name.
 */
using UnityEngine;

public class CustardMachineAnimEvents : MonoBehaviour
{
	public AudioClip					clipBtnPressStart;
	public AudioClip					clipStartGurgle;
	public AudioClip					clipBtnPressDoorsOpen;
	public AudioClip					clipDoorsOpen;
	public AudioClip					clipBowlOut;
	public AudioClip					clipBtnPressDropArm;
	public AudioClip					clipDropArm;
	public AudioClip					clipBtnPressCustard;
	public AudioClip					clipCustard;

	public void OnBtnPressStart()
	{
		GetComponent<AudioSource>().PlayOneShot(clipBtnPressStart);
	}

	public void OnStartGurgle()
	{
		GetComponent<AudioSource>().PlayOneShot(clipStartGurgle);
	}

	public void OnBtnPressOpenDoor()
	{
		GetComponent<AudioSource>().PlayOneShot(clipBtnPressDoorsOpen);
	}

	public void OnOpenDoor()
	{
		GetComponent<AudioSource>().PlayOneShot(clipDoorsOpen);
	}

	public void OnBtnPressGetBowl()
	{
		// The get-bowl press plays clipBowlOut, not a button-press clip.
		GetComponent<AudioSource>().PlayOneShot(clipBowlOut);
	}

	public void OnBtnPressDropArm()
	{
		GetComponent<AudioSource>().PlayOneShot(clipBtnPressDropArm);
	}

	public void OnDropArm()
	{
		GetComponent<AudioSource>().PlayOneShot(clipDropArm);
	}

	public void OnBtnPressGetCustard()
	{
		GetComponent<AudioSource>().PlayOneShot(clipBtnPressCustard);
	}

	public void OnGetCustard()
	{
		GetComponent<AudioSource>().PlayOneShot(clipCustard);
	}
}
