// Stand-in for Unity's built-in components and assets: Camera, Rigidbody, Collider, Collision,
// GUIText, TextAsset, AudioSource, AudioClip. Nothing renders or sounds; what would play is printed.
using System;

namespace UnityEngine
{
	/// <summary>A 60-degree perspective camera on the fixed Screen.</summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		const float FieldOfView = 60;

		/// <summary>The first active camera tagged "MainCamera", or null.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Host.Objects) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		/// <summary>x and y run 0 to 1 across the screen; z is the depth along the camera's forward axis.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float h = p.z * Mathf.Sin(FieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(FieldOfView * Mathf.Deg2Rad / 2);
			float w = h * Screen.width / Screen.height;
			return new Vector3(0.5f + p.x / w / 2, 0.5f + p.y / h / 2, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public enum ForceMode { Force, Impulse }

	/// <summary>Holds a velocity; it does not move its object.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>Adds to the velocity away from the explosion, fading to nothing at radius; the
		/// upwards modifier lowers the explosion's centre so the push lifts.</summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			Vector3 d = transform.position - position;
			if (d.magnitude > radius) return;
			velocity += (d + Vector3.up * upwardsModifier).normalized * force * (1 - d.magnitude / radius);
		}
	}

	/// <summary>A box of the given size around its transform, axis-aligned.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }

		/// <summary>The nearest active collider that the ray meets within maxDistance, or null.</summary>
		public static Collider Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Collider nearest = null;
			foreach (GameObject go in Host.Objects) {
				Collider c = go.GetComponent<Collider>();
				if (c == null || !go.activeInHierarchy) continue;
				float near = 0, far = maxDistance;
				Bounds b = c.bounds;
				for (int i = 0; i < 3 && near <= far; i++) {
					if (Mathf.Abs(direction[i]) < 1e-6f) {
						if (origin[i] < b.min[i] || origin[i] > b.max[i]) near = far + 1;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far) {
					nearest = c;
					maxDistance = near;
				}
			}
			return nearest;
		}
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		/// <summary>A blank clip of that name.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Console.WriteLine("AudioSource > play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : string.Empty));
		}
	}
}
