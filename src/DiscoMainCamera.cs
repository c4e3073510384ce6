/*
 * Fades the disco material's _Amount from 0 to 1 over the first second and holds it at 1, then
 * loads the Atari scene once SceneTimes.DiscoScene seconds have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DiscoMainCamera : SceneCameraBase {

	public Material discoMat;

	private float fTimer = 0.0f;

	private bool fadeIn = true;

	// Use this for initialization
	void Start () {
		base.Start();

		discoMat.SetFloat("_Amount", 0.0f);
				
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if(fadeIn) {
		
			fTimer += Time.deltaTime;

			if(fTimer <= 1.0f) {
				discoMat.SetFloat("_Amount", fTimer);
			} else {
				discoMat.SetFloat("_Amount", 1.0f);
				fadeIn = false;
			}
		}

		if(timer > SceneTimes.DiscoScene) {
			SceneManager.LoadScene("AtariScene");
		}

	}
}
