// Stand-in for the Unity engine: the built-in components the game reads (colliders, renderers,
// camera, particles and audio). Nothing is drawn and no sound is made; each keeps the state a
// player would see and shows it in ToString.
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}

	// A trigger box: its size in the object's local space, centred on the object.
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal void Bounds (out Vector3 min, out Vector3 max) {
			Transform t = transform;
			Vector3 scale = Vector3.one;
			for (Transform p = t; p != null; p = p.parent) scale = Vector3.Scale(scale, p.localScale);
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++) {
				Vector3 corner = new Vector3((i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2);
				Vector3 w = t.position + t.rotation * Vector3.Scale(scale, corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}

		public override string ToString () { return "BoxCollider enabled=" + enabled + " size=" + size; }
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public override string ToString () { return GetType().Name + " enabled=" + enabled + " color=" + material.color; }
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
		public override string ToString () { return "SpriteRenderer enabled=" + enabled + " color=" + color; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		public override string ToString () { return "Camera orthographicSize=" + orthographicSize; }
	}

	public class ParticleSystem : Component { }

	// A blank placeholder: a name and a length in seconds.
	public class AudioClip : Object {
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1f;
		float endTime;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
			endTime = Time.time + (clip == null ? 0f : clip.length);
		}

		public void Stop () { isPlaying = false; }

		// A clip that is not looping stops by itself once its length has passed.
		void Update () {
			if (isPlaying && !loop && Time.time >= endTime) isPlaying = false;
		}

		public override string ToString () {
			return string.Format("AudioSource clip={0} playing={1} mute={2} loop={3} volume={4:0.00}", clip == null ? "none" : clip.name, isPlaying, mute, loop, volume);
		}
	}
}
