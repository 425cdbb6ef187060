using UnityEngine;

public class SegueInputManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
