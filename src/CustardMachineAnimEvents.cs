using UnityEngine;

/// <summary>
/// Animation-event sound hooks for the dispenser; the method names must match the events on its
/// clips.
/// </summary>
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
	}

	public void OnStartGurgle()
	{
	}

	public void OnBtnPressOpenDoor()
	{
	}

	public void OnOpenDoor()
	{
	}

	public void OnBtnPressGetBowl()
	{
	}

	public void OnBtnPressDropArm()
	{
	}

	public void OnDropArm()
	{
	}

	public void OnBtnPressGetCustard()
	{
	}

	public void OnGetCustard()
	{
	}
}
