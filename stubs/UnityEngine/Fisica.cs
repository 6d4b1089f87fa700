// Stand-in for Unity 4's 2D physics as the game's scripts use it: circle colliders, bodies that keep a
// velocity, overlap messages, Raycast, Linecast and layers. No solver: nothing pushes anything apart, and
// the ground only stops what falls onto it.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public float gravityScale = 1;
		internal bool dormido;

		// Unity's default force mode: the force acts over one fixed physics step of 0.02 s.
		public void AddForce(Vector2 force) { velocity = velocity + force * (0.02f / mass); dormido = false; }
		public void AddTorque(float torque) { angularVelocity += torque * 0.02f / mass; dormido = false; }
		public void Sleep() { velocity = Vector2.zero; angularVelocity = 0; dormido = true; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		static readonly string[] nombres = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground", "Enemigo" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(nombres, layerName); }
	}

	public static class Physics2D
	{
		internal static HashSet<int> ignorados = new HashSet<int>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignorados.Add(Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2));
		}

		static bool Ignorado(Collider2D a, Collider2D b)
		{
			int x = a.gameObject.layer, y = b.gameObject.layer;
			return ignorados.Contains(Math.Min(x, y) * 32 + Math.Max(x, y));
		}

		static IEnumerable<CircleCollider2D> Activos()
		{
			return Host.Todos<CircleCollider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy);
		}

		/// <summary>The collider that contains the point (the nearest to the camera where several do).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			CircleCollider2D hit = Activos().Where(c => Vector2.Distance(c.transform.position, origin) <= c.radius)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			return new RaycastHit2D { collider = hit };
		}

		/// <summary>The first collider on the masked layers that the segment crosses.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			Vector2 d = end - start;
			float largo2 = d.x * d.x + d.y * d.y;
			CircleCollider2D mejor = null;
			float mejorT = float.MaxValue;
			foreach (CircleCollider2D c in Activos()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector2 p = c.transform.position;
				float t = largo2 == 0 ? 0 : Mathf.Clamp01(((p.x - start.x) * d.x + (p.y - start.y) * d.y) / largo2);
				if (Vector2.Distance(start + d * t, p) <= c.radius && t < mejorT) { mejor = c; mejorT = t; }
			}
			return new RaycastHit2D { collider = mejor };
		}

		static bool Tocan(CircleCollider2D a, CircleCollider2D b)
		{
			return Vector2.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
		}

		/// <summary>Whether a solid collider of the body touches a solid collider with no body of its own (the ground) on a layer that collides.</summary>
		static bool EnElSuelo(Rigidbody2D rb, CircleCollider2D[] solidos)
		{
			return solidos.Where(a => a.gameObject == rb.gameObject)
				.Any(a => solidos.Any(b => !b.rigidbody2D && !Ignorado(a, b) && Tocan(a, b)));
		}

		/// <summary>One physics step: gravity pulls the bodies that are awake, what falls onto the ground stops falling there, they move by their velocity, and colliders that start to overlap get their messages.</summary>
		internal static void Paso(HashSet<Tuple<Collider2D, Collider2D>> contactos)
		{
			CircleCollider2D[] todos = Activos().ToArray(), solidos = todos.Where(c => !c.isTrigger).ToArray();
			foreach (Rigidbody2D rb in Host.Todos<Rigidbody2D>())
				if (rb.gameObject.activeInHierarchy && !rb.dormido) {
					rb.velocity.y -= 9.81f * rb.gravityScale * Time.deltaTime;
					if (rb.velocity.y < 0 && EnElSuelo(rb, solidos)) rb.velocity.y = 0;
					rb.transform.Translate(rb.velocity * Time.deltaTime);
				}
			HashSet<Tuple<Collider2D, Collider2D>> ahora = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < todos.Length; i++)
				for (int j = i + 1; j < todos.Length; j++) {
					CircleCollider2D a = todos[i], b = todos[j];
					if (a.gameObject == b.gameObject || Ignorado(a, b)) continue;
					if (!Tocan(a, b)) continue;
					Tuple<Collider2D, Collider2D> par = Tuple.Create<Collider2D, Collider2D>(a, b);
					ahora.Add(par);
					if (contactos.Contains(par)) continue;
					Tocar(a, b);
					Tocar(b, a);
				}
			contactos.Clear();
			contactos.UnionWith(ahora);
		}

		static void Tocar(Collider2D a, Collider2D b)
		{
			if (!a || !b) return;
			if (a.isTrigger || b.isTrigger) Host.Mensaje(a.gameObject, "OnTriggerEnter2D", b, true);
			else Host.Mensaje(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b }, true);
		}
	}
}
