/*
 * Plays voice and drinking clips as one-shots on the parent object's AudioSource, one per handler,
 * so the sound comes from the parent while the handlers sit on a child.
 */
using UnityEngine;

public class CustardTubbyAnimEvents : MonoBehaviour
{
	public AudioClip					clipDrinkCustard;
	public AudioClip					clipHere;
	public AudioClip					clipThankYou;
	public AudioClip					clipWhatAMess;
	public AudioClip					clipNoonoo;
	public AudioClip					clipTubbyLovesNoonoo;

	private AudioSource					parentAudioSource;

	private void Start()
	{
		// Needs a parent with an AudioSource; the handlers work only after Start has cached it.
		parentAudioSource = transform.parent.GetComponent<AudioSource>();
	}

	public void OnDrinkCustard()
	{
		parentAudioSource.PlayOneShot(clipDrinkCustard);
	}

	public void OnHere()
	{
		parentAudioSource.PlayOneShot(clipHere);
	}

	public void OnThankYou()
	{
		parentAudioSource.PlayOneShot(clipThankYou);
	}

	public void OnWhatAMess()
	{
		parentAudioSource.PlayOneShot(clipWhatAMess);
	}

	public void OnNoonoo()
	{
		parentAudioSource.PlayOneShot(clipNoonoo);
	}

	public void OnTubbyLovesNoonoo()
	{
		parentAudioSource.PlayOneShot(clipTubbyLovesNoonoo);
	}
}
