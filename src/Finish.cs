/*
 * Ends the level with a win when an object named Head enters this trigger while the game is in its
 * play state.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
	private GameController gc;

	private void Start()
	{
		gc = FindObjectOfType<GameController>();
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.name == "Head" && gc.State == GameController.States.play)
		{
			gc.Win();
		}
	}
}
