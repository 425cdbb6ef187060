using UnityEngine;

public class CameraFadeInOut : MonoBehaviour
{
}
