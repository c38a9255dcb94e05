/*
 * A coin that the "Head" collider picks up once: it adds one to gc.Coins, plays "coins", then
 * flies up and right over 0.5 s before deactivating.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour
{
	private GameController gc;
	private bool pickedUp;

	private void Start()
	{
		gc = FindObjectOfType<GameController>();
	}

	void Update()
	{
		
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// pickedUp stops a second count while the coin is still flying and its collider is still
		// active.
		if (!pickedUp && coll.gameObject.name == "Head")
		{
			PickUp();
		}
    }

	public void PickUp()
    {
		gc.am.Play("coins");
		gc.Coins += 1;
		pickedUp = true;

		transform.DOMove(transform.position + new Vector3(3f, 10f), 0.5f).SetEase(Ease.InBack).onComplete = () =>
		{
			gameObject.SetActive(false);
		};
	}
}
