using UnityEngine;
using UnityEngine.UI;

// On the shop screen. Its items are the player's hats and backs; each has a button in the shop named after it.
public class SelectCloth : MonoBehaviour
{
	public static int ClothPrice = 100;

	private static SelectCloth inst;

	private Player player;

	// Runs while the shop is still active, before GameController.Start hides it.
	void Awake()
	{
		inst = this;
		player = FindObjectOfType<Player>();
		SetupButtons("Hats");
		SetupButtons("Backs");
	}

	// Buttons start locked; GameController.ShowShop enables the unlocked ones.
	private void SetupButtons(string kind)
	{
		Transform list = transform.Find(kind);
		for (int i = 0; i < list.childCount; i++)
		{
			Button button = list.GetChild(i).GetComponent<Button>();
			string itemName = button.gameObject.name;
			button.interactable = false;
			button.onClick.AddListener(() =>
			{
				if (kind == "Hats")
					WearHat(FindHatByName(itemName));
				else
					WearBack(FindBackByName(itemName));
				FindObjectOfType<GameController>().Save();
			});
		}
	}

	public static GameObject FindHatByName(string name)
	{
		return FindItem("Hats", name);
	}

	public static GameObject FindBackByName(string name)
	{
		return FindItem("Backs", name);
	}

	public static Button FindButtonForHat(string name)
	{
		return inst.transform.Find("Hats/" + name).GetComponent<Button>();
	}

	public static Button FindButtonForBack(string name)
	{
		return inst.transform.Find("Backs/" + name).GetComponent<Button>();
	}

	public static void WearHat(GameObject hat)
	{
		inst.player.hat = hat;
		Wear(hat, FindButtonForHat(hat.name), "HatSelector");
	}

	public static void WearBack(GameObject back)
	{
		inst.player.back = back;
		Wear(back, FindButtonForBack(back.name), "BackSelector");
	}

	public static void ScrollToButton(Button button)
	{
		Canvas.ForceUpdateCanvases();
		Transform list = button.transform.parent;
		list.position += list.position - button.transform.position;
	}

	private static GameObject FindItem(string kind, string name)
	{
		return inst.player.transform.Find("SoftStickman_2/" + kind + "/" + name).gameObject;
	}

	// Shows the item, hides the others of its kind and puts the selection mark on its button.
	private static void Wear(GameObject item, Button button, string selector)
	{
		Transform items = item.transform.parent;
		for (int i = 0; i < items.childCount; i++)
			items.GetChild(i).gameObject.SetActive(items.GetChild(i) == item.transform);
		inst.transform.Find(selector).position = button.transform.position;
	}
}
