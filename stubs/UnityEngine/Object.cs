// Stand-in for the Unity engine, not Unity itself: objects, components, scripts and the transform
// hierarchy that the scripts call. Rotation is about the vertical axis only (localEulerAngles.y).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static void Destroy (Object o) { Destroy(o, 0); }
		public static void Destroy (Object o, float t) { Engine.Destroy(o, t); }
		public static Object[] FindObjectsOfType (Type type) {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
		}
		public override string ToString () { return name; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public Transform transform;
		public int layer;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActiveRecursively (bool state) {
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy) Engine.Wake(m);
			return c;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent (Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		/// <summary>
		/// Includes components of inactive and destroyed objects, unlike Unity, whose parameterless
		/// overload skips inactive GameObjects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>Calls the named method on every script of this object.</summary>
		public void SendMessage (string method, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Call(m, method, value);
		}
		/// <summary>
		/// The options argument is ignored; in Unity, RequireReceiver logs an error when no script
		/// on the object has the method.
		/// </summary>
		public void SendMessage (string method, SendMessageOptions options) { SendMessage(method); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Light light { get { return gameObject.light; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		/// <summary>The engine's own work for this component once a step (animation, navigation).</summary>
		internal protected virtual void Step () {}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();

		public void StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine };
			routines.Add(c);
			Engine.Resume(this, c);
		}
		public void StartCoroutine (string method) { StartCoroutine((IEnumerator)Engine.Call(this, method, null)); }
		public void StopAllCoroutines () { routines.Clear(); }
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal float until;
		internal int frame;
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
		float yaw { get { return localEulerAngles.y + (parent == null ? 0 : parent.yaw); } }
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition); }
			set { localPosition = parent == null ? value : Vector3.Turn(value - parent.position, -parent.yaw); }
		}
		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }
		public Vector3 right { get { return TransformDirection(Vector3.right); } }
		public Vector3 TransformDirection (Vector3 direction) { return Vector3.Turn(direction, yaw); }
		/// <summary>
		/// Matches only direct children by their exact name, while Unity's Transform.Find also
		/// accepts slash-separated paths.
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault(c => c.name == name); }
		/// <summary>
		/// The up argument is ignored here, while Unity uses it to orient the transform's up
		/// direction.
		/// </summary>
		public void LookAt (Vector3 target, Vector3 up) {
			Vector3 d = target - position;
			if (d.x != 0 || d.z != 0) localEulerAngles.y += (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI) - yaw;
		}
		/// <summary>Moves along this transform's own axes.</summary>
		public void Translate (float x, float y, float z) { position += TransformDirection(new Vector3(x, y, z)); }
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { x = right, y = Vector3.up, z = forward, position = position }; } }
	}
}
