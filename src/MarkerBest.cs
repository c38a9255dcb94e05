using UnityEngine;

public class MarkerBest : MonoBehaviour
{
	public void Init(float highScore)
	{
		transform.position = new Vector3(transform.position.x, highScore, transform.position.z);
		// The visible marker is the first child, inactive until there is a best score.
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
