using UnityEngine;

/// <summary>
/// Fades the screen to black and back by drawing txtFade over it with a ramping alpha.
/// </summary>
public class CameraFadeInOut : MonoBehaviour
{
	public Texture2D					txtFade;

	private float						fAlpha;
	private float						fAlphaPerSecond;

	public void FadeIn(float fDuration)
	{
		fAlpha = 1.0f;
		fAlphaPerSecond = -1.0f / fDuration;
	}

	public void FadeOut(float fDuration)
	{
		fAlpha = 0.0f;
		fAlphaPerSecond = 1.0f / fDuration;
	}

	private void Update()
	{
		fAlpha = Mathf.Clamp01(fAlpha + fAlphaPerSecond * Time.deltaTime);
	}

	private void OnGUI()
	{
		if (fAlpha <= 0.0f)
			return;
		GUI.color = new Color(0, 0, 0, fAlpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), txtFade);
		GUI.color = Color.white;
	}
}
