// Plain stand-in for the Unity engine (not the engine): objects, their copies, destruction and look-ups.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && o.alive; }

		// A destroyed object equals null and reads as false, as in the engine.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) {
			if (ReferenceEquals(b, null)) return !Alive(a);
			if (ReferenceEquals(a, null)) return !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Copies a GameObject with its children and components into the scene. Fields that point
		// inside the copied hierarchy are pointed at the copies; others stay.
		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub, and anything else fails the cast.
			// Unity's Instantiate also clones a component together with its GameObject.
			GameObject copy = CopyTree((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>()) {
				for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						Object found;
						if (value is Object && map.TryGetValue((Object)value, out found)) f.SetValue(c, found);
						if (value is Object[]) {
							var items = (Object[])((Object[])value).Clone();
							for (int i = 0; i < items.Length; i++)
								if (!ReferenceEquals(items[i], null) && map.TryGetValue(items[i], out found)) items[i] = found;
							f.SetValue(c, items);
						}
					}
				}
			}
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// At the end of the frame in which t seconds of game time have passed.
		public static void Destroy(Object obj, float t) {
			// Only GameObjects can be destroyed in this stub, and a component fails the cast.
			// Unity removes just that component.
			if (obj) Engine.destroyAt.Add(((GameObject)obj, Time.time + t));
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void DontDestroyOnLoad(Object target) {
			Transform t = target is GameObject ? ((GameObject)target).transform : ((Component)target).transform;
			while (t.parent) t = t.parent;
			t.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		// Joins the scene at once.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		internal bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) { activeSelf = value; }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value) {
			// A method that no script has is skipped silently here. Unity's SendMessage logs an
			// error when there is no receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}
}
