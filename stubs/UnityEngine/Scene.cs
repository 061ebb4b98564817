// Stand-in for the Unity engine, not the engine: the host's frame and the engine's static services
// (time, input, resources, levels, log). The host builds a scene, sets fields, then runs Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Scene {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pending_destroy = new List<Object>();
		static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<Renderer> visible = new HashSet<Renderer>();

		// Empties the scene before a new level.
		public static void Clear() {
			objects.Clear();
			pending_destroy.Clear();
			overlapping.Clear();
			visible.Clear();
			Input.held.Clear();
			Input.held_before.Clear();
			Input.axes.Clear();
			Application.loadedLevelName = null;
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Broadcast("Awake", b => !b.awake && (b.awake = true));
			Broadcast("Start", b => b.awake && b.enabled && !b.started && (b.started = true));
			Broadcast("Update", b => b.started && b.enabled);

			List<Collider2D> colliders = Live<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Bounds a = colliders[i].bounds, b = colliders[j].bounds;
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y) {
						now.Add((colliders[i], colliders[j]));
						if (!overlapping.Contains((colliders[i], colliders[j]))) {
							Send(colliders[i].gameObject, "OnTriggerEnter2D", colliders[j]);
							Send(colliders[j].gameObject, "OnTriggerEnter2D", colliders[i]);
						}
					}
				}
			}
			overlapping = now;

			List<Camera> cameras = Live<Camera>();
			HashSet<Renderer> seen = Live<Renderer>().Where(r => cameras.Any(c => InView(c, r.transform.position))).ToHashSet();
			foreach (Renderer renderer in visible) {
				if (renderer.gameObject && !seen.Contains(renderer)) { Send(renderer.gameObject, "OnBecameInvisible"); }
			}
			visible = seen;

			foreach (Object obj in pending_destroy) {
				obj.destroyed = true;
				if (obj is GameObject gone) { objects.Remove(gone); }
			}
			pending_destroy.Clear();
			Input.held_before = new HashSet<KeyCode>(Input.held);
		}

		static bool InView(Camera camera, Vector3 position) {
			Vector3 centre = camera.transform.position;
			return Mathf.Abs(position.x - centre.x) <= camera.orthographicSize * camera.aspect
				&& Mathf.Abs(position.y - centre.y) <= camera.orthographicSize;
		}

		static List<T> Live<T>() where T : Behaviour {
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled).ToList();
		}

		// Sends the message to each behaviour of an active object for which due is true, in the order added.
		static void Broadcast(string message, Func<MonoBehaviour, bool> due) {
			foreach (GameObject obj in objects.ToList()) {
				foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList()) {
					if (obj.activeSelf && due(behaviour)) { Call(behaviour, message); }
				}
			}
		}

		static void Send(GameObject obj, string message, params object[] args) {
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList()) {
				Call(behaviour, message, args);
			}
		}

		// Messages reach a method of that name, private or public.
		static void Call(MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// The stand-in loads no scenes: the level asked for is printed and kept for the host.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	// The host says which keys are held and what the axes read for the next frame.
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> held_before = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return held.Contains(key) && !held_before.Contains(key);
		}

		public static bool GetKeyDown(string name) {
			return Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		}

		public static float GetAxis(string name) {
			return name != null && axes.TryGetValue(name, out float value) ? value : 0;
		}
	}

	// A registered prefab is kept out of the scene; Instantiate puts copies of it in.
	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, GameObject prefab) {
			Scene.objects.Remove(prefab);
			assets[path] = prefab;
		}

		public static Object Load(string path) {
			return assets.TryGetValue(path, out Object asset) ? asset : null;
		}
	}
}
