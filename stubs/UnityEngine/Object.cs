// Stand-in for UnityEngine's object model: objects, components and behaviours, with no renderer.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// Copies a prefab with its components' field values; the copy is active.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here; Unity also copies a component's object and
			// returns the copied component.
			var source = (GameObject) original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear ();
			foreach (var component in source.components) {
				// Shallow: a field pointing at the prefab's own parts still points there, where
				// Unity repoints it to the copy.
				var clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform = copy.GetComponent<Transform> ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0) {
			var target = (GameObject) obj;
			if (t <= 0) {
				target.destroyed = true;
			}
			Engine.destroys.Add ((target, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).keep = true;
		}
	}


	public class GameObject : Object {

		public List<Component> components = new List<Component> ();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool destroyed;
		internal bool keep;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			if (component is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			// Only the flag changes; Unity also calls OnEnable or OnDisable.
			activeSelf = value;
		}
	}


	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}


	public class Behaviour : Component {
		public bool enabled = true;
	}


	public class MonoBehaviour : Behaviour {

		internal bool awake;
		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.Run (this, methodName);
		}

		public void StopCoroutine (string methodName) {
			Engine.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		/// <summary>
		/// Calls a method of the game's script by name, private ones too, as the engine does.
		/// </summary>
		internal object Call (string methodName, params object[] args) {
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (this, args);
		}
	}


	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}


	public class RectTransform : Transform {

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}
	}
}
