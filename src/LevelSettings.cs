using UnityEngine;

public class LevelSettings : MonoBehaviour
{
	// Boats hidden in this level.
	public GameObject[] boatsOff = new GameObject[0];
	public string nextScene;
	public LevelPart FirstPattern;
	public GameObject[] additionalPatterns = new GameObject[0];
}
