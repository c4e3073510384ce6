using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, as the real one is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine with the player's scenes registered, and steps fixed frames.
/// </summary>
public abstract class SceneTest {

	protected const float Frame = 0.02f;

	protected SceneTest() {
		Engine.Reset();
		Show.Register();
	}

	protected static T Open<T>(string scene) where T : Component {
		Engine.Open(scene);
		return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	/// <summary>
	/// Steps until the camera's own timer reaches the time.
	/// </summary>
	protected static void RunTo(SceneCameraBase camera, float time) {
		while (camera != null && camera.timer < time) {
			Engine.Step(Frame);
		}
	}

	/// <summary>
	/// Steps to the end of the loaded scene; returns the scene loaded next.
	/// </summary>
	protected static string RunOut() {
		string scene = Engine.SceneName;
		while (Engine.SceneName == scene && !Engine.Quitting) {
			Engine.Step(Frame);
		}
		return Engine.SceneName;
	}
}
