/*
 * A trigger that climbs after the player during play and shows the revive screen when "Head"
 * enters it. Its speed stops near a shown ledge save, ramps up with score, and doubles when the
 * player is far ahead.
 */
using UnityEngine;

public class FallDetector : MonoBehaviour
{
    public Player Player;
    public Vector3 maxDist = new Vector3(0, 10f); 
	public float PursueSpeed = 0.5f; 

	private float prevPosY;
	private GameController gc;

	private void Start()
	{
		gc = FindObjectOfType<GameController>();
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.name == "Head")
		{
			gc.ShowReviveScreen();
		}
	}

    void OnTriggerExit2D(Collider2D coll)
    {
    }

    void FixedUpdate()
    {
		// If player too far - move detector towards him
		if (gc.State == GameController.States.play)
        {
			float speed = PursueSpeed;
			// The detector stops while the ledge save is active and the focus is less than
			// maxDist.y above it.
			if (gc.ledgeSave.activeSelf &&
				Player.focus.transform.position.y - gc.ledgeSave.transform.position.y < maxDist.y)
			{
				speed = 0f;
			}
			else if (gc.Score < 10)
			{
				speed = (0.25f) * PursueSpeed;
			}
			else if(gc.Score < 20)
            {
				// Ramps linearly from a quarter to full speed; score 14 gives (0.25 + 0.75 × 0.4)
				// × 0.5 = 0.275.
				speed = (0.25f + 0.75f * (((float)gc.Score -10)/10)) * PursueSpeed;
			}
			else
			{
				Vector3 focusPos = Player.focus.transform.position;
				if (focusPos.y - transform.position.y > maxDist.y)
				{
					speed *= 2f;
				}
			}

            // Only y moves; x is fixed at 0 and z at -2.
            transform.position = new Vector3(0, transform.position.y + speed * Time.fixedDeltaTime, -2f);
        }
    }
}
