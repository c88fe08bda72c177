// Stand-in for Unity's 2D physics, camera and mouse input (UnityEngine): box colliders, raycasts
// at a point, rigidbodies that move and fall, trigger messages, Camera.main and Input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box collider: size and offset in the object's own units.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal void Box(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale;
			Vector2 half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			Vector2 centre = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
			min = centre - half;
			max = centre + half;
		}

		public bool OverlapPoint(Vector2 point)
		{
			Box(out Vector2 min, out Vector2 max);
			return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
		}

		internal bool Live { get { return !destroyed && enabled && gameObject.inScene && gameObject.activeInHierarchy; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;

		/// <summary>A force applied over one step: the velocity changes by force / mass x step.</summary>
		public void AddForceAtPosition(Vector2 force, Vector2 position)
		{
			velocity = velocity + force * (Time.deltaTime / mass);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public static readonly Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Clear() { touching = new HashSet<(Collider2D, Collider2D)>(); }

		static IEnumerable<Collider2D> Colliders()
		{
			return Engine.Objects().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
		}

		static int Order(Collider2D c)
		{
			SpriteRenderer r = c.GetComponentInChildren<SpriteRenderer>();
			return r == null ? 0 : r.sortingOrder;
		}

		/// <summary>With a zero direction: the topmost enabled collider under the point, or none.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D best = Colliders().Where(c => c.OverlapPoint(origin))
				.OrderByDescending(Order).ThenByDescending(c => c.GetInstanceID()).FirstOrDefault();
			return new RaycastHit2D { collider = best };
		}

		/// <summary>Moves the rigidbodies, then sends the trigger messages.</summary>
		internal static void Simulate()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody2D body in Engine.Objects().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
			{
				if (body.destroyed) continue;
				body.velocity = body.velocity + gravity * (body.gravityScale * dt);
				if (body.velocity != Vector2.zero) body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
			}
			List<Collider2D> all = Colliders().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			Rigidbody2D[] bodies = all.Select(c => c.gameObject.GetComponentInParent<Rigidbody2D>()).ToArray();
			Vector2[] min = new Vector2[all.Count], max = new Vector2[all.Count];
			for (int i = 0; i < all.Count; i++) all[i].Box(out min[i], out max[i]);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					// Colliders of one body don't touch each other, nor do two without a body.
					if (ReferenceEquals(bodies[i], bodies[j])) continue;
					if (min[i].x <= max[j].x && min[j].x <= max[i].x && min[i].y <= max[j].y && min[j].y <= max[i].y)
						now.Add(Key(all[i], all[j]));
				}
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Send(pair, "OnTriggerExit2D");
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Send(pair, "OnTriggerEnter2D");
			foreach (var pair in now.ToList()) Send(pair, "OnTriggerStay2D");
			touching = now;
		}

		static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b)
		{
			return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
		}

		// A pair that parts because a collider was turned off or destroyed still tells the other side.
		static void Send((Collider2D, Collider2D) pair, string message)
		{
			if (!pair.Item1.destroyed) Engine.Broadcast(pair.Item1.gameObject, message, pair.Item2);
			if (!pair.Item2.destroyed) Engine.Broadcast(pair.Item2.gameObject, message, pair.Item1);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	/// <summary>An orthographic camera: a screen point is the world point with the same x and y.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, transform.position.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public static class Input
	{
		internal static Vector3 position;
		internal static bool down;
		internal static bool up;
		internal static GameObject target;

		internal static void Clear()
		{
			position = Vector3.zero;
			down = up = false;
			target = null;
		}

		public static Vector3 mousePosition { get { return position; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}
}
