/*
 * Copies the first touch into the shared InputCommonInfo each frame and keeps its object across
 * scene loads, so the menu and the game read the same input.
 */
using UnityEngine;

public class SegueInputManager : MonoBehaviour
{
	private InputCommonInfo ptrInputCommon;

	private void Start()
	{
		ptrInputCommon = GetComponent<InputCommonInfo>();
		DontDestroyOnLoad(gameObject);
	}

	private void Update()
	{
		bool bTouched = Input.touchCount > 0;
		// With no touch, a default Touch gives zero position and delta.
		Touch touch = bTouched ? Input.GetTouch(0) : new Touch();
		ptrInputCommon.TouchBegan = bTouched && touch.phase == TouchPhase.Began;
		ptrInputCommon.TouchEnded = bTouched && touch.phase == TouchPhase.Ended;
		// On the frame a touch ends, IsTouched is already false while TouchEnded is true.
		ptrInputCommon.IsTouched = bTouched && !ptrInputCommon.TouchEnded;
		ptrInputCommon.Position = touch.position;
		ptrInputCommon.DeltaPosition = touch.deltaPosition;
	}
}
