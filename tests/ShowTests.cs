/*
 * Covers the whole show rather than single scenes: the full order of scene loads with the cursor
 * hidden and one soundtrack object kept throughout, a second MusicScript removing itself, and
 * Escape quitting from any scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShowTests : SceneTest {

	[Fact]
	public void TheScenesFollowInOrderAndTheEndSceneQuits() {
		Engine.Open("IntroScene");
		GameObject soundtrack = GameObject.Find("Soundtrack");
		var played = new List<string> { Engine.SceneName };
		while (!Engine.Quitting) {
			Engine.Step(Frame);
			Assert.False(Cursor.visible);
			Assert.Same(soundtrack, GameObject.Find("Soundtrack"));
			if (Engine.SceneName != played[^1]) {
				played.Add(Engine.SceneName);
				// Turned back on after each load so that the next frame proves the new scene hides
				// it again.
				Cursor.visible = true;
			}
		}
		Assert.Equal(new[] { "IntroScene", "FirstScene", "SecondScene", "SpaceLine", "TravellerScene", "SovietScene",
			"ComradesScene", "DiscoScene", "AtariScene", "DanceFloorScene", "EndScene" }, played);
		Assert.Equal(246f, Time.time, 0.5f);
		Assert.True(soundtrack.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ASecondSoundtrackDestroysItselfAndTheFirstKeepsPlaying() {
		Engine.Open("IntroScene");
		Engine.Step(Frame);
		MusicScript first = MusicScript.GetInstance();
		MusicScript second = new GameObject("Second").AddComponent<MusicScript>();
		Engine.Step(Frame);
		// Uses the overloaded == so that a destroyed component counts as null.
		Assert.True(second == null);
		Assert.Null(GameObject.Find("Second"));
		Assert.Same(first, MusicScript.GetInstance());
		Assert.True(first.audioData.isPlaying);
	}

	[Fact]
	public void EscapeQuitsFromAnySceneAndOtherKeysDoNot() {
		Engine.Open("IntroScene");
		Engine.Step(Frame);
		Engine.Open("DiscoScene");
		// Press ignores every key but Escape, so this frame must not quit.
		Show.Press(ConsoleKey.Spacebar);
		Engine.Step(Frame);
		Assert.False(Engine.Quitting);
		Show.Press(ConsoleKey.Escape);
		Engine.Step(Frame);
		Assert.True(Engine.Quitting);
	}
}
