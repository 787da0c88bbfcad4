// Stand-in for Unity's UnityEngine (the engine is not rebuilt): objects, components and scripts,
// with only the members that the game's scripts and the host side (Engine.cs) use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>Copies the whole hierarchy of a GameObject as a live object named "name(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AwakeAll();
			return copy;
		}

		/// <summary>The object goes at the end of the frame, or once t seconds of game time have passed;
		/// called again, the earliest time stands.</summary>
		public static void Destroy(Object obj, float t = 0) {
			GameObject go = (GameObject)obj;
			go.destroyAt = Math.Min(go.destroyAt, Engine.time + t);
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept, destroyed;
		internal double destroyAt = double.PositiveInfinity;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool live { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public void SetActive(bool value) { active = value; }

		/// <summary>Host side: a Transform subtype (RectTransform) takes the place of the Transform.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove(transform);
				components.Insert(0, t);
				transform = t;
			} else {
				components.Add(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Its own components first, then the children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : class {
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Host side: what a UI button's click does, the method called on every script of the object.</summary>
		public void SendMessage(string method) {
			if (components.OfType<MonoBehaviour>().ToList().Count(mb => Engine.Call(mb, method)) == 0) {
				throw new MissingMethodException(name + " has no method " + method);
			}
		}

		public static GameObject Find(string name) {
			return Engine.Live().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Live().Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component CloneFor(GameObject go) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();

		/// <summary>Runs the coroutine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		internal override Component CloneFor(GameObject go) {
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(go);
			c.awoken = c.started = false;
			c.routines = new List<Engine.Routine>();
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>World position: the parent's position plus the local one (no rotation or scale).</summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		internal override Component CloneFor(GameObject go) {
			Transform t = (Transform)base.CloneFor(go);
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
