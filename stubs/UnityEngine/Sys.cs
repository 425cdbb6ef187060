// Stand-in for the game engine (it can't be had here): time, touches, screen, levels, settings and log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		/// <summary>
		/// deltaTime stays at a fixed 1/30 here, unlike Unity, where it is the measured length of
		/// each frame.
		/// </summary>
		public static float deltaTime = 1 / 30f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }

		/// <summary>The host puts a finger down, moves it or lifts it for the next frame.</summary>
		public static void Set(TouchPhase ph, Vector2 pos)
		{
			var d = touches.Count > 0 && ph != TouchPhase.Began ? pos - touches[0].position : Vector2.zero;
			touches.Clear();
			touches.Add(new Touch { position = pos, deltaPosition = d, phase = ph });
		}

		internal static void Next()
		{
			if (touches.Count == 0) return;
			if (touches[0].phase == TouchPhase.Ended) touches.Clear();
			else Set(TouchPhase.Stationary, touches[0].position);
		}
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pending = name; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in this in-memory dictionary, unlike Unity, which saves them between
		/// runs.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string k, int d = 0) { return values.TryGetValue(k, out var v) ? (int)v : d; }
		public static float GetFloat(string k, float d = 0) { return values.TryGetValue(k, out var v) ? (float)v : d; }
		public static void SetInt(string k, int v) { values[k] = v; }
		public static void SetFloat(string k, float v) { values[k] = v; }
	}

	public static class Debug
	{
		public static void Log(object m) { Console.WriteLine(m); }
	}
}
