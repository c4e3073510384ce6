/*
 * Flies a shaded object toward the viewer in timed stages and then loads the comrades scene. At
 * 2.5 seconds the text hides, the background shows and the fade-in begins. States 1 and 2 push
 * _PPos.z forward, and state 3 eases it onto tarvec while spinning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SovietMainCamera : SceneCameraBase {

	public Material sovietMat;

	public GameObject text;
	public GameObject bgr;

	private Vector4 ppos = new Vector4(0f, 0f, -100f, 0f);
	private Vector4 tarvec = new Vector4(0f, 0f, 0.7f, 0f);
	private float xrot = 0f;
	private float yrot = 0f;
	private float zrot = 0f;

	private int state = 0;
	private bool fadeIn = false;
	private float fTimer = 0f;
	
	// Use this for initialization
	void Start () {
		base.Start();

		bgr.SetActive(false);

		sovietMat.SetVector("_PPos", ppos);
		sovietMat.SetFloat("_XRot", xrot);
		sovietMat.SetFloat("_YRot", yrot);
		sovietMat.SetFloat("_ZRot", zrot);
		sovietMat.SetFloat("_Amount", 0f);
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if(fadeIn) {
			sovietMat.SetFloat("_Amount", Mathf.Clamp01(fTimer));

			// Growing at half rate, _Amount reaches 1 two seconds in, and the flag clears after
			// four.
			fTimer += Time.deltaTime/2f;

			if(fTimer > 2f) {
				fadeIn = false;
			}
		}

		if(timer > 2.5 && state == 0) {
			text.SetActive(false);
			bgr.SetActive(true);
			fadeIn = true;
			state++;
		}

		if(state == 1) {
			// move in
			ppos = new Vector4(ppos.x, ppos.y, ppos.z + 14f * Time.deltaTime, 0f);
			sovietMat.SetVector("_PPos", ppos);
		}

		if(timer > 6f && state == 1) {
			state++;
		}

		// z goes from -100 to about -51 by 6 seconds, then to about -3 by 12.
		if(state == 2) {
			ppos = new Vector4(ppos.x, ppos.y, ppos.z + 8f * Time.deltaTime, 0f);
			sovietMat.SetVector("_PPos", ppos);
			yrot += 1.0f * Time.deltaTime;
			sovietMat.SetFloat("_YRot", yrot);
		}

		if(timer > 12f && state == 2) {
			state++;
		}

		if(state == 3) {
			ppos = Vector4.MoveTowards(ppos, tarvec, 1f * Time.deltaTime);
			sovietMat.SetVector("_PPos", ppos);
			yrot += 1.0f * Time.deltaTime;
			sovietMat.SetFloat("_YRot", yrot);

			// Past z 0.6 the y spin doubles and z rotation starts; from about -3 at 1 unit per
			// second, this begins near 15.6 seconds.
			if(ppos.z > 0.6) {
				yrot += 1.0f * Time.deltaTime;
				sovietMat.SetFloat("_YRot", yrot);
				zrot += 0.79f * Time.deltaTime;
				sovietMat.SetFloat("_ZRot", zrot);
			}
		}

		if(timer > SceneTimes.SovietScene) {
			SceneManager.LoadScene("ComradesScene");
		}

	}
}
