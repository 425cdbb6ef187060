using UnityEngine;

/// <summary>
/// Dialogue and eating sound hooks for the characters, called from animation events.
/// </summary>
public class CustardTubbyAnimEvents : MonoBehaviour
{
	public AudioClip					clipDrinkCustard;
	public AudioClip					clipHere;
	public AudioClip					clipThankYou;
	public AudioClip					clipWhatAMess;
	public AudioClip					clipNoonoo;
	public AudioClip					clipTubbyLovesNoonoo;

	/// <summary>
	/// Sounds play through the parent's AudioSource, which must exist when Start runs.
	/// </summary>
	private AudioSource					parentAudioSource;

	private void Start()
	{
	}

	public void OnDrinkCustard()
	{
	}

	public void OnHere()
	{
	}

	public void OnThankYou()
	{
	}

	public void OnWhatAMess()
	{
	}

	public void OnNoonoo()
	{
	}

	public void OnTubbyLovesNoonoo()
	{
	}
}
