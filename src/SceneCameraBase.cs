/*
 * Holds each scene's elapsed-time counter and hides the cursor on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class SceneCameraBase : MonoBehaviour {

	public float timer = 0f;

	void Awake() {

	}

	public void Start () {

		Cursor.visible = false;
		
	}
	
}
