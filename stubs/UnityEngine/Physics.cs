// Stand-in for the Unity engine (not Unity's code): Physics.Raycast against box colliders, Collider,
// BoxCollider, Rigidbody and Collision. Nothing is simulated.
namespace UnityEngine
{
	/// <summary>Ray casts against the scene's box colliders.</summary>
	public static class Physics
	{
		/// <summary>
		/// The nearest enabled BoxCollider of an active object whose layer is in layerMask that the ray enters
		/// within maxDistance, tested against its world axis-aligned bounds. A box the ray starts inside is not
		/// hit, as in Unity.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 origin = ray.origin;
			Vector3 direction = ray.direction.normalized;
			bool found = false;
			float nearest = maxDistance;
			foreach (GameObject gameObject in GameObject.SceneObjects())
			{
				if ((layerMask & (1 << gameObject.layer)) == 0 || !gameObject.activeInHierarchy)
				{
					continue;
				}
				foreach (Component component in gameObject.mComponents)
				{
					BoxCollider box = component as BoxCollider;
					float distance;
					if (box == null || !box.enabled || !HitBox(origin, direction, box.bounds, out distance) || distance > nearest)
					{
						continue;
					}
					found = true;
					nearest = distance;
					hitInfo.collider = box;
					hitInfo.transform = box.transform;
					hitInfo.distance = distance;
					hitInfo.point = origin + direction * distance;
				}
			}
			return found;
		}

		/// <summary>Where the ray enters the box (slab test); false when it misses, or starts inside or past it.</summary>
		private static bool HitBox(Vector3 origin, Vector3 direction, Bounds box, out float distance)
		{
			Vector3 min = box.min;
			Vector3 max = box.max;
			float enter = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			distance = 0f;
			if (!Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit)
				|| !Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit)
				|| !Slab(origin.z, direction.z, min.z, max.z, ref enter, ref exit)
				|| enter > exit || enter < 0f)
			{
				return false;
			}
			distance = enter;
			return true;
		}

		private static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0f)
			{
				return origin >= min && origin <= max;
			}
			float t1 = (min - origin) / direction;
			float t2 = (max - origin) / direction;
			enter = Mathf.Max(enter, Mathf.Min(t1, t2));
			exit = Mathf.Min(exit, Mathf.Max(t1, t2));
			return true;
		}
	}

	/// <summary>A physics shape of an object.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>The world axis-aligned box around the shape.</summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	/// <summary>A box shape, center and size in the object's space.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;

		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>Center and size scaled by the object's lossyScale, placed at its position (rotation ignored).</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 worldSize = Vector3.Scale(size, scale);
				worldSize = new Vector3(Mathf.Abs(worldSize.x), Mathf.Abs(worldSize.y), Mathf.Abs(worldSize.z));
				return new Bounds(transform.position + Vector3.Scale(center, scale), worldSize);
			}
		}
	}

	/// <summary>A physics body; a plain stand-in: nothing moves it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass { get; set; }

		public Vector3 velocity { get; set; }
	}

	/// <summary>What a collision message reports.</summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
	}
}
