/*
 * Choreographs two figures on a dance floor shader with a timed state machine, then fades out and
 * loads the end scene. Update advances state at fixed times, or for state 7 when the two positions
 * come within 1 unit of each other. Each state moves _UPos or _APos, and from state 4 on Dance()
 * animates the beat and rotation uniforms every frame. fTimer serves the one-second fade-in and is
 * reset, so the closing two-second fade-out starts from zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DanceFloorMainCamera : SceneCameraBase {

	public Material floorMat;
	public int state = 0;

	private Vector4 upos = new Vector4(5f, 0.3f, -2f, 0f);
	private Vector4 apos = new Vector4(-4f, 0.3f, -2f, 0f);
	private Vector4 urot = new Vector4(0f, 0f, 0f, 0f);
	private Vector4 arot = new Vector4(0f, 0f, 0f, 0f);

	private float speed = 10f;
	private float ubeat = 0.0f;
	private float ubbeat = 0.0f;
	private float abeat = 0.0f;
	private float abbeat = 0.0f;

	private float fTimer = 0.0f;

	private bool fadeIn = true;
	private bool fadeOut = false;

	// Use this for initialization
	void Start () {
		base.Start();

		floorMat.SetInt("_State", 0);
		floorMat.SetFloat("_BSpeed", 2.0f);
		floorMat.SetVector("_UPos", upos);
		floorMat.SetVector("_APos", apos);
		floorMat.SetVector("_URot", urot);
		floorMat.SetVector("_ARot", arot);
		floorMat.SetFloat("_UBeat", ubeat);
		floorMat.SetFloat("_UBBeat", ubbeat);
		floorMat.SetFloat("_ABeat", abeat);

		floorMat.SetFloat("_Amount", 1.0f);

	}


	/// <summary>
	/// The beats follow a smoothed |sin(10t)|, so _UBeat ranges from 0 to 0.15 and _ABeat from 0 to
	/// 0.2, while _UBBeat swings ±0.01; _ARot.z grows without bound at 2 per second of Time.time.
	/// </summary>
	void Dance() {

		ubeat = 0.15f * Mathf.SmoothStep(0, 1, Mathf.Abs(Mathf.Sin(Time.time * speed)));
		ubbeat = 0.01f * Mathf.Sin(Time.time * speed);
		floorMat.SetFloat("_UBeat", ubeat);
		floorMat.SetFloat("_UBBeat", ubbeat);

		abeat = 0.2f * Mathf.SmoothStep(0, 1, Mathf.Abs(Mathf.Sin(Time.time * speed)));
		floorMat.SetFloat("_ABeat", abeat);

		urot = new Vector4(0f, Mathf.Cos(Time.time) * 0.25f, Mathf.Sin(Time.time * 5f) * 0.5f - 0.25f, 0f);
		floorMat.SetVector("_URot", urot);
		arot = new Vector4(0f, Mathf.Cos(Time.time) * 0.15f, Time.time * 2f, 0f);
		floorMat.SetVector("_ARot", arot);

	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if(fadeIn) {

			fTimer += Time.deltaTime;

			if(fTimer > 1.0f) {
				floorMat.SetFloat("_Amount", 0.0f);
				fadeIn = false;
				fTimer = 0.0f;
			} else {
				floorMat.SetFloat("_Amount", 1.0f - fTimer);
			}
		}

		if(timer > 4.0f && state == 0) {
			state ++;
			floorMat.SetInt("_State", state);
		}


		if(timer > 6.0f && state == 1) { 
			state ++;
			floorMat.SetInt("_State", state);
		}

		if(timer > 12.0f && state == 2) {
			state ++;
			floorMat.SetInt("_State", state);
		}

		// From 12 to 15.25 seconds upos.x drops by about 3.25 × 1.2 = 3.9, from 5 to roughly 1.1.
		if(state == 3) {
			upos = new Vector4(upos.x - 1.2f * Time.deltaTime, upos.y, upos.z, 0f);
			floorMat.SetVector("_UPos", upos);
		}

		if(timer > 15.25f && state == 3) {
			state ++;
			floorMat.SetFloat("_BSpeed", 4f);
		}

		if(state > 3) {
			Dance();
		}

		if(timer > 24f && state == 4) {
			state ++;
		}

		if(state == 5) {
			apos = new Vector4(apos.x + 0.5f * Time.deltaTime, apos.y, apos.z, 0f);
			floorMat.SetVector("_APos", apos);
		}

		if(timer > 30f && state == 5) {
			state ++;
		}

		if(timer > 37f && state == 6) {
			state ++;
		}

		// With upos.x near 1.1 and apos.x near -1 after six seconds at 0.5, the gap of about 2.1
		// closes at 0.13 per second, so state 8 comes roughly eight and a half seconds after 37.
		if(state == 7) {
			upos = new Vector4(upos.x - 0.065f * Time.deltaTime, upos.y, upos.z, 0f);
			floorMat.SetVector("_UPos", upos);
			apos = new Vector4(apos.x + 0.065f * Time.deltaTime, apos.y, apos.z, 0f);
			floorMat.SetVector("_APos", apos);
		}

		if(Vector4.Distance(upos, apos) < 1f && state == 7) {
			state ++;
		}

		if(state == 8 && timer > 50f) {
			state ++;
		}

		// Pushes states 4 through 9 to the shader, since their transitions do not set _State
		// themselves.
		floorMat.SetInt("_State", state);

		if(state == 9) {
			upos = new Vector4(upos.x - 0.025f * Time.deltaTime, upos.y, upos.z, 0f);
			floorMat.SetVector("_UPos", upos);
			apos = new Vector4(apos.x + 0.025f * Time.deltaTime, apos.y, apos.z, 0f);
			floorMat.SetVector("_APos", apos);
		}

		if(timer > SceneTimes.DanceFloorScene-2f && !fadeOut) {
			// start fade out
			fadeOut = true;

		}

		if(timer > SceneTimes.DanceFloorScene) {
			SceneManager.LoadScene("EndScene");
		}

		if(fadeOut) {
			fTimer += Time.deltaTime;
			float smooth = fTimer/2.0f;

			smooth = Mathf.Clamp01(smooth);

			floorMat.SetFloat("_Amount", smooth);

		}


	}
}
