/*
 * Drives the comrades background through three timed stages and a closing fade, then loads the
 * disco scene. state advances at 5, 8 and 11 seconds, and only the current stage's uniform grows,
 * so earlier values stay frozen: _YFire ends near 0.39 and _BFire near 0.48.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ComradMainCamera : SceneCameraBase {

	public Material textMat;
	public Material bgrMat;

	private float bfire = 0.0f;
	private float yfire = 0.0f;
	private float flevel = 0.0f;
	private int state = 0;

	private float fTimer = 0f;
	
	// Use this for initialization
	void Start () {
		base.Start();

		textMat.SetFloat("_FadeOut", 10f);
		textMat.SetFloat("_FadeStart", 0f);
		textMat.SetFloat("_IsWhite", 0f);

		bgrMat.SetFloat("_BFire", bfire);
		bgrMat.SetFloat("_YFire", yfire);
		bgrMat.SetFloat("_FLevel", flevel);
		bgrMat.SetFloat("_Amount", 0f);
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if(timer > 5f && state == 0) {
			state ++;
		}

		if(state == 1) {
			yfire += 0.13f * Time.deltaTime;
			bgrMat.SetFloat("_YFire", yfire);
		}

		if(timer > 8f && state == 1) {
			state ++;
		}

		if(state == 2) {
			bfire += 0.16f * Time.deltaTime;
			bgrMat.SetFloat("_BFire", bfire);
		}

		if(	timer > 11f && state == 2) {
			state ++;
		}

		if(state == 3) {
			flevel += 0.2f * Time.deltaTime;
			bgrMat.SetFloat("_FLevel", flevel);
		}

		
		if(timer > SceneTimes.ComradScene) {
			SceneManager.LoadScene("DiscoScene");
		}

		// In the final second _Amount rises from 0 to about 1 before the scene change.
		if(timer > SceneTimes.ComradScene - 1f) {
			fTimer += Time.deltaTime;
			bgrMat.SetFloat("_Amount", fTimer);
		}

	}
}
