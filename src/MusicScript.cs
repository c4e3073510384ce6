using UnityEngine;

/// <summary>
/// Soundtrack holder kept across scene loads; only the first instance survives.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicScript : MonoBehaviour
{
	public AudioSource audioData;

	private static MusicScript instance;
	public static MusicScript GetInstance() { return instance; }

	private void Awake()
	{
		Debug.Log("AWAKE!!!");
		//Check if instance already exists
		if (instance != null && instance != this)
		{
			//If instance already exists and it's not this:
			Destroy(gameObject);
			Debug.Log(" DESTORY ");
			return;
		}
		Debug.Log("  DONT DESTROY DESTORY ");
		//Set instance to this
		instance = this;

		//Make GameObject persist
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start()
	{
		audioData = GetComponent<AudioSource>();
		audioData.Play(0);
	}

	// Update is called once per frame
	void Update()
	{
		// Escape quits from any scene because this object persists through every load.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
