// Stand-in for the Unity engine: time, log, cursor, keyboard and application.
using System;

namespace UnityEngine {

	public static class Time {

		/// <summary>
		/// Seconds since the last frame.
		/// </summary>
		public static float deltaTime { get; internal set; }

		/// <summary>
		/// Seconds since the show began; it runs on across scene loads.
		/// </summary>
		public static float time { get; internal set; }
	}

	public static class Debug {

		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Cursor {

		public static bool visible { get; set; } = true;
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {

		/// <summary>
		/// True while the key is held in this frame.
		/// </summary>
		public static bool GetKey(KeyCode key) {
			return Engine.held.Contains(key);
		}
	}

	public static class Application {

		/// <summary>
		/// Ends the show after the current frame.
		/// </summary>
		public static void Quit() {
			Engine.Quitting = true;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		/// <summary>
		/// Loads the named scene after the current frame.
		/// </summary>
		public static void LoadScene(string sceneName) {
			Engine.Request(sceneName);
		}
	}
}

namespace TMPro {

	/// <summary>
	/// Stand-in for a text mesh; there are no fonts here.
	/// </summary>
	public class TextMeshProUGUI : UnityEngine.MonoBehaviour {
	}
}
