// Stand-in for the game engine (it can't be had here): cameras, colliders, ray casts, bodies and meshes.
// Nothing is drawn and no physics is simulated.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f;
		public bool orthographic;

		/// <summary>
		/// This stub gives the first active camera with no tag check, unlike Unity, which gives the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(); } }

		private float Half(float z) { return orthographic ? orthographicSize : z * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		private float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = Half(l.z);
			return new Vector3((l.x / (h * Aspect) + 1) * Screen.width / 2, (l.y / h + 1) * Screen.height / 2, l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float h = Half(s.z);
			var l = new Vector3((2 * s.x / Screen.width - 1) * h * Aspect, (2 * s.y / Screen.height - 1) * h, s.z);
			return transform.position + transform.rotation * l;
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			var a = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			return new Ray(a, ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane + 1)) - a);
		}
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>
		/// Only BoxColliders are tested here, by a slab test on each box's bounds that keeps the
		/// nearest hit, with no layer mask, unlike Unity's Raycast, which tests every kind of
		/// collider.
		/// </summary>
		public static bool Raycast(Ray r, out RaycastHit hit, float dist = float.PositiveInfinity)
		{
			hit = default;
			foreach (var c in Engine.Active<BoxCollider>())
			{
				Bounds b = c.bounds;
				float lo = 0, hi = dist;
				for (int i = 0; i < 3 && lo <= hi; i++)
				{
					float o = r.origin[i], d = r.direction[i];
					if (MathF.Abs(d) < 1e-7f) { if (o < b.min[i] || o > b.max[i]) hi = -1; continue; }
					float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
					lo = MathF.Max(lo, MathF.Min(t1, t2));
					hi = MathF.Min(hi, MathF.Max(t1, t2));
				}
				if (lo <= hi) { hit = new RaycastHit { collider = c, point = r.GetPoint(lo), distance = lo }; dist = lo; }
			}
			return hit.collider != null;
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		private bool sleeping;
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
	}

	public class SpringJoint : Component
	{
	}

	public class Collision
	{
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public Bounds bounds;

		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = default; return; }
			var lo = new Vector3(vertices.Min(v => v.x), vertices.Min(v => v.y), vertices.Min(v => v.z));
			var hi = new Vector3(vertices.Max(v => v.x), vertices.Max(v => v.y), vertices.Max(v => v.z));
			bounds = new Bounds((lo + hi) / 2, hi - lo);
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}
}
