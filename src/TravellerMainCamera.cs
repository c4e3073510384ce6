/*
 * Plays the traveller scene as a timed state machine over shader uniforms, then loads the Soviet
 * scene. At 1 second the texts swap and the background moves from y 100 to y 1. Later states move
 * a star, move a second body, hold, shrink it, enable _RenU and move the centre planet, while the
 * star speed accelerates from state 5 on. From 34 seconds _Amount rises to 1 by the 36-second cut.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TravellerMainCamera : SceneCameraBase {

	public Material travellerMat;
	public Material travellerTextMat;
	public Material travellingTextMat;

	public GameObject bgr;
	public GameObject travellerText;
	public GameObject travellingText;

	private float speed = 0.05f;
	private float aspeed = 1.0f;

	private Vector4 spos = new Vector4(7f, 0f, -8f, 0f);	// star pos
	private Vector4 upos = new Vector4(-10f, -21f, -36f, 0f);
	private Vector4 cpos = new Vector4(0f, 0f, -1f, 0f);   // centre planet
	private float usize = 1.5f;
	private float ssize = 1.3f; 

	private float bAmount = 0f;

	private int state = 0;

	// Use this for initialization
	void Start () {
		base.Start();

		bgr.transform.position = new Vector3(0f, 100f, 0f);
		travellingText.SetActive(false);

		travellerMat.SetFloat("_StarSpeed", speed);
		travellerMat.SetFloat("_ST", 18f);
		travellerMat.SetVector("_SPos", spos);
		travellerMat.SetVector("_UPos", upos);
		travellerMat.SetVector("_CPos", cpos);
		travellerMat.SetFloat("_USize", usize);
		travellerMat.SetFloat("_SSize", ssize);
		travellerMat.SetFloat("_RenU", 0f);
		travellerMat.SetFloat("_Amount", 0f);

		travellerTextMat.SetInt("_IsWhite", 1);
		travellerTextMat.SetInt("_FadeOut", 6);
		travellerTextMat.SetInt("_FadeStart", 1);

		travellingTextMat.SetInt("_IsWhite", 1);
		travellingTextMat.SetInt("_FadeOut", 10);
		travellingTextMat.SetInt("_FadeStart", 2);

		
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if(timer > 1f && state == 0) {
			travellerText.SetActive(false);
			travellingText.SetActive(true);
			travellingTextMat.SetInt("_IsWhite", 0);
			bgr.transform.position = new Vector3(0f, 1f, 0f);


			state ++;
		}

		if(state == 1) {
			// Four seconds at 1.8 per second take spos.x from 7 to about -0.2.
			spos = new Vector4(spos.x - 1.8f * Time.deltaTime, spos.y, spos.z, spos.w);
			travellerMat.SetVector("_SPos", spos);
		}

		if(timer > 5f && state == 1) {
			state ++;
		}

		if(state == 2) {
			// By 10 seconds upos moves from (-10, -21, -36) to about (-0.5, -0.25, -9); w copies
			// spos.w, which stays 0.
			upos = new Vector4(upos.x + 1.9f * Time.deltaTime, upos.y + 4.15f * Time.deltaTime
				, upos.z + 5.4f * Time.deltaTime, spos.w);
			travellerMat.SetVector("_UPos", upos);
		}

		if(timer > 10f && state == 2) {
			state++;
		}

		// State 3 changes nothing, so the positions hold from 10 to 15 seconds.
		if(timer > 15f && state == 3) {
			state ++;
		}

		if(state == 4) {
			// Three seconds at 1 unit/s shrink usize from 1.5 to about -1.5 before _RenU is set.
			usize -= 1.0f * Time.deltaTime;
			travellerMat.SetFloat("_USize", usize);
		}

		if(timer > 18f && state == 4) {
			state ++;
			travellerMat.SetFloat("_RenU", 1.0f);
		}

		if(state >= 5) {
			// aspeed grows by 0.05 per second, so by 36 seconds it is near 1.9 and speed is near
			// 0.05 + 0.002 × 26.1 ≈ 0.10.
			speed += 0.002f * aspeed * Time.deltaTime;
			travellerMat.SetFloat("_StarSpeed", speed);

			aspeed += 0.05f * Time.deltaTime;
		}

	
		 if(timer > 26f && state == 5) {
			state++;
		 }

		if(state == 6) {
			// By 36 seconds cpos reaches about (0, 1.5, 3).
			cpos = new Vector4(cpos.x, cpos.y + 0.15f * Time.deltaTime, cpos.z + 0.4f * Time.deltaTime, spos.w);
			travellerMat.SetVector("_CPos", cpos);
		}


		if(timer > 34f) {
			// fade to black
			bAmount += Time.deltaTime /2f;
			travellerMat.SetFloat("_Amount", bAmount);
		}

	
		if(timer > SceneTimes.TravellerScene) {
			SceneManager.LoadScene("SovietScene");
		}
		
	}
}
