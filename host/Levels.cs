// The start's part of the engine: builds each level's objects as the engine's scene files would.
using System;
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Add("StartApp", () => Obj("StartApp", null, typeof(StartApp), typeof(SegueInputManager), typeof(InputCommonInfo)));
		Add("HelloSequence", () => Obj("HelloSequence", null, typeof(HelloSequence), typeof(MeshRenderer)));
		Add("MainMenu", () => Gui());
	}

	private static void Add(string name, Action build)
	{
		Engine.levels[name] = () => { build(); Host.Placeholders(); };
	}

	/// <summary>An object at a local position, with its components.</summary>
	public static GameObject Obj(string name, Transform parent, params Type[] comps)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		foreach (var t in comps) g.AddComponent(t);
		return g;
	}

	private static GameObject Gui()
	{
		var g = Obj("GUI", null, typeof(GUIManager), typeof(GUICameras), typeof(GUITextMgr), typeof(GUITextureMgr), typeof(ButtonCommonInfo));
		foreach (GUIManager.Layers l in Enum.GetValues(typeof(GUIManager.Layers)))
		{
			var m = Obj("Quads" + l, g.transform, typeof(MeshFilter), typeof(MeshRenderer), typeof(GUIQuadMgr)).GetComponent<GUIQuadMgr>();
			m.LayerNumber = l;
			m.allocBlockSize = 32;
		}
		return g;
	}
}
