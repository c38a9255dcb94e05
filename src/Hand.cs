/*
 * Go releases the hand from its joint and tweens it two units up over 0.2 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class Hand : MonoBehaviour
{
	private const float Reach = 2f;

	public FixedJoint2D fj;

	void Awake()
	{
		fj = GetComponent<FixedJoint2D>();
	}

	public void Go()
	{
		fj.enabled = false;
		transform.DOMove(transform.position + Vector3.up * Reach, 0.2f);
	}
}
