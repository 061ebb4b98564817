// Stand-in for the Unity engine, not the engine: scene objects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// False for null and for a destroyed object, as Unity's is.
		public static implicit operator bool(Object obj) {
			return obj is not null && !obj.destroyed;
		}

		// Takes effect at the end of the frame (Scene.Frame).
		public static void Destroy(Object obj) {
			if (obj is not null) { Scene.pending_destroy.Add(obj); }
		}

		public static Object Instantiate(Object original) {
			return ((GameObject)original).Copy();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return Scene.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		internal Object Clone() {
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		// A copy in the scene, with a copy of each component and its field values, not yet awake.
		internal GameObject Copy() {
			GameObject copy = (GameObject)Clone();
			copy.name = name + "(Clone)";
			copy.components = new List<Component>();
			foreach (Component component in components) {
				Component part = (Component)component.Clone();
				part.gameObject = copy;
				part.awake = part.started = false;
				copy.components.Add(part);
			}
			copy.transform = copy.GetComponent<Transform>();
			Scene.objects.Add(copy);
			return copy;
		}

		public static GameObject Find(string name) {
			return Scene.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Scene.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool awake, started;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		// The stand-in keeps no hierarchy: the object itself is searched.
		public T GetComponentInChildren<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	// The game is 2D: a rotation about z is all a transform keeps.
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float angle;

		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, (angle % 360 + 360) % 360); }
			set { angle = value.z; }
		}

		public Quaternion rotation {
			get { return Quaternion.AngleAxis(angle, Vector3.forward); }
			set { angle = 2 * Mathf.Atan2(value.z, value.w) * Mathf.Rad2Deg; }
		}

		public void Rotate(Vector3 euler) {
			angle += euler.z;
		}

		// Moves in the object's own space.
		public void Translate(float x, float y, float z) {
			float cos = MathF.Cos(angle / Mathf.Rad2Deg), sin = MathF.Sin(angle / Mathf.Rad2Deg);
			position += new Vector3(x * cos - y * sin, x * sin + y * cos, z);
		}
	}
}
