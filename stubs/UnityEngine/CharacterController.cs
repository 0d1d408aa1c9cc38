// A stand-in for the Unity engine API, not the engine: a character controller with plain box
// collision against the box colliders of active objects, and no slopes, steps or skin.
namespace UnityEngine
{
	public enum CollisionFlags
	{
		CollidedSides = 1,
		CollidedAbove = 2,
		CollidedBelow = 4,
	}

	/// <summary>
	/// A box of the engine's default size (height 2, radius 0.5) centred on the transform.
	/// </summary>
	public class CharacterController : Component
	{
		private static readonly float[] HalfSize = { 0.5f, 1f, 0.5f };

		/// <summary>
		/// Whether the last Move collided below.
		/// </summary>
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Moves along x, then y, then z, stopping each axis flush against the nearest box in the
		/// way; touching is no overlap.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = 0;
			float[] position = { transform.position.x, transform.position.y, transform.position.z };
			float[] delta = { motion.x, motion.y, motion.z };
			for( int axis = 0; axis < 3; ++axis )
			{
				if( delta[axis] == 0 )
				{
					continue;
				}
				position[axis] += delta[axis];
				foreach( BoxCollider box in BoxCollider.all )
				{
					if( !box.gameObject.activeSelf )
					{
						continue;
					}
					Vector3 center = box.transform.position;
					Vector3 half = box.size * 0.5f;
					float[] min = { center.x - half.x, center.y - half.y, center.z - half.z };
					float[] max = { center.x + half.x, center.y + half.y, center.z + half.z };
					bool overlaps = true;
					for( int k = 0; k < 3; ++k )
					{
						overlaps &= position[k] - HalfSize[k] < max[k] && position[k] + HalfSize[k] > min[k];
					}
					if( !overlaps )
					{
						continue;
					}
					if( delta[axis] > 0 )
					{
						position[axis] = min[axis] - HalfSize[axis];
						flags |= axis == 1 ? CollisionFlags.CollidedAbove : CollisionFlags.CollidedSides;
					}
					else
					{
						position[axis] = max[axis] + HalfSize[axis];
						flags |= axis == 1 ? CollisionFlags.CollidedBelow : CollisionFlags.CollidedSides;
					}
				}
			}
			transform.position = new Vector3(position[0], position[1], position[2]);
			isGrounded = (flags & CollisionFlags.CollidedBelow) != 0;
			return flags;
		}
	}
}
