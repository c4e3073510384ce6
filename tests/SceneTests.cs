/*
 * Each test opens one scene from a fresh engine, takes its camera script, steps fixed 0.02 s
 * frames until the camera's own timer reaches checkpoints, and checks which objects are active and
 * what the shared materials hold. It finishes with RunOut, which steps until the scene name
 * changes, and compares the result with the scene that should follow. RunTo stops on the first
 * frame at or past its target, so values read there can be up to one frame late; that is why most
 * checks allow a small tolerance.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest {

	[Fact]
	public void IntroFadesInTheQuadInItsLastSecondAndLoadsFirstScene() {
		var camera = Open<IntroMainCamera>("IntroScene");
		Material fade = camera.fadeQuad.GetComponent<Renderer>().material;
		// Just before the last second the fade quad stays hidden; the text position is sampled
		// here and again at 13 s to prove that it moves.
		RunTo(camera, 12.4f);
		Assert.False(camera.fadeQuad.activeSelf);
		Vector3 before = camera.solnovio7.transform.position;
		RunTo(camera, 13f);
		Assert.True(camera.fadeQuad.activeSelf);
		Assert.Equal(0.5f, fade.GetFloat("_Amount"), 0.03f);
		Vector3 after = camera.solnovio7.transform.position;
		Assert.NotEqual(before.x, after.x);
		// Both samples must stay close to the origin, so the text moves only a little.
		foreach (Vector3 text in new[] { before, after }) {
			Assert.InRange(text.x, -0.3f, 0.3f);
			Assert.InRange(text.y, -0.2f, 0.2f);
			Assert.InRange(text.z, -1f, 1f);
		}
		Assert.Equal("FirstScene", RunOut());
	}

	[Fact]
	public void FirstShowsWhiteTextThenTheBackgroundThenBlinksAndLoadsSecondScene() {
		var camera = Open<FirstMainCamera>("FirstScene");
		GameObject quad = GameObject.Find("Quad");
		RunTo(camera, 1.4f);
		Assert.True(quad.activeSelf);
		Assert.Equal(1, camera.textMat.GetInt("_IsWhite"));
		RunTo(camera, 2f);
		Assert.False(quad.activeSelf);
		Assert.Equal(0, camera.textMat.GetInt("_IsWhite"));
		Assert.Equal(0.5f, camera.bgrMat.GetFloat("_Amount"), 0.03f);
		RunTo(camera, 13.9f);
		// No tolerance is allowed here: the background amount is expected to sit exactly at 1 well
		// before the blink begins.
		Assert.Equal(1f, camera.bgrMat.GetFloat("_Amount"));
		Assert.False(camera.blinkQuad.activeSelf);
		RunTo(camera, 14.5f);
		Assert.True(camera.blinkQuad.activeSelf);
		Assert.Equal(1f, camera.blinkMat.GetFloat("_Blink"), 0.06f);
		RunTo(camera, 15.25f);
		Assert.Equal(0.5f, camera.blinkMat.GetFloat("_Blink"), 0.06f);
		Assert.Equal("SecondScene", RunOut());
	}

	[Fact]
	public void SecondSwapsQuadForDriftingCodeFadesAndLoadsSpaceLine() {
		var camera = Open<SecondMainCamera>("SecondScene");
		GameObject quad = GameObject.Find("Quad");
		RunTo(camera, 3.4f);
		Assert.True(quad.activeSelf);
		Assert.False(camera.code.activeSelf);
		RunTo(camera, 4.5f);
		Assert.False(quad.activeSelf);
		Assert.True(camera.code.activeSelf);
		Assert.Equal(0.3f, camera.sfMat.GetFloat("_Amount"), 0.01f);
		Vector3 position = camera.code.transform.position;
		// The wide tolerances allow for the code object drifting across the frames that RunTo may
		// overshoot.
		Assert.Equal(492f, position.x, 15f);
		Assert.Equal(160f, position.y, 5f);
		// eulerAngles wraps into [0, 360), so a tilt of -10 degrees reads as 350.
		Assert.Equal(350f, camera.code.transform.rotation.eulerAngles.z, 0.5f);
		RunTo(camera, 19.5f);
		Assert.Equal(0.5f, camera.sfMat.GetFloat("_Amount"), 0.03f);
		Assert.Equal("SpaceLine", RunOut());
	}

	[Fact]
	public void SpaceLineFadesInOverOneSecondOutOverTwoAndLoadsTravellerScene() {
		var camera = Open<SpaceLineMainCamera>("SpaceLine");
		// Each tuple is a timer value and the amount both materials should show then: half faded
		// in at 0.5 s, full at 2 s, half faded out at 10.5 s.
		foreach (var (time, amount) in new[] { (0.5f, 0.5f), (2f, 1f), (10.5f, 0.5f) }) {
			RunTo(camera, time);
			Assert.Equal(amount, camera.spaceMat.GetFloat("_Amount"), 0.03f);
			Assert.Equal(amount, camera.peterMat.GetFloat("_Amount"), 0.03f);
		}
		Assert.Equal("TravellerScene", RunOut());
	}

	[Fact]
	public void TravellerRunsItsStagesFadesToBlackAndLoadsSovietScene() {
		var camera = Open<TravellerMainCamera>("TravellerScene");
		Material mat = camera.travellerMat;
		RunTo(camera, 0.9f);
		Assert.True(camera.travellerText.activeSelf);
		Assert.False(camera.travellingText.activeSelf);
		RunTo(camera, 1.1f);
		Assert.False(camera.travellerText.activeSelf);
		Assert.True(camera.travellingText.activeSelf);
		Assert.Equal(0, camera.travellingTextMat.GetInt("_IsWhite"));
		// An exact 1 for the background's height, checked right after the text swap at about 1 s.
		Assert.Equal(1f, camera.bgr.transform.position.y);
		RunTo(camera, 5.5f);
		Assert.Equal(-0.2f, mat.GetVector("_SPos").x, 0.05f);
		RunTo(camera, 10.5f);
		Assert.Equal(-0.5f, mat.GetVector("_UPos").x, 0.05f);
		RunTo(camera, 18.5f);
		Assert.Equal(-1.5f, mat.GetFloat("_USize"), 0.03f);
		Assert.Equal(1f, mat.GetFloat("_RenU"));
		RunTo(camera, 26f);
		Assert.Equal(0.069f, mat.GetFloat("_StarSpeed"), 0.001f);
		RunTo(camera, 33.9f);
		Assert.Equal(1.2f, mat.GetVector("_CPos").y, 0.02f);
		Assert.Equal(0f, mat.GetFloat("_Amount"));
		RunTo(camera, 35f);
		Assert.Equal(0.5f, mat.GetFloat("_Amount"), 0.02f);
		Assert.Equal("SovietScene", RunOut());
	}

	[Fact]
	public void SovietFliesTheBackgroundInAndSettlesItThenLoadsComradesScene() {
		var camera = Open<SovietMainCamera>("SovietScene");
		Material mat = camera.sovietMat;
		RunTo(camera, 2.4f);
		Assert.True(camera.text.activeSelf);
		Assert.False(camera.bgr.activeSelf);
		RunTo(camera, 4.5f);
		Assert.False(camera.text.activeSelf);
		Assert.True(camera.bgr.activeSelf);
		Assert.Equal(-72f, mat.GetVector("_PPos").z, 0.3f);
		RunTo(camera, 9f);
		Assert.Equal(-27f, mat.GetVector("_PPos").z, 0.3f);
		Assert.Equal(3f, mat.GetFloat("_YRot"), 0.05f);
		RunTo(camera, 16.9f);
		// Vector4 does not override Equals, so this compares all four fields exactly.
		Assert.Equal(new Vector4(0f, 0f, 0.7f, 0f), mat.GetVector("_PPos"));
		Assert.Equal(1f, mat.GetFloat("_Amount"));
		Assert.True(mat.GetFloat("_ZRot") > 0f);
		Assert.Equal("ComradesScene", RunOut());
	}

	[Fact]
	public void ComradesLightsTheFiresInTurnAndLoadsDiscoScene() {
		var camera = Open<ComradMainCamera>("ComradesScene");
		Material mat = camera.bgrMat;
		// Each tuple gives a time and the expected yellow fire, blue fire and fire level; the
		// overall amount must stay 0 at every one of them and only fade out after 18.9 s.
		foreach (var (time, yellow, blue, level) in new[] { (4.9f, 0f, 0f, 0f), (7.5f, 0.325f, 0f, 0f), (10.5f, 0.39f, 0.4f, 0f), (18.9f, 0.39f, 0.48f, 1.58f) }) {
			RunTo(camera, time);
			Assert.Equal(yellow, mat.GetFloat("_YFire"), 0.01f);
			Assert.Equal(blue, mat.GetFloat("_BFire"), 0.01f);
			Assert.Equal(level, mat.GetFloat("_FLevel"), 0.01f);
			Assert.Equal(0f, mat.GetFloat("_Amount"));
		}
		RunTo(camera, 19.5f);
		Assert.Equal(0.5f, mat.GetFloat("_Amount"), 0.03f);
		Assert.Equal("DiscoScene", RunOut());
	}

	[Fact]
	public void DiscoFadesInOverOneSecondAndLoadsAtariScene() {
		var camera = Open<DiscoMainCamera>("DiscoScene");
		RunTo(camera, 0.5f);
		Assert.Equal(0.5f, camera.discoMat.GetFloat("_Amount"), 0.03f);
		RunTo(camera, 2f);
		Assert.Equal(1f, camera.discoMat.GetFloat("_Amount"));
		Assert.Equal("AtariScene", RunOut());
	}

	[Fact]
	public void AtariFadesTheBallThenTheCreditsInAndAllOutThenLoadsDanceFloorScene() {
		var camera = Open<AtariMainCamera>("AtariScene");
		Transform credits = GameObject.Find("Credits").transform;
		var texts = new[] { camera.codeMat, camera.xregMat, camera.musicMat, camera.slMat };
		float low = 0f, high = 0f;
		// Steps like RunTo, but after each frame it records the lowest and highest z rotation of
		// the credits. Angles above 180 are taken as negative, so 358.5 counts as -1.5; low and
		// high start at 0.
		void RockTo(float time) {
			while (camera.timer < time) {
				Engine.Step(Frame);
				float z = credits.rotation.eulerAngles.z;
				z = z > 180f ? z - 360f : z;
				low = System.Math.Min(low, z);
				high = System.Math.Max(high, z);
			}
		}
		RockTo(1f);
		Assert.Equal(0.5f, camera.atariMat.GetFloat("_BAmount"), 0.03f);
		Assert.Equal(0f, camera.codeMat.GetFloat("_FadeIn"));
		RockTo(3f);
		// The credits rock about 1.5 to 1.6 degrees each way within the first three seconds.
		Assert.InRange(low, -1.601f, -1.5f);
		Assert.InRange(high, 1.5f, 1.601f);
		Assert.Equal(1f, camera.atariMat.GetFloat("_BAmount"));
		Assert.All(texts, text => Assert.Equal(0.5f, text.GetFloat("_FadeIn"), 0.03f));
		RunTo(camera, 11.9f);
		Assert.All(texts, text => Assert.Equal(1f, text.GetFloat("_FadeIn")));
		Assert.Equal(0f, camera.atariMat.GetFloat("_Amount"));
		RunTo(camera, 13f);
		Assert.All(texts, text => Assert.Equal(0.5f, text.GetFloat("_FadeIn"), 0.03f));
		Assert.Equal(1f, camera.atariMat.GetFloat("_Amount"), 0.05f);
		Assert.Equal(-0.343f, camera.atariMat.GetVector("_SPos").x, 0.01f);
		Assert.Equal("DanceFloorScene", RunOut());
	}

	[Fact]
	public void DanceFloorStepsItsStagesDancesAndLoadsEndScene() {
		var camera = Open<DanceFloorMainCamera>("DanceFloorScene");
		Material mat = camera.floorMat;
		RunTo(camera, 0.5f);
		Assert.Equal(0.5f, mat.GetFloat("_Amount"), 0.03f);
		// Maps each _State value to the timer at which it first appeared; state 0 is taken as
		// reached at the start.
		var reached = new Dictionary<int, float> { [0] = 0f };
		// No beat before the dance starts at stage 4, then up to 0.15.
		float beat = 0f;
		while (camera.timer < 62f) {
			Engine.Step(Frame);
			int state = mat.GetInt("_State");
			if (!reached.ContainsKey(state)) {
				// New states must come in order without gaps: once 0, 1 and 2 have been seen, the
				// next new value must be 3.
				Assert.Equal(reached.Count, state);
				reached[state] = camera.timer;
				if (state == 8) {
					// On distance, not time.
					Assert.True(Vector4.Distance(mat.GetVector("_UPos"), mat.GetVector("_APos")) < 1f);
				}
			}
			// Before state 4 the beat values are summed, so any beat at all raises the total; from
			// state 4 on only the largest value is kept, and the peak is expected to be 0.15.
			beat = state < 4 ? beat + mat.GetFloat("_UBeat") : System.Math.Max(beat, mat.GetFloat("_UBeat"));
		}
		Assert.Equal(0.15f, beat, 0.01f);
		// State 8 is left out of this list because its time depends on distance; it is checked on
		// its own against a wider range.
		foreach (var (state, time) in new[] { (1, 4f), (2, 6f), (3, 12f), (4, 15.25f), (5, 24f), (6, 30f), (7, 37f), (9, 50f) }) {
			Assert.Equal(time, reached[state], 0.03f);
		}
		Assert.InRange(reached[8], 44f, 47f);
		Assert.Equal(0.5f, mat.GetFloat("_Amount"), 0.03f);
		Assert.Equal("EndScene", RunOut());
	}

	[Fact]
	public void EndPulsesTheTextWithAShrinkingStepAndQuitsAfterThreeSeconds() {
		var camera = Open<EndSceneMainCam>("EndScene");
		foreach (var (time, amount) in new[] { (0.5f, 1.01f), (1.5f, -0.71f), (2.5f, 0.41f) }) {
			RunTo(camera, time);
			Assert.Equal(amount, camera.textMat.GetFloat("_Amount"), 0.02f);
		}
		// RunOut stops here on Quitting rather than on a scene change, because EndScene loads no
		// further scene.
		Assert.False(Engine.Quitting);
		RunOut();
		Assert.True(Engine.Quitting);
		Assert.Equal(3f, camera.timer, 0.03f);
	}
}
