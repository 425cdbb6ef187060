/*
 * Plays the robot's trundle, eye, full-tummy and two slurp sounds as one-shots on this object's
 * AudioSource, one clip per handler, for animation events or other callers to reach by name.
 */
using UnityEngine;

public class NoonooAnimEvents : MonoBehaviour
{
	public AudioClip					clipTrundle;
	public AudioClip					clipEyesMove;
	public AudioClip					clipFullTummy;
	public AudioClip					clipSlurp01;
	public AudioClip					clipSlurp02;

	public void OnTrundle()
	{
		GetComponent<AudioSource>().PlayOneShot(clipTrundle);
	}

	public void OnEyesMove()
	{
		GetComponent<AudioSource>().PlayOneShot(clipEyesMove);
	}

	public void OnFullTummy()
	{
		GetComponent<AudioSource>().PlayOneShot(clipFullTummy);
	}

	public void OnSlurp01()
	{
		GetComponent<AudioSource>().PlayOneShot(clipSlurp01);
	}

	public void OnSlurp02()
	{
		GetComponent<AudioSource>().PlayOneShot(clipSlurp02);
	}
}
