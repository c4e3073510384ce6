// The player's part that stands in for the engine's scene files: each scene under the name that the
// cameras load, built with its camera script and the objects that the scripts use.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public static class Show {

	private static readonly (string scene, Type camera)[] scenes = {
		("IntroScene", typeof(IntroMainCamera)),
		("FirstScene", typeof(FirstMainCamera)),
		("SecondScene", typeof(SecondMainCamera)),
		("SpaceLine", typeof(SpaceLineMainCamera)),
		("TravellerScene", typeof(TravellerMainCamera)),
		("SovietScene", typeof(SovietMainCamera)),
		("ComradesScene", typeof(ComradMainCamera)),
		("DiscoScene", typeof(DiscoMainCamera)),
		("AtariScene", typeof(AtariMainCamera)),
		("DanceFloorScene", typeof(DanceFloorMainCamera)),
		("EndScene", typeof(EndSceneMainCam)),
	};

	// Beside the camera, only what the scripts look up or need.
	private static readonly Dictionary<string, Action<Component>> extras = new Dictionary<string, Action<Component>> {
		["IntroScene"] = camera => {
			new GameObject("Soundtrack").AddComponent<MusicScript>();
			((IntroMainCamera)camera).solnovio7.AddComponent<solnoviotext>();
		},
		["FirstScene"] = camera => new GameObject("Quad"),
		["SecondScene"] = camera => {
			new GameObject("Quad");
			((SecondMainCamera)camera).code.AddComponent<TextMeshProUGUI>();
		},
		["AtariScene"] = camera => new GameObject("Credits").AddComponent<credMover>(),
	};

	public static void Register() {
		foreach (var (scene, camera) in scenes) {
			Engine.Register(scene, () => Build(scene, camera));
		}
	}

	/// <summary>
	/// Holds a key pressed at the terminal for the next frame; only Escape means anything.
	/// </summary>
	public static void Press(ConsoleKey key) {
		if (key == ConsoleKey.Escape) {
			Engine.Hold(KeyCode.Escape);
		}
	}

	// Fills the camera's public fields as the editor would: a material, or an object that renders
	// with its own material, named after the field.
	private static void Build(string scene, Type camera) {
		Component script = new GameObject("Main Camera").AddComponent(camera);
		foreach (var field in camera.GetFields()) {
			if (field.FieldType == typeof(Material)) {
				field.SetValue(script, new Material(field.Name));
			} else if (field.FieldType == typeof(GameObject)) {
				var obj = new GameObject(field.Name);
				obj.AddComponent<Renderer>().material = new Material(field.Name);
				field.SetValue(script, obj);
			}
		}
		if (extras.TryGetValue(scene, out var extra)) {
			extra(script);
		}
	}
}
