using UnityEngine;

/// <summary>
/// Floats the object around its start position on three sine/cosine axes with unrelated rates.
/// </summary>
public class solnoviotext : MonoBehaviour {

	private Vector3 orgPos;
	private float a;

	// Use this for initialization
	void Start () {
		orgPos = transform.position;
	}

	// Update is called once per frame
	void Update () {
		a += Time.deltaTime;
		transform.position = new Vector3(orgPos.x + 0.3f * Mathf.Sin(a), orgPos.y + 0.2f * Mathf.Sin(a * 0.79f), orgPos.z + 1f * Mathf.Cos(a * 1.1f));
	}
}
