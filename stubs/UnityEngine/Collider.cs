// Stand-in for UnityEngine's Collider, BoxCollider and Rigidbody: boxes with world-space bounds (rotation ignored) for the engine's trigger checks; no physics.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool isTrigger;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// The Rigidbody on this object or the nearest parent that has one.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					Rigidbody body = t.m_GameObject.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// World box: position + center * scale, size * scale.
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 abs = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, abs));
			}
		}
	}

	// Trigger messages need a Rigidbody on one side of the pair, as in the engine; nothing moves it.
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}
}
