// The start's part of the engine: builds each level's objects as the engine's scene files would.
using System;
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Add("StartApp", () => Obj("StartApp", null, typeof(StartApp), typeof(SegueInputManager), typeof(InputCommonInfo)));
		Add("HelloSequence", () => Obj("HelloSequence", null, typeof(HelloSequence), typeof(MeshRenderer)));
		Add("ParentMenu", () =>
		{
			var menu = Obj("ParentMenu", null, typeof(AudioSource), typeof(ParentMenuGUI)).GetComponent<ParentMenuGUI>();
			menu.LoadingScreenObj = Obj("LoadingScreen", null, typeof(MeshRenderer));
			menu.LoadingScreenObj.SetActive(false);
		});
		Add("Generic", () => Obj("Generic", null, typeof(GenericActivity)));
		Add("Custard", () => { });
		Add("MainMenu", () =>
		{
			Obj("GUI", null, typeof(GUIMgrMainMenu));
			Gui();
			foreach (var (name, x) in new[] { ("Custard", 140), ("ParentMenu", 340) })
				Quad(name, null, x, 160, 120, 120, typeof(Rigidbody), typeof(SpringJoint), typeof(ButtonMainScreen));
		});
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

	/// <summary>A GUI quad centred on screen point x, y.</summary>
	public static GUIQuadObj Quad(string name, Transform parent, float x, float y, float w, float h, params Type[] comps)
	{
		var q = Obj(name, parent, typeof(GUIQuadObj)).GetComponent<GUIQuadObj>();
		q.transform.position = new Vector3(x, y);
		q.width = w;
		q.height = h;
		q.layer = GUIManager.Layers.Buttons;
		foreach (var t in comps) q.gameObject.AddComponent(t);
		return q;
	}

	/// <summary>The GUI object (made first by the caller when it has a GUI manager of its own), its quad managers and touch effects.</summary>
	private static GameObject Gui()
	{
		var g = GameObject.Find("GUI") ?? Obj("GUI", null);
		foreach (var t in new[] { typeof(GUIManager), typeof(GUICameras), typeof(GUITextMgr), typeof(GUITextureMgr), typeof(ButtonCommonInfo), typeof(AudioSource) })
			if (g.GetComponent(t) == null) g.AddComponent(t);
		var particles = g.AddComponent<ButtonParticleMgr>();
		var trails = g.AddComponent<ButtonTrailMgr>();
		foreach (GUIManager.Layers l in Enum.GetValues(typeof(GUIManager.Layers)))
		{
			var m = Obj("Quads" + l, g.transform, typeof(MeshFilter), typeof(MeshRenderer), typeof(GUIQuadMgr)).GetComponent<GUIQuadMgr>();
			m.LayerNumber = l;
			m.allocBlockSize = 32;
		}
		particles.particles = Effects("Particle", 3, g, typeof(Animation), typeof(ButtonParticle));
		trails.trails = Effects("Trail", 6, g, typeof(ButtonTrail));
		return g;
	}

	private static GUIQuadObj[] Effects(string name, int count, GameObject gui, params Type[] comps)
	{
		var quads = new GUIQuadObj[count];
		for (int i = 0; i < count; i++)
		{
			quads[i] = Quad(name + i, gui.transform, 0, 0, 32, 32, comps);
			quads[i].layer = GUIManager.Layers.Effects;
			quads[i].bIsHidden = true;
		}
		return quads;
	}
}
