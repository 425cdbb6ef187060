/*
 * Gives an OnOpen handler that does nothing, so a call to it by name finds a receiver.
 */
using UnityEngine;

public class DomeDoorsAnimEvents : MonoBehaviour
{
	public void OnOpen()
	{
	}
}
