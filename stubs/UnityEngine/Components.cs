// Stand-in for the Unity engine's built-in components (audio, animator, camera, canvas, light,
// renderers, rigidbody and colliders): they hold their state and print what a player would see or
// hear. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		/// <summary>
		/// Volume and volumeScale are ignored here and only the clip name is printed, while Unity
		/// plays the sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("[sound] " + clip.name);
		public void Play() => Console.WriteLine("[sound] " + clip.name);
		public void Stop() => Console.WriteLine("[sound] stop " + clip.name);
	}

	public class Animator : Behaviour {
		public float speed = 1;
		// Given by the example: while the bool parameter is true, the animator moves to the state.
		internal Dictionary<string, string> transitions = new Dictionary<string, string>();
		Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
		public bool GetBool(string name) => parameters.GetValueOrDefault(name) != 0;
		public void SetInteger(string name, int value) => parameters[name] = value;
		/// <summary>
		/// Here a transition lasts for as long as a mapped bool stays true, unlike Unity, where it
		/// ends after its set duration.
		/// </summary>
		public bool IsInTransition(int layerIndex) => next() != null;
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = next() };

		string next() => transitions.FirstOrDefault(t => GetBool(t.Key)).Value;

		internal override Component copy(GameObject owner) {
			var c = (Animator)base.copy(owner);
			c.parameters = new Dictionary<string, int>();
			return c;
		}
	}

	public struct AnimatorStateInfo {
		internal string name;
		public bool IsName(string name) => this.name == name;
	}

	public class Camera : Behaviour {
		public float aspect;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Canvas : Behaviour { }

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class MeshRenderer : Behaviour { }

	public class TrailRenderer : Behaviour {
		public string sortingLayerName;
		public int sortingOrder;
	}

	public enum ForceMode { Force, Acceleration }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		internal HashSet<BoxCollider> touching = new HashSet<BoxCollider>();

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * Time.fixedDeltaTime;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		internal override Component copy(GameObject owner) {
			var c = (Rigidbody)base.copy(owner);
			c.velocity = new Vector3(0, 0, 0);
			c.touching = new HashSet<BoxCollider>();
			return c;
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public Collider collider;
	}
}
