using UnityEngine;

/// <summary>
/// Final scene: pulses the text and quits the application after 3 s.
/// </summary>
public class EndSceneMainCam : SceneCameraBase {

	public Material textMat;
	
	private float fTimer = 0f;
	private float step = 1.01f;

	// Use this for initialization
	void Start () {
		base.Start();

	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		fTimer += Time.deltaTime;

		if(fTimer > 1f) {
			fTimer = 0f;
			// step starts at 1.01 and loses 0.3 each second, giving about 0.71 and 0.41, so the
			// pulse shrinks.
			step -= 0.3f;
			Debug.Log("Step" + step);
		}

		textMat.SetFloat("_Amount", Mathf.Sin(timer * Mathf.PI) * step);


		if(timer > 3f) {
			// Quitting has no effect in the editor; the show only ends by itself in a built
			// player.
			Application.Quit();
		}
	}





}
