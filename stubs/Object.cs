// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, with only the
// members the game's scripts call. It is not the engine; Host.cs plays the Unity player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		[NonSerialized] internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null and tests false, as in Unity.
		static bool Dead (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead(o); }

		public static void Destroy (Object obj) {
			if (obj) Host.doomed.Add(obj);
		}

		public static void Destroy (Object obj, float t) {
			Host.StartRoutine(null, Host.After(t, () => Destroy(obj)));
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here, and only its own components: children are not
			// copied. Unity also takes a component, returning that component's copy, and clones
			// the whole hierarchy.
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.active = from.active;
			var map = new Dictionary<Object, Object> { { from, copy } };
			foreach (var c in from.components)
				map[c] = c is Transform ? copy.transform : copy.Add(c.GetType());
			foreach (var c in from.components)
				Host.Copy(c, (Component)map[c], map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var b in copy.components.OfType<MonoBehaviour>().ToList())
				Host.Call(b, "Awake");
			return copy;
		}

		public static Object FindObjectOfType (Type type) {
			return Host.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, inScene = true;

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Add(typeof(Transform));
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		internal Component Add (Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T> () where T : Component {
			var c = Add(typeof(T));
			if (inScene && !Host.building) Host.Call(c, "Awake");
			return (T)c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName) {
			Host.Send(this, methodName);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.Objects().Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		[NonSerialized] GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T>();
		}

		public void SendMessage (string methodName) {
			owner.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool started;

		public void StartCoroutine (string methodName) {
			StartCoroutine((IEnumerator)Host.Call(this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.StartRoutine(this, routine);
		}

		public void Invoke (string methodName, float time) {
			Host.StartRoutine(this, Host.After(time, () => Host.Call(this, methodName)));
		}
	}

	public class Transform : Component {
		Vector3 place;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		// A child keeps its offset: moving a transform moves its children with it.
		public Vector3 position {
			get { return place; }
			set {
				var moved = value - place;
				place = value;
				foreach (var child in children) child.position += moved;
			}
		}

		/// <summary>
		/// Here this is the same value as rotation, whatever the parent. In Unity it is relative to
		/// the parent, and turning a parent also turns its children and swings them round, which
		/// this stub leaves out.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public void LookAt (Transform target) {
			LookAt(target.position);
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
