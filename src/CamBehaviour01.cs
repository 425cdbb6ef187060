using UnityEngine;

public class CamBehaviour01 : MonoBehaviour
{
}
