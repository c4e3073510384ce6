// Stand-in for the Unity engine: the player loop, scene loading, and a renderer that prints the
// state of the scene once a second since there are no shaders or screen here. The host registers
// how each scene is built, opens the first and steps the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Engine {

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<Material> materials = new List<Material>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static string pending;
		private static int shownSecond;

		/// <summary>
		/// The loaded scene.
		/// </summary>
		public static string SceneName { get; private set; }

		/// <summary>
		/// Set by Application.Quit; the host stops stepping.
		/// </summary>
		public static bool Quitting { get; internal set; }

		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		/// <summary>
		/// Drops every object, scene and setting, as a fresh start of the engine.
		/// </summary>
		public static void Reset() {
			foreach (GameObject obj in objects.ToList()) {
				Drop(obj);
			}
			materials.Clear();
			scenes.Clear();
			held.Clear();
			pending = SceneName = null;
			Quitting = false;
			Time.time = Time.deltaTime = 0f;
			shownSecond = 0;
			Cursor.visible = true;
		}

		/// <summary>
		/// Names a scene and how its objects are built, as its scene file would.
		/// </summary>
		public static void Register(string scene, Action build) {
			scenes[scene] = build;
		}

		/// <summary>
		/// Loads the scene at once.
		/// </summary>
		public static void Open(string scene) {
			Request(scene);
			Load();
		}

		/// <summary>
		/// Holds a key down for the next frame.
		/// </summary>
		public static void Hold(KeyCode key) {
			held.Add(key);
		}

		/// <summary>
		/// One frame: Start for the scripts that have not started, then Update, for the scripts of
		/// active objects; then the renderer, and a requested scene load.
		/// </summary>
		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;

			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (Live(behaviour) && !behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (Live(behaviour) && behaviour.started) {
					Send(behaviour, "Update");
				}
			}
			held.Clear();

			Render();
			if (pending != null && !Quitting) {
				Load();
			}
		}

		internal static void Request(string scene) {
			if (!scenes.ContainsKey(scene)) {
				throw new ArgumentException("Scene '" + scene + "' is not registered", nameof(scene));
			}
			pending = scene;
		}

		internal static void Add(GameObject obj) {
			objects.Add(obj);
		}

		internal static void Drop(GameObject obj) {
			objects.Remove(obj);
			obj.destroyed = true;
			foreach (Component component in obj.components) {
				component.destroyed = true;
			}
		}

		/// <summary>
		/// Calls the named message on the script, found on its class or its bases, private or not.
		/// </summary>
		internal static void Send(MonoBehaviour behaviour, string message) {
			var key = (behaviour.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method)) {
				for (Type type = key.Item1; type != null && method == null; type = type.BaseType) {
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
						| BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[key] = method;
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		private static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		private static bool Live(MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.gameObject.activeSelf;
		}

		private static void Load() {
			foreach (GameObject obj in objects.Where(o => !o.kept).ToList()) {
				Drop(obj);
			}
			materials.Clear();
			SceneName = pending;
			pending = null;
			scenes[SceneName]();
		}

		/// <summary>
		/// What a user watching the show sees: once a second, each object's active flag and
		/// position and each material's properties.
		/// </summary>
		private static void Render() {
			if ((int)Time.time <= shownSecond) {
				return;
			}
			shownSecond = (int)Time.time;
			var line = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "[{0,6:0.0} s] {1}", Time.time, SceneName));
			foreach (GameObject obj in objects) {
				line.Append(" | ").Append(obj.name).Append(obj.activeSelf ? " on " : " off ").Append(obj.transform.position);
				if (obj.GetComponent<AudioSource>() is AudioSource source && source.isPlaying) {
					line.Append(" playing");
				}
			}
			foreach (Material material in materials) {
				line.Append(" | ").Append(material);
			}
			Console.WriteLine(line);
		}
	}
}
