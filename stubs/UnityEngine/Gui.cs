// Stand-in for the game engine (it can't be had here): immediate-mode GUI that keeps each frame's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		/// <summary>What OnGUI drew this frame, one line a call.</summary>
		public static List<string> drawn = new List<string>();
		private static Vector2 offset;

		private static string At(Rect r)
		{
			return $"tap {r.x + offset.x + r.width / 2:0} {Screen.height - r.y - offset.y - r.height / 2:0}";
		}

		public static bool Button(Rect r, string text)
		{
			drawn.Add($"button {text} {At(r)}");
			if (Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Ended) return false;
			var p = Input.GetTouch(0).position;
			return r.Contains(new Vector2(p.x - offset.x, Screen.height - p.y - offset.y));
		}

		public static bool Button(Rect r, Texture t) { return Button(r, t == null ? "" : t.name); }

		public static void DrawTexture(Rect r, Texture t) { drawn.Add($"texture {t?.name} {At(r)}"); }

		public static void Label(Rect r, string text) { drawn.Add($"label {text.Split('\n')[0]} {At(r)}"); }

		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view)
		{
			drawn.Add($"scroll {scroll.y:0} of {view.height:0} {At(pos)}");
			offset = new Vector2(pos.x - scroll.x, pos.y - scroll.y);
			return scroll;
		}

		public static void EndScrollView() { offset = Vector2.zero; }
	}
}
