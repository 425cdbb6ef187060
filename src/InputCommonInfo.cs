using UnityEngine;

/// <summary>
/// What touch 0 did this frame; SegueInputManager fills it once a frame.
/// </summary>
public class InputCommonInfo : MonoBehaviour
{
	public bool TouchBegan { get; internal set; }
	public bool TouchEnded { get; internal set; }
	public bool IsTouched { get; internal set; }
	public Vector2 Position { get; internal set; }
	public Vector2 DeltaPosition { get; internal set; }
}
