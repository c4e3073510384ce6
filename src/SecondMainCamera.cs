/*
 * Reveals a moving code object in the second scene, then fades it out and loads the space line
 * scene. States 0 and 1 both fire once timer passes 3.5 seconds. fTimer then drives the fade-in,
 * and later it is reset to 1 to count down the fade-out in the last second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class SecondMainCamera : SceneCameraBase {

	public Material textMat;
	public Material sfMat;

	public GameObject code;

	private TextMeshProUGUI tmText;
	private GameObject quad;
	private int state = 0;
	private bool fadeIn = false;
	private bool fadeOut = false;
	private float fTimer = 0.0f;

	// Use this for initialization
	void Start () {
		base.Start();

		quad = GameObject.Find("Quad");
		textMat.SetInt("_IsWhite", 1);
		code.SetActive(false);

		sfMat.SetFloat("_Amount", 0f);

		tmText = code.GetComponent<TextMeshProUGUI>();
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if(timer > 3.5f && state == 0) {
			// set non visible
			quad.SetActive(false);
			textMat.SetInt("_IsWhite", 0);
			state ++;
		}

		// Same threshold as state 0, so the code object is enabled on the same frame the quad is
		// hidden.
		if(timer > 3.5 && state == 1) {
			// start fading
			code.SetActive(true);
			state ++;
			fadeIn = true;
		}

		if(fadeIn) {
			// The 0.3 factor stretches the fade-in to about 3.3 seconds.
			fTimer += Time.deltaTime * 0.3f;

			if(fTimer > 1f) {
				sfMat.SetFloat("_Amount", 1f);
				fadeIn = false;
			} else {
				sfMat.SetFloat("_Amount", fTimer);
			}

		}
		


		// Over the nine seconds up to 12.5, this moves the object about 4428 by 1440 units and
		// turns it 90 degrees about z.
		if(state == 2) {
			Vector3 pos = code.transform.position;
			code.transform.position = new Vector3(pos.x + 492 * Time.deltaTime, pos.y + 160 * Time.deltaTime, pos.z);

			code.transform.Rotate(0, 0, -10 * Time.deltaTime);
		}
		if(timer > 12.5f && state == 2) {
			state ++;
		}

		if(state == 3) {
			Vector3 pos = code.transform.position;
			code.transform.position = new Vector3(pos.x + 100 * Time.deltaTime, pos.y + 74.1f * Time.deltaTime, pos.z);
		}

		if(timer > SceneTimes.SecondScene) {
			SceneManager.LoadScene("SpaceLine");
		}

		if(timer > SceneTimes.SecondScene - 1f && !fadeOut) {
			fTimer = 1f;
			fadeOut = true;
		}

		if(fadeOut) {
			// Once fTimer reaches zero, the fade-out pins _Amount at 0 and stops.
			if(fTimer <= 0f) {
				sfMat.SetFloat("_Amount", 0f);
				fadeOut = false;
			} else {
				fTimer -= Time.deltaTime;
				sfMat.SetFloat("_Amount", fTimer);

				Debug.Log( "time" + timer + "ftimer " + fTimer);
			}

		}

	}


}
