using UnityEngine;

/// <summary>
/// The level's state, on the Player: the mission runs, unpaused, with full health.
/// </summary>
public class GamePlay : MonoBehaviour
{
	public static bool isPause;
	public static bool missionTex;
	public static float playerHealth;

	void Start()
	{
		isPause = false;
		missionTex = true;
		playerHealth = 100;
	}
}
