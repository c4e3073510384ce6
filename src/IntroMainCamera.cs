/*
 * Shows a fade quad in the last second of the intro and then loads the first scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroMainCamera : SceneCameraBase
{
	public GameObject fadeQuad;
	public GameObject solnovio7;

	private Material mat;
	private bool isFade = false;

	// Use this for initialization
	void Start() {
		base.Start();

		mat = fadeQuad.GetComponent<Renderer>().material;
		mat.SetColor("_ToCol", new Vector4(0f, 0f, 0f, 0f));


		fadeQuad.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update() {
		timer += Time.deltaTime;


		if(timer > SceneTimes.IntroScene) {
			SceneManager.LoadScene("FirstScene");
		}


		if(timer > SceneTimes.IntroScene - 1f) {
			fadeQuad.SetActive(true);
	
			isFade = true;
		}

		if(isFade) {
			// t is the time left, so a rises from 0 to 1 over that second; at timer 13.0, t is 0.5
			// and a is 0.5.
			float t = SceneTimes.IntroScene - timer;
			float a = 1.0f - t;

			mat.SetFloat("_Amount", a);
		}
	}
}
