// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that src/, example/ and tests/ call. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool dead;
		public virtual string name { get; set; }
		internal virtual bool destroyed => dead;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = source.clone();
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var script in copy.scripts(true).ToList()) {
				if (!script.destroyed) Engine.run(script, "Awake", null);
			}
			return original is GameObject ? copy : copy.components.First(c => c.GetType() == original.GetType());
		}

		public static void Destroy(Object obj, float t = 0) {
			if (t > 0) {
				Engine.destroys.Add((obj, Time.time + t));
			} else {
				// Removal happens at once here and only a GameObject can be passed, while Unity
				// destroys at the end of the frame and also accepts a component.
				var go = (GameObject)obj;
				go.transform.parent = null;
				go.remove();
			}
		}

		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (var c in components) {
				if (c is T t) return t;
			}
			return default;
		}

		public T GetComponentInChildren<T>() {
			var found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (var script in scripts(false).ToList()) {
				received |= Engine.run(script, methodName, value);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(g => g.tag == tag);

		internal IEnumerable<MonoBehaviour> scripts(bool withChildren) {
			var own = components.OfType<MonoBehaviour>();
			return withChildren ? own.Concat(transform.children.SelectMany(c => c.gameObject.scripts(true))) : own;
		}

		internal GameObject clone() {
			var copy = new GameObject(name) { tag = tag };
			copy.components = components.Select(c => c.copy(copy)).ToList();
			foreach (var child in transform.children) child.gameObject.clone().transform.parent = copy.transform;
			return copy;
		}

		internal void remove() {
			dead = true;
			Engine.objects.Remove(this);
			foreach (var child in transform.children) child.gameObject.remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool destroyed => dead || gameObject.dead;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		// Engine components keep their settings in a copy; Instantiate hands it to the clone.
		internal virtual Component copy(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		public void StartCoroutine(IEnumerator routine) => Engine.resume(this, routine);

		// A cloned script starts fresh, with the public fields of the original.
		internal override Component copy(GameObject owner) {
			// Only public fields are carried over here, while Unity's Instantiate also copies
			// fields marked SerializeField.
			var c = (MonoBehaviour)Activator.CreateInstance(GetType());
			foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(c, f.GetValue(this));
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A parent's position does not carry its children here, while in Unity children move with
		/// their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform Find(string name) => children.Find(c => c.name == name);
		/// <summary>
		/// Rotation and scale are ignored here, unlike Unity's TransformPoint.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point) => position + point;

		internal override Component copy(GameObject owner) {
			var c = (Transform)base.copy(owner);
			c.children = new List<Transform>();
			c.parentTransform = null;
			return c;
		}
	}
}
