using UnityEngine;

public class Player : MonoBehaviour
{
	public Hand handLeft;
	public Hand handRight;
	// The hand that moves next: it grabs on the next tap while the other reaches up past it.
	public Hand CurrHand;
	// The body: the camera and the score follow it.
	public GameObject focus;
	public GameObject hat;
	public GameObject back;

	private GameController gc;

	void Awake()
	{
		// The right hand starts higher, so the left one reaches up first.
		CurrHand = handRight;
	}

	void Start()
	{
		gc = FindObjectOfType<GameController>();
	}

	public void OnTap()
	{
		CurrHand.fj.connectedBody = null;
		CurrHand.fj.enabled = true;
		CurrHand = CurrHand == handLeft ? handRight : handLeft;
		CurrHand.Go();
	}

	public void Fall()
	{
		handLeft.fj.enabled = false;
		handRight.fj.enabled = false;
	}

	void Update()
	{
		if (gc.State != GameController.States.play)
			return;
		focus.transform.position = (handLeft.transform.position + handRight.transform.position) * 0.5f;
		float y = focus.transform.position.y;
		if ((int)y > gc.Score)
			gc.Score = (int)y;
		Transform cam = Camera.main.transform;
		if (y > cam.position.y)
			cam.position = new Vector3(cam.position.x, y, cam.position.z);
	}
}
