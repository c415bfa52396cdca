// Stand-in for the Unity engine, not Unity itself: physics boxes, rendering, sound, animation and
// navigation, each doing the little that the scripts need. The speakers print "sound: <clip>".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>An axis-aligned box of size around the object's position plus center.</summary>
	public class Collider : Component {
		public Vector3 center, size = Vector3.one;
		public bool isTrigger;
		internal HashSet<Collider> touching = new HashSet<Collider>();

		Vector3 min { get { return transform.position + center - size / 2; } }
		Vector3 max { get { return transform.position + center + size / 2; } }
		internal bool Overlaps (Collider o) {
			for (int i = 0; i < 3; i++) if (min[i] > o.max[i] || o.min[i] > max[i]) return false;
			return true;
		}
		/// <summary>Distance along the ray to where it enters the box; not above 0 when it starts inside or misses.</summary>
		internal float Enter (Vector3 origin, Vector3 direction) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (direction[i] == 0) {
					if (origin[i] < min[i] || origin[i] > max[i]) return -1;
					continue;
				}
				float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest solid box within distance on a layer in layerMask.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask = -1) {
			hit = new RaycastHit { distance = distance };
			direction = direction.normalized;
			foreach (Collider c in Engine.Live<Collider>()) {
				if (c.isTrigger || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				float t = c.Enter(origin, direction);
				if (t > 0 && t <= hit.distance) hit = new RaycastHit { point = origin + direction * t, collider = c, distance = t };
			}
			return hit.collider != null;
		}

		/// <summary>Sends OnTriggerEnter(other) to a trigger's object when a solid box comes to overlap it.</summary>
		internal static void Triggers () {
			List<Collider> all = Engine.Live<Collider>();
			foreach (Collider t in all.Where(c => c.isTrigger))
				foreach (Collider o in all.Where(c => !c.isTrigger && c.gameObject != t.gameObject)) {
					if (!t.Overlaps(o)) t.touching.Remove(o);
					else if (t.touching.Add(o)) t.gameObject.SendMessage("OnTriggerEnter", o);
				}
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled); } }
	}

	public class Renderer : Component {
		public Material material = new Material();
		/// <summary>Active, and in front of the main camera within its field of view, seen from above.</summary>
		public bool isVisible {
			get {
				Camera cam = Camera.main;
				if (!cam || !gameObject.activeInHierarchy) return false;
				Vector3 to = transform.position - cam.transform.position, ahead = cam.transform.forward;
				to.y = 0;
				float cos = (to.x * ahead.x + to.z * ahead.z) / (to.magnitude * ahead.magnitude);
				return cos >= Math.Cos(cam.fieldOfView / 2 * Math.PI / 180);
			}
		}
	}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public void SetColor (string property, Color color) { colors[property] = color; }
		public Color GetColor (string property) { return colors.TryGetValue(property, out Color c) ? c : Color.black; }
	}

	public class Shader : Object {
		/// <summary>The global shader properties as last set.</summary>
		public static Dictionary<string, object> globals = new Dictionary<string, object>();
		public static void SetGlobalTexture (string property, Texture value) { globals[property] = value; }
		public static void SetGlobalFloat (string property, float value) { globals[property] = value; }
		public static void SetGlobalColor (string property, Color value) { globals[property] = value; }
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class MovieTexture : Texture {
		public void Play () { Console.WriteLine("movie: " + name); }
	}

	public class Terrain : Behaviour {
		public TerrainData terrainData = new TerrainData();
	}
	public class TerrainData : Object {
		public Vector3 size;
		public float wavingGrassAmount;
	}

	public class Light : Behaviour {}
	public class ParticleSystem : Component {
		public float emissionRate;
	}

	public class AudioClip : Object {
		public float length = 1;
	}
	public static class AudioListener {
		public static float volume = 1;
	}
	public class AudioLowPassFilter : Behaviour {
		public float cutoffFrequency = 5000;
	}
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		float level = 1, start = -1;
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return start >= 0 && clip && (loop || Time.time < start + clip.length); } }
		public void Play () {
			if (!clip) return;
			start = Time.time;
			Console.WriteLine("sound: " + clip.name);
		}
		public void Stop () { start = -1; }
	}

	public class AnimationClip : Object {}
	public class AnimationState {
		public bool enabled;
		public int layer;
		public float speed = 1, weight, normalizedTime;
	}
	/// <summary>A state that CrossFade or Blend enabled plays: its normalizedTime grows by speed each second.</summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }
		public void AddClip (AnimationClip clip, string newName) { states[newName] = new AnimationState(); }
		public void CrossFade (string name, float fadeLength) {
			foreach (AnimationState s in states.Values) {
				if (s.layer == this[name].layer) {
					s.weight = 0;
					s.enabled = false;
				}
			}
			Blend(name, 1);
		}
		public void Blend (string name, float targetWeight) {
			this[name].enabled = true;
			this[name].weight = targetWeight;
		}
		internal protected override void Step () {
			foreach (AnimationState s in states.Values) if (s.enabled) s.normalizedTime += s.speed * Time.deltaTime;
		}
	}

	/// <summary>Walks its object straight toward destination until Stop.</summary>
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public float speed = 3.5f;
		bool stopped;
		public void Stop () { stopped = true; }
		internal protected override void Step () {
			Vector3 way = destination - transform.position;
			float stride = speed * Time.deltaTime;
			if (!stopped) transform.position += way.magnitude <= stride ? way : way.normalized * stride;
		}
	}

	/// <summary>Editor drawing: the matrix and color are kept, nothing is drawn.</summary>
	public static class Gizmos {
		public static Matrix4x4 matrix;
		public static Color color;
		public static void DrawCube (Vector3 center, Vector3 size) {}
		public static void DrawWireCube (Vector3 center, Vector3 size) {}
	}
}
