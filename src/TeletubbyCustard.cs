using UnityEngine;

public class TeletubbyCustard : MonoBehaviour
{
}
