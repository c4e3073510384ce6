/*
 * Fades two materials in over the first second and out over the last two, then loads the traveller
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpaceLineMainCamera : SceneCameraBase {

	public Material spaceMat;
	public Material peterMat;

	private bool fadeIn = true;
	private bool fadeOut = false;
	private float fTimer = 0f;

	// Use this for initialization
	void Start () {
		base.Start();

		spaceMat.SetFloat("_Amount", 0f);
		peterMat.SetFloat("_Amount", 0f);
		
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		// This is checked before the ramp, so the frame that crosses one second sets exactly 1
		// instead of overshooting.
		if(timer > 1f && fadeIn) {
			fadeIn = false;
			fTimer = 0f;
			spaceMat.SetFloat("_Amount", 1f);
			peterMat.SetFloat("_Amount", 1f);
		}

		if(fadeIn) {
			fTimer += Time.deltaTime;

			spaceMat.SetFloat("_Amount", fTimer);
			peterMat.SetFloat("_Amount", fTimer);
		}

		if(timer > SceneTimes.SpaceLineScene) {
			SceneManager.LoadScene("TravellerScene");
		}


		if(timer > SceneTimes.SpaceLineScene-2f && !fadeOut) {
			fadeOut = true;
			fTimer = 1f;
		}

		if(fadeOut) {
			// Starting from 1 at half rate, _Amount reaches 0 just as the two seconds run out.
			fTimer -= Time.deltaTime/2f;
			spaceMat.SetFloat("_Amount", fTimer);
			peterMat.SetFloat("_Amount", fTimer);

		}
	}
}
