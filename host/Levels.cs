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
		Add("Custard", Custard);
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

	/// <summary>An object under the parent, with its components.</summary>
	public static GameObject Obj(string name, Transform parent, params Type[] comps)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		foreach (var t in comps) g.AddComponent(t);
		return g;
	}

	/// <summary>An object at a local position.</summary>
	private static Transform At(string name, Transform parent, float x, float y, float z, params Type[] comps)
	{
		var t = Obj(name, parent, comps).transform;
		t.localPosition = new Vector3(x, y, z);
		return t;
	}

	/// <summary>An object with a box collider of the size given.</summary>
	private static Transform Box(string name, Transform parent, float x, float y, float z, float size, params Type[] comps)
	{
		var t = At(name, parent, x, y, z, comps);
		t.gameObject.AddComponent<BoxCollider>().size = Vector3.one * size;
		return t;
	}

	/// <summary>Blank clips of 1 s for the animation, each "Name:Event,Event" with its events spread over it.</summary>
	private static void Clips(GameObject g, params string[] specs)
	{
		foreach (var spec in specs)
		{
			var parts = spec.Split(':');
			var clip = new AnimationClip { name = parts[0] };
			var events = parts[1].Split(',');
			for (int i = 0; i < events.Length; i++)
				clip.AddEvent(new AnimationEvent { time = i * clip.length / events.Length, functionName = events[i] });
			g.GetComponent<Animation>().AddClip(clip, clip.name);
		}
	}

	private static Transform[] Stages(string name, Transform parent)
	{
		var stages = new Transform[3];
		for (int i = 0; i < 3; i++) stages[i] = At(name + i, parent, 0, i * 0.2f, 0, typeof(MeshRenderer));
		return stages;
	}

	private static void Custard()
	{
		var cam1 = At("Cam1", null, 0, 1, -10, typeof(Camera), typeof(CamBehaviour01)).gameObject;
		var cam2 = At("Cam2", null, 20, 1, -10, typeof(Camera)).gameObject;
		cam2.SetActive(false);
		var camMgr = Obj("CameraMgr", null, typeof(AudioSource), typeof(CameraFadeInOut), typeof(CameraMgrCustard)).GetComponent<CameraMgrCustard>();
		camMgr.cam1 = cam1;
		camMgr.cam2 = cam2;
		camMgr.cam01Positions = new[] { At("View0", null, 0, 1, -10), At("View1", null, 0, 1.5f, -12), At("View2", null, 0.3f, 0.8f, -10.5f) };
		camMgr.doubleTapTopLeft = Box("DoubleTapTopLeft", null, 0, 0, 0, 0.3f);
		camMgr.doubleTapTopRight = Box("DoubleTapTopRight", null, 0, 0, 0, 0.3f);
		var scene = Obj("SceneMgr", null, typeof(SceneMgrCustard)).GetComponent<SceneMgrCustard>();
		var player = Obj("Player", null, typeof(PlayerCustard)).GetComponent<PlayerCustard>();
		var ai = Obj("AI", null, typeof(AICustard)).GetComponent<AICustard>();

		var wps = new GameObject[3];
		for (int s = 0; s < 3; s++)
		{
			wps[s] = Obj("WP" + (s + 1), null);
			for (int p = 0; p < 4; p++) At("Point" + p, wps[s].transform, 3 * s - 3 + p % 2, 0, 2 + p / 2);
		}
		string[] names = { "Dipsy", "LaaLaa", "Po", "TinkyWinky" };
		var tubbies = new TeletubbyCustard[4];
		var intros = new CS_TubbyWaypointActivity[4];
		for (int i = 0; i < 4; i++)
		{
			var t = Box(names[i], null, 1.6f * i - 2.4f, 0, 0, 1.2f, typeof(AudioSource), typeof(TeletubbyCustard));
			tubbies[i] = t.GetComponent<TeletubbyCustard>();
			Obj("Bowl", t, typeof(MeshRenderer));
			Clips(Obj(names[i] + "Model", t, typeof(Animation), typeof(CustardTubbyAnimEvents)),
				"Drink:OnDrinkCustard", "Hungry:OnHere", "TakeBowl:OnThankYou", "Mess:OnWhatAMess", "Noonoo:OnNoonoo,OnTubbyLovesNoonoo");
			var w = Box(names[i] + "Intro", null, 0, 0, 2, 1.2f, typeof(Animation), typeof(AudioSource), typeof(CS_TubbyWaypointActivity));
			intros[i] = w.GetComponent<CS_TubbyWaypointActivity>();
			intros[i].wayPointStart1 = wps[0];
			intros[i].wayPointStart2 = wps[1];
			intros[i].wayPointStart3 = wps[2];
			intros[i].decalShadow = Obj(names[i] + "Shadow", null);
			intros[i].shadowHelper = Obj("ShadowHelper", w).transform;
		}

		var machine = At("CustardMachine", null, 20, 0, 0, typeof(Animation), typeof(AudioSource), typeof(CustardMachineAnimEvents),
			typeof(CustardMachineLights), typeof(CustardMachine));
		Clips(machine.gameObject, "Start:OnBtnPressStart,OnStartGurgle", "GetBowl:OnBtnPressOpenDoor,OnOpenDoor,OnBtnPressGetBowl",
			"DropArm:OnBtnPressDropArm,OnDropArm", "GetCustard:OnBtnPressGetCustard,OnGetCustard");
		var cm = machine.GetComponent<CustardMachine>();
		var lights = machine.GetComponent<CustardMachineLights>();
		Box("MachineButton", machine, 0, 0, 0, 1);
		lights.baseLight = Box("BaseLight", machine, 0, -2, 0, 1, typeof(MeshRenderer));
		lights.towerLeftLight = Box("TowerLeftLight", machine, -2, 2, 0, 1, typeof(MeshRenderer));
		lights.towerRightLight = Box("TowerRightLight", machine, 2, 2, 0, 1, typeof(MeshRenderer));
		cm.thisBowlCustard = Stages("BowlCustard", At("Bowl", machine, 0, -1, -1, typeof(MeshRenderer)));
		cm.thisMachineCustard = Stages("MessCustard", machine);
		var robots = new Noonoo[2];
		for (int i = 0; i < 2; i++)
		{
			var n = At(i == 0 ? "Noonoo" : "NoonooIntro", null, 23, 0, 0, typeof(Animation), typeof(AudioSource), typeof(NoonooAnimEvents), typeof(Noonoo));
			Clips(n.gameObject, "Intro:OnTrundle,OnEyesMove", "Enter:OnTrundle", "PrepareBOTTOM:OnEyesMove", "PrepareMIDDLE:OnEyesMove", "PrepareTOP:OnEyesMove",
				"CleanBOTTOM:OnSlurp01,OnSlurp02", "CleanMIDDLE:OnSlurp01,OnSlurp02", "CleanTOP:OnSlurp01,OnSlurp02", "Exit:OnFullTummy,OnTrundle");
			robots[i] = n.GetComponent<Noonoo>();
		}
		cm.noonoo = robots[0];
		cm.ptrLights = lights;
		cm.ptrCamerMgr = camMgr;

		scene.loadingscreenObject = Obj("LoadingScreen", null);
		scene.loadingscreenObject.SetActive(false);
		scene.dipsy = player.dipsy = tubbies[0];
		scene.laalaa = player.laalaa = tubbies[1];
		scene.po = player.po = tubbies[2];
		scene.tinkywinky = player.tinkywinky = tubbies[3];
		scene.dipsyIntro = intros[0];
		scene.laalaaIntro = intros[1];
		scene.poIntro = intros[2];
		scene.tinkywinkyIntro = intros[3];
		scene.custardBowlTablePositions = At("BowlPositions", null, 0, 0, -1);
		scene.custardMachine = cm;
		scene.custardMachineLights = lights;
		scene.noonoo = robots[0];
		scene.noonooIntro = robots[1];
		ai.ptrSceneMgr = scene;
		ai.ptrPlayer = player;
		ai.tubbies = tubbies;

		var gui = Obj("GUI", null, typeof(GUIMgrCustard), typeof(GUIAudioMgr)).GetComponent<GUIMgrCustard>();
		Gui();
		gui.ptrGUIAudioMgr = gui.GetComponent<GUIAudioMgr>();
		gui.btnScriptCamera = (gui.guiBtnCamera = Quad("Camera", null, 440, 30, 60, 50, typeof(Button))).GetComponent<Button>();
		gui.btnScriptDance = (gui.guiBtnDance = Quad("Dance", null, 370, 30, 60, 50, typeof(Button))).GetComponent<Button>();
		gui.btnScriptToMenu = (gui.guiBtnToMenu = Quad("ToMenu", null, 40, 30, 60, 50, typeof(Button))).GetComponent<Button>();
		Quad("GUIGuideTopLeft", null, 30, 290, 50, 50).bIsHidden = true;
		Quad("GUIGuideTopRight", null, 450, 290, 50, 50).bIsHidden = true;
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
