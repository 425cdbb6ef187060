// The start: does the engine's part (builds each level, runs frames, feeds typed touches) and no more.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;

public static class Host
{
	static Host()
	{
		// The phone's native web view ("__Internal") is the stand-in built from stubs/webview.
		NativeLibrary.SetDllImportResolver(typeof(ParentMenuGUI).Assembly, (name, asm, path) =>
			NativeLibrary.Load(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "libwebview.so")));
	}

	public static void Main() { Run(Console.In); }

	/// <summary>Starts the game afresh and carries out the typed commands, one a line.</summary>
	public static void Run(TextReader input)
	{
		Engine.Reset();
		Levels.Register();
		Engine.Load("StartApp");
		Commands(input);
	}

	public static void Commands(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			var pos = a.Length > 2 ? new Vector2(float.Parse(a[1]), float.Parse(a[2])) : Vector2.zero;
			switch (a[0])
			{
				case "tap": Touch(TouchPhase.Began, pos); Touch(TouchPhase.Ended, pos); Engine.Frame(); break;
				case "down": Touch(TouchPhase.Began, pos); break;
				case "move": Touch(TouchPhase.Moved, pos); break;
				case "up": if (Input.touchCount > 0) Touch(TouchPhase.Ended, Input.GetTouch(0).position); break;
				case "wait": for (int i = (int)(float.Parse(a[1]) / Time.deltaTime); i > 0; i--) Engine.Frame(); break;
				case "screen": PrintScreen(); break;
				case "orient": Input.deviceOrientation = Enum.Parse<DeviceOrientation>(a[1]); Engine.Frame(); break;
				case "pause":
				case "resume": foreach (var g in Engine.objects.ToList()) g.SendMessage("OnApplicationPause", a[0] == "pause"); break;
				case "closebrowser": GameObject.Find("ParentMenu")?.SendMessage("CloseBrowser", ""); break;
				case "seed": UnityEngine.Random.InitState(int.Parse(a[1])); break;
				case "size": Screen.width = (int)pos.x; Screen.height = (int)pos.y; break;
				case "quit": return;
				default: Console.WriteLine("commands: tap X Y, down X Y, move X Y, up, wait S, screen, orient LandscapeLeft|LandscapeRight, pause, resume, closebrowser, seed N, size W H, quit"); break;
			}
		}
	}

	private static void Touch(TouchPhase phase, Vector2 pos)
	{
		Input.Set(phase, pos);
		Engine.Frame();
	}

	private static void PrintScreen()
	{
		Console.WriteLine($"level {Engine.level} {Screen.width}x{Screen.height} {Screen.orientation}");
		var cam = Camera.main;
		if (cam != null) Console.WriteLine($"camera {cam.name} fov {cam.fieldOfView:0}");
		foreach (var d in GUI.drawn) Console.WriteLine("gui " + d);
		var gui = UnityEngine.Object.FindObjectOfType<GUIManager>();
		foreach (var q in Engine.Active<GUIQuadObj>().Where(q => !q.bIsHidden))
			Console.WriteLine($"quad {q.name} tap {(Vector2)gui.GUICamera.WorldToScreenPoint(q.transform.position)}");
		foreach (var c in Engine.Active<BoxCollider>())
		{
			var p = cam.WorldToScreenPoint(c.bounds.center);
			if (p.z > 0 && p.x >= 0 && p.y >= 0 && p.x < Screen.width && p.y < Screen.height)
				Console.WriteLine($"collider {c.name} tap {(Vector2)p}");
		}
		foreach (var a in Engine.Active<Animation>().Where(a => a.isPlaying))
			Console.WriteLine($"anim {a.name} {string.Join(" ", a.Playing())}");
	}

	/// <summary>Missing art: every public clip, texture and skin left unset gets a blank placeholder named after its field.</summary>
	public static void Placeholders()
	{
		foreach (var c in Engine.objects.SelectMany(g => g.GetComponents<Component>()))
			foreach (var f in c.GetType().GetFields())
				if (f.GetValue(c) == null && (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Texture2D) || f.FieldType == typeof(GUISkin)))
				{
					var o = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
					o.name = f.Name;
					f.SetValue(c, o);
				}
	}
}
