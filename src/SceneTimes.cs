using UnityEngine;

/// <summary>
/// Durations in seconds of each scene; each camera loads the next scene once its timer passes its
/// entry.
/// </summary>
public class SceneTimes : MonoBehaviour {


	/// <summary>
	/// Summed, these give a total show length of 246 seconds.
	/// </summary>
	public const float IntroScene = 13.5f;
	public const float FirstScene = 17.0f;
	public const float SecondScene = 20.0f;
	public const float SpaceLineScene = 11.5f;
	public const float TravellerScene = 36f;
	public const float SovietScene = 17f;
	public const float ComradScene = 20f;
	public const float DiscoScene = 31f;
	public const float AtariScene = 14f;
	public const float DanceFloorScene = 63f;
	public const float EndScene = 3.0f;

}
