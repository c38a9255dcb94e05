using UnityEngine;

public class LevelPart : MonoBehaviour
{
	// Where the next pattern starts; none ends the level's generation.
	public GameObject FinishPoint;
}
