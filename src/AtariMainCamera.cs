/*
 * Animates the Atari scene's shader uniforms from the scene clock and then loads the dance floor
 * scene. Each frame it moves two positions along a slow curve. One shared fTimer then chains the
 * fades: _BAmount rises over two seconds, then the four text materials' _FadeIn rises over two
 * more. In the last two seconds of SceneTimes.AtariScene the text fades back out while _Amount
 * climbs. Each fade resets fTimer to zero when it ends, so the next one starts from zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtariMainCamera : SceneCameraBase {

	public Material atariMat;

	public Material codeMat;
	public Material xregMat;
	public Material musicMat;
	public Material slMat;

	private Vector4 _spos = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);     // Ball position
	private Vector4 _upos = new Vector4(0.0f, 0.0f, -8.0f, 0.0f);   // Intersection position

	private bool fadeIn = true;
	private bool fadeOut = false;
	private float fTimer = 0.0f;

	private bool textFade = false;

	private float xa = 0.0f;
	private float ya = 0.0f;

	// Use this for initialization
	void Start () {
		base.Start();

		atariMat.SetVector("_SPos", _spos);
		atariMat.SetVector("_UPos", _upos);
		atariMat.SetFloat("_BAmount", 0.0f);

		codeMat.SetFloat("_FadeIn", 0.0f);
		xregMat.SetFloat("_FadeIn", 0.0f);
		musicMat.SetFloat("_FadeIn", 0.0f);
		slMat.SetFloat("_FadeIn", 0.0f);

		atariMat.SetFloat("_Amount", 0.0f);
		
	}
	
	// Update is called once per frame
	void Update () {

		xa += 0.2f * Time.deltaTime;
		ya += 0.2f * Time.deltaTime;
			
		// X swings in [-0.4, 0.4] and Y in [0.1, 0.3]; at xa = ya = 0, X is 0.4 and Y is 0.2, so
		// _UPos becomes (2, -0.8, -5).
		float X = 0.4f * Mathf.Cos(xa);
		float Y = 0.2f + 0.1f * Mathf.Sin(ya * 1.5f);

		_spos = new Vector4(X, Y, 0.0f, 0.0f);
		atariMat.SetVector("_SPos", _spos);
		_upos = new Vector4(X * 5.0f, -1.0f + Y, -5.0f, 0.0f);
		atariMat.SetVector("_UPos", _upos);

		timer+= Time.deltaTime;

		if(fadeIn) {

			atariMat.SetFloat("_BAmount", fTimer/2.0f);
			fTimer += Time.deltaTime;

			if(fTimer > 2.0) {
				fadeIn = false;
				atariMat.SetFloat("_BAmount", 1.0f);
				textFade = true;
				fTimer = 0.0f;
			}

		}

		if(textFade) {

			codeMat.SetFloat("_FadeIn", fTimer/2.0f);
			xregMat.SetFloat("_FadeIn", fTimer/2.0f);
			musicMat.SetFloat("_FadeIn", fTimer/2.0f);
			slMat.SetFloat("_FadeIn", fTimer/2.0f);

			fTimer += Time.deltaTime;

			if(fTimer > 2.0) {
				codeMat.SetFloat("_FadeIn", 1.0f);
				xregMat.SetFloat("_FadeIn", 1.0f);
				musicMat.SetFloat("_FadeIn", 1.0f);
				slMat.SetFloat("_FadeIn", 1.0f);

				textFade = false;
				fTimer = 0.0f;
			}
		}


		if(timer > SceneTimes.AtariScene) {
			SceneManager.LoadScene("DanceFloorScene");
		}

		if(timer > SceneTimes.AtariScene - 2.0f) {
			// fade out
			fadeOut = true;
		}

		// fTimer starts from zero here because textFade reset it near four seconds; over two
		// seconds smooth falls from 1 to 0 while _Amount rises from 0 to about 2.
		if(fadeOut) {

			fTimer += Time.deltaTime;
			float smooth = 1.0f - fTimer/2.0f;

			codeMat.SetFloat("_FadeIn", smooth);
			xregMat.SetFloat("_FadeIn", smooth);
			musicMat.SetFloat("_FadeIn", smooth);
			slMat.SetFloat("_FadeIn", smooth);

			atariMat.SetFloat("_Amount", fTimer);


		}



	}
}
