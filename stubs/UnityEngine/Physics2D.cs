// Stand-in for the Unity engine's 2D physics (UnityEngine). Plain, no simulation: bodies keep their
// velocity and settings, and Physics2D.Raycast tests a segment against enabled box colliders.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			// Unity's AddForce changes only Dynamic bodies; this stub ignores bodyType, so
			// Kinematic and Static bodies gain velocity too.
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}
	}

	public class ConstantForce2D : Behaviour
	{
		public Vector2 force;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class PolygonCollider2D : Collider2D { }

	public struct ContactPoint2D
	{
		public Vector2 point;
		public Vector2 normal;
	}

	/// <summary>What the object that receives OnCollisionEnter2D touched.</summary>
	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public Transform transform => collider?.transform;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		/// <summary>
		/// The nearest enabled BoxCollider2D, on a layer in layerMask, whose box the segment from
		/// origin along direction for distance crosses.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 dir = direction / direction.magnitude;
			RaycastHit2D best = default;
			foreach (BoxCollider2D box in EngineHost.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
				.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToArray())
			{
				// Unlike Unity, this stub tests only BoxCollider2D, so other shapes such as
				// PolygonCollider2D are never hit, and it ignores the transform's rotation and
				// scale, treating each box as axis-aligned.
				Vector2 centre = (Vector2)box.transform.position + box.offset;
				float enter = 0f, leave = distance;
				bool misses = false;
				for (int axis = 0; axis < 2 && !misses; axis++)
				{
					float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
					float lo = (axis == 0 ? centre.x : centre.y) - (axis == 0 ? box.size.x : box.size.y) / 2;
					float hi = lo + (axis == 0 ? box.size.x : box.size.y);
					if (System.Math.Abs(d) < 1e-9f)
						misses = o < lo || o > hi;
					else
					{
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						enter = System.Math.Max(enter, System.Math.Min(t1, t2));
						leave = System.Math.Min(leave, System.Math.Max(t1, t2));
						misses = enter > leave;
					}
				}
				if (!misses && (best.collider == null || enter < best.distance))
					best = new RaycastHit2D { collider = box, distance = enter, point = origin + dir * enter };
			}
			return best;
		}
	}
}
