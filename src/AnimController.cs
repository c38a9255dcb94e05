/*
 * Plays one-off scene animations and sounds when the score reaches set values. Start switches off
 * LevelSettings.boatsOff and finds each Animator by GameObject name. Update compares
 * GameController.Score with the last value it saw, so a check runs only when the score changes. It
 * plays clips through gc.am, and GameController must sit on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimController : MonoBehaviour
{
	private GameController gc;
	/// <summary>
	/// Starts at 0, so nothing fires until the score first differs from 0.
	/// </summary>
	private int prevScore;

	private Text zeppelinScoreText;
	private Animator scoreAnim;
	private Animator zeppelinScoreAnim;

	private Animator titanicAnim;
	private Animator fishboatAnim;
	private Animator boatAnim;
	private Animator cargoAnim;
	private Animator powerboatAnim;
	private Animator cowboatAnim;
	private Animator yachtAnim;
    
	// Start is called before the first frame update
	void Start()
    {
		gc = GetComponent<GameController>();

		LevelSettings levelSettings = FindObjectOfType<LevelSettings>();

		// A LevelSettings must exist in the scene, since it is used without a check.
		for(int i = 0; i < levelSettings.boatsOff.Length; i++)
        {
			levelSettings.boatsOff[i].SetActive(false);
        }

		GameObject go;

		// A missing object leaves its field null.
		go = GameObject.Find("Zeppelin_score/screen/Canvas/Text");
		if (go)
			zeppelinScoreText = go.GetComponent<Text>();

		go = GameObject.Find("Zeppelin_score");
        if(go)
			zeppelinScoreAnim = go.GetComponent<Animator>();

		go = GameObject.Find("Titanic");
		if (go)
			titanicAnim = go.GetComponent<Animator>();

		go = GameObject.Find("Fishingboat");
		if (go)
			fishboatAnim = go.GetComponent<Animator>();

		go = GameObject.Find("Simpleboat");
		if (go)
			boatAnim = go.GetComponent<Animator>();

		go = GameObject.Find("CargoShip");
		if (go)
			cargoAnim = go.GetComponent<Animator>();

		go = GameObject.Find("PowerBoat");
		if (go)
			powerboatAnim = go.GetComponent<Animator>();

		go = GameObject.Find("Fastboat");
		if (go)
			cowboatAnim = go.GetComponent<Animator>();

		go = GameObject.Find("Yacht");
		if (go)
			yachtAnim = go.GetComponent<Animator>();
	}

    // Update is called once per frame
    void Update()
    {
		// Returns early while the score is unchanged, so each value fires its effects once per
		// arrival.
		if(gc.Score == prevScore)
		{
			return;
		}
		prevScore = gc.Score;

		// The score must equal each value exactly; a jump from 349 to 351 never plays the Titanic.
		if (gc.Score == 350)
		{
			Debug.Log("launch titanic");
			titanicAnim.Play("Death");
			gc.am.Play("Titanic");
		}

		if (gc.Score == 60)
		{
			Debug.Log("launch fisherman");
			fishboatAnim.Play("Swimming");
			gc.am.Play("Fishboat");
		}

		if (gc.Score == 35)
        {
			Debug.Log("sink the boat" +boatAnim);
			boatAnim.Play("BoatDead");
        }


		if (gc.Score == 250)
		{
			Debug.Log("choo choo here goes cargo");
			gc.am.Play("Cargo");
			cargoAnim.Play("GoCargo");
		}

		if (gc.Score == 100)
		{
			Debug.Log("woo power boat!");
			powerboatAnim.Play("GoPower");
			gc.am.Play("Powerboat");
		}

		if (gc.Score == 320)
		{
			Debug.Log("moooo");
			cowboatAnim.Play("CowBoat");
			gc.am.Play("Moo");
		}

		if (gc.Score == 150)
		{
			Debug.Log("yacht party is on!");
			yachtAnim.Play("Yacht");
			gc.am.Play("Yacht");
		}

		// && binds tighter than ||. The zeppelin shows at 25 on level 1, or at any multiple of 50
		// whose targetScore is more than 10 above it. For example, score 100 with target 110 fails
		// (110 > 110 is false), while target 111 passes.
		if (gc.Score==25 && gc.currentLevel == 1 ||
            gc.Score > 1 && gc.Score % 50 == 0 && gc.targetScore > gc.Score + 10)
        {
			Debug.Log("score zeppelin");
			zeppelinScoreAnim.Play("Zeppelin_score");
			zeppelinScoreText.text = gc.Score + "";
			gc.am.Play("Zeppelin");
		}

		if (gc.Score > 1 && gc.Score % 10 == 0)
        {
        }

	}
}
