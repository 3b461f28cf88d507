// Stand-in for Unity 4's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D, Collision2D, Physics2D,
// LayerMask), written for Pixel Wizard's scripts; not Box2D. Bodies fall and move by their velocity and stop
// against solid boxes that have no body; touching boxes send the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		internal Vector2 force;

		// Applied at the next physics step, as in Unity.
		public void AddForce(Vector2 force) { this.force = this.force + force; }
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;

		internal Vector2 Center { get { Vector3 s = transform.localScale; return new Vector2(transform.position.x + center.x * Math.Abs(s.x), transform.position.y + center.y * Math.Abs(s.y)); } }
		internal Vector2 Half { get { Vector3 s = transform.localScale; return new Vector2(size.x * Math.Abs(s.x) / 2f, size.y * Math.Abs(s.y) / 2f); } }

		// How far the two boxes overlap on each axis; negative where there is a gap.
		internal Vector2 Overlap(BoxCollider2D other)
		{
			Vector2 a = Center, b = other.Center, ha = Half, hb = other.Half;
			return new Vector2(ha.x + hb.x - Math.Abs(a.x - b.x), ha.y + hb.y - Math.Abs(a.y - b.y));
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D
	{
		const float Gravity = -9.81f, Touch = 1e-3f;
		internal static HashSet<Tuple<Collider2D, Collider2D, bool>> contacts = new HashSet<Tuple<Collider2D, Collider2D, bool>>();

		static List<BoxCollider2D> Boxes() { return Engine.components.OfType<BoxCollider2D>().Where(c => c.gameObject.activeInHierarchy).ToList(); }

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Boxes().FirstOrDefault(c =>
			{
				Vector2 d = c.Center, h = c.Half;
				float dx = Math.Max(Math.Abs(point.x - d.x) - h.x, 0f), dy = Math.Max(Math.Abs(point.y - d.y) - h.y, 0f);
				return (layerMask & 1 << c.gameObject.layer) != 0 && dx * dx + dy * dy <= radius * radius;
			});
		}

		public static Collider2D OverlapPoint(Vector2 point, int layerMask) { return OverlapCircle(point, 0f, layerMask); }

		internal static void Step()
		{
			List<BoxCollider2D> boxes = Boxes();
			float dt = Time.fixedDeltaTime;
			List<Rigidbody2D> bodies = Engine.components.OfType<Rigidbody2D>().Where(b => b.gameObject.activeInHierarchy).ToList();
			var moving = new HashSet<GameObject>(bodies.Select(b => b.gameObject));
			foreach (Rigidbody2D body in bodies)
			{
				body.velocity = body.velocity + body.force * dt;
				body.force = Vector2.zero;
				body.velocity.y += Gravity * body.gravityScale * dt;
				Transform t = body.transform;
				t.position = t.position + new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0f);
				foreach (BoxCollider2D mine in boxes.Where(b => b.gameObject == body.gameObject && !b.isTrigger))
					foreach (BoxCollider2D wall in boxes.Where(b => !b.isTrigger && !moving.Contains(b.gameObject)))
					{
						Vector2 o = mine.Overlap(wall);
						if (o.x <= 0f || o.y <= 0f) continue;
						Vector3 p = t.position;
						if (o.x < o.y) { p.x += mine.Center.x >= wall.Center.x ? o.x : -o.x; body.velocity.x = 0f; }
						else { p.y += mine.Center.y >= wall.Center.y ? o.y : -o.y; body.velocity.y = 0f; }
						t.position = p;
					}
			}

			var now = new HashSet<Tuple<Collider2D, Collider2D, bool>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || !(moving.Contains(a.gameObject) || moving.Contains(b.gameObject))) continue;
					Vector2 o = a.Overlap(b);
					if (o.x >= -Touch && o.y >= -Touch) now.Add(Tuple.Create<Collider2D, Collider2D, bool>(a, b, a.isTrigger || b.isTrigger));
				}
			// Only trigger contacts get an exit message. This stub sends no OnCollisionExit2D and
			// no Stay messages, both of which Unity sends.
			foreach (var c in contacts.Where(c => c.Item3 && !now.Contains(c) && c.Item1.gameObject.activeInHierarchy && c.Item2.gameObject.activeInHierarchy).ToList())
			{
				Engine.SendAll(c.Item1.gameObject, "OnTriggerExit2D", c.Item2);
				Engine.SendAll(c.Item2.gameObject, "OnTriggerExit2D", c.Item1);
			}
			foreach (var c in now.Where(c => !contacts.Contains(c)).ToList())
			{
				if (c.Item3) { Engine.SendAll(c.Item1.gameObject, "OnTriggerEnter2D", c.Item2); Engine.SendAll(c.Item2.gameObject, "OnTriggerEnter2D", c.Item1); }
				else
				{
					Engine.SendAll(c.Item1.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = c.Item2.gameObject });
					Engine.SendAll(c.Item2.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = c.Item1.gameObject });
				}
			}
			contacts = now;
		}
	}
}
