// Stands in for the Unity engine's built-in components: camera, animator, sprite renderer, audio source,
// 2D physics as plain state (no simulation), and the immediate-mode GUI button.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 5;

		/// <summary>
		/// The enabled camera on the live object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return EngineLoop.LiveObjects().Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	/// <summary>
	/// Plays no animation: it keeps the state last played.
	/// </summary>
	public class Animator : Behaviour
	{
		string state;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0)
		{
			state = stateName;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	/// <summary>
	/// The speaker's stand-in: a clip played is written to the log by name.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log(clip == null ? "PlayOneShot was called with a null AudioClip" : "Audio " + clip.name);
		}
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public enum CollisionDetectionMode2D { Discrete, Continuous }

	public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }

	/// <summary>
	/// Physics as plain state: nothing moves by itself. A force changes the velocity by force / mass
	/// over one 0.02 s step.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;
		public CollisionDetectionMode2D collisionDetectionMode;
		public RigidbodyInterpolation2D interpolation;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public float gravityScale = 1;
		public Vector2 velocity;
		public float rotation;

		public void AddForce(Vector2 force)
		{
			velocity += force / mass * 0.02f;
		}

		public void AddForceAtPosition(Vector2 force, Vector2 position)
		{
			AddForce(force);
		}
	}

	public class PhysicsMaterial2D : Object
	{
		public float friction = 0.4f;
		public float bounciness;
	}

	public class Collider2D : Behaviour
	{
		public PhysicsMaterial2D sharedMaterial;
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public struct JointAngleLimits2D
	{
		public float min;
		public float max;
	}

	public class HingeJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public Vector2 anchor;
		public bool useLimits;
		public JointAngleLimits2D limits;
		public bool autoConfigureConnectedAnchor = true;
	}

	/// <summary>
	/// The contact that physics would report: the host makes it around the other object and delivers it
	/// with SendMessage("OnCollisionEnter2D", collision).
	/// </summary>
	public class Collision2D
	{
		public readonly GameObject gameObject;

		public Collision2D(GameObject other)
		{
			gameObject = other;
		}

		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider { get { return gameObject.GetComponent<Collider2D>(); } }
	}

	/// <summary>
	/// A button is true in the OnGUI pass after the host clicked a point inside its rect
	/// (EngineLoop.ClickAt).
	/// </summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return EngineLoop.Clicked(position);
		}
	}
}
