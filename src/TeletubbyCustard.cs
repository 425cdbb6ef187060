using UnityEngine;

/// <summary>
/// A character at the table: whether it has its custard, its seat, its bowl and its model's clips.
/// </summary>
public class TeletubbyCustard : MonoBehaviour
{
	private bool						bHasCustard;
	private Vector3						vSeatPosition;
	private GameObject					thisBowl;
	private Animation					thisAnimation;

	public bool HasCustard
	{
		get { return bHasCustard; }
		set { bHasCustard = value; thisBowl.SetActive(value); }
	}

	public Vector3 SeatPosition { get { return vSeatPosition; } }

	private void Awake()
	{
		vSeatPosition = transform.position;
		thisBowl = transform.Find("Bowl").gameObject;
		thisAnimation = GetComponentInChildren<Animation>();
		thisBowl.SetActive(false);
	}

	public void PlayAnim(string clip)
	{
		thisAnimation.Play(clip);
	}
}
