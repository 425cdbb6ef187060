using UnityEngine;

/// <summary>
/// Puts the table camera at one of its views.
/// </summary>
public class CamBehaviour01 : MonoBehaviour
{
	public void SetView(Transform view)
	{
		transform.position = view.position;
		transform.rotation = view.rotation;
	}
}
