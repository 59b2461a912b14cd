// Plain stand-in for the Unity engine (not the engine): the components that the scripts use.
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;

		internal override bool alive { get { return gameObject.alive; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		/// <summary>
		/// The tag is read-only in this stub. Unity's Component.tag can also be set.
		/// </summary>
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Calls the method after that much game time, even if this behaviour is disabled meanwhile.
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	// Positions are plain offsets from the parent; rotation turns only the object itself.
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		// Keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void LookAt(Vector3 target) {
			Vector3 d = target - position;
			float yaw = (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI);
			float pitch = -(float)(System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / System.Math.PI);
			rotation = Quaternion.AngleAxis(yaw, new Vector3(0, 1, 0)) * Quaternion.AngleAxis(pitch, new Vector3(1, 0, 0));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	// A box of this size around the object's position.
	public class Collider : Component {
		public bool enabled = true;
		/// <summary>
		/// Unity's base Collider has no size field; BoxCollider has one. Here every collider is a
		/// box, 1 unit each way by default.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class TextMesh : Component {
		public string text;
	}

	// A blank placeholder: a name and a length in seconds.
	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop;
		bool playing;
		float startTime;

		public bool isPlaying { get { return playing && clip && (loop || Time.time - startTime < clip.length); } }
		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() { playing = false; }

		/// <summary>
		/// Nothing plays in this stub. When the source is not muted, the clip's name is only added
		/// to Engine.heard, whereas Unity plays the clip on this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip) {
			if (!mute) Engine.heard.Add(clip.name);
		}
	}

	// Orthographic, 100 pixels a unit, the screen's centre at the camera's x and y.
	public class Camera : Behaviour {
		/// <summary>
		/// Any camera on an active object tagged MainCamera counts here, enabled or not. Unity
		/// returns only an enabled camera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (g.GetComponent<Camera>()) return g.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / 100f, c.y + (p.y - Screen.height / 2f) / 100f, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * 100f + Screen.width / 2f, (p.y - c.y) * 100f + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1)); }
	}
}
