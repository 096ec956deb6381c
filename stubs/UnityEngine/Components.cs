// A stand-in for the Unity engine: the built-in components the scripts use. They only hold their
// state; nothing moves, renders or plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	// A box of the object's scale around its position; a disabled collider holds no point.
	public class Collider2D : Behaviour
	{
		public bool OverlapPoint(Vector2 point)
		{
			return Overlaps(point, Vector3.zero);
		}

		// Whether a box of the given size around the point meets this one.
		internal bool Overlaps(Vector2 point, Vector3 size)
		{
			Vector3 scale = transform.localScale;
			return enabled && Mathf.Abs(point.x - transform.position.x) <= (Mathf.Abs(scale.x) + Mathf.Abs(size.x)) / 2 &&
				Mathf.Abs(point.y - transform.position.y) <= (Mathf.Abs(scale.y) + Mathf.Abs(size.y)) / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// Only the zero direction is used: the hit is an enabled collider holding the origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (Collider2D collider in Colliders())
			{
				if (collider.OverlapPoint(origin))
					hit.collider = collider;
			}
			return hit;
		}

		internal static List<Collider2D> Colliders()
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject gameObject in GameObject.scene)
			{
				Collider2D collider = gameObject.GetComponent(typeof(Collider2D)) as Collider2D;
				if (gameObject.active && collider != null && collider.enabled)
					colliders.Add(collider);
			}
			return colliders;
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Animation : Behaviour
	{
		// The clip that Play started; the host sets it back to null when the clip ends.
		public string playing;

		public bool isPlaying
		{
			get { return playing != null; }
		}

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	// One screen pixel is one world unit, and the screen's origin lies at the camera's position.
	public class Camera : Behaviour
	{
		// The camera of the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in GameObject.scene)
				{
					if (gameObject.CompareTag("MainCamera"))
						return gameObject.GetComponent(typeof(Camera)) as Camera;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position;
		}
	}
}
