using UnityEngine;

/// <summary>
/// Rocks the object around Z by up to 1.6 degrees, keeping its X and Y rotation.
/// </summary>
public class credMover : MonoBehaviour {

	public float zRota = 1.0f;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 euler = transform.rotation.eulerAngles;

		zRota += 3.0f * Time.deltaTime;
		euler = new Vector3(euler.x, euler.y, 1.6f * Mathf.Sin(zRota));
		transform.rotation = Quaternion.Euler(euler);
		
	}
}
