/*
 * Runs the first scene's timeline and then loads the second scene. At 1.5 seconds it hides the
 * object named Quad, switches the text off white and fades the background _Amount from 0 to 1 over
 * one second. At 14 seconds it shows the blink quad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstMainCamera : SceneCameraBase {

	public Material textMat;
	public Material bgrMat;
	public Material blinkMat;

	public GameObject blinkQuad;

	private GameObject quad;
	private bool fadeIn = false;
	private float fTimer = 0.0f;
	private bool showBgr = false;
	private bool blink = false;
	private float bTimer = 0.0f;

	// Use this for initialization
	void Start () {
		base.Start();

		quad = GameObject.Find("Quad");
		textMat.SetInt("_IsWhite", 1);

		blinkQuad.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		timer += Time.deltaTime;

		if(timer > 1.5f && !showBgr) {
			quad.SetActive(false);
			textMat.SetInt("_IsWhite", 0);
			fadeIn = true;
			showBgr = true;
		}

		if(fadeIn) {
			fTimer += Time.deltaTime;

			if(fTimer > 1f) {
				bgrMat.SetFloat("_Amount", 1f);
				fadeIn = false;
			} else {
				bgrMat.SetFloat("_Amount", fTimer);
			}
		}


		if(timer > 14f && !blink) {
			Debug.Log("here");
			blink = true;
			blinkQuad.SetActive(true);
		}

		if(blink) {
			bTimer += Time.deltaTime;
			// Repeat wraps bTimer into [0, 1), so _Blink is a sawtooth from 0 to 2 every second.
			bTimer = Mathf.Repeat(bTimer, 1f);


			blinkMat.SetFloat("_Blink", bTimer * 2f);
		}

		if(timer > SceneTimes.FirstScene) {
			SceneManager.LoadScene("SecondScene");
		}
	}
}
