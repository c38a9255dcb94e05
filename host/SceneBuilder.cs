// The host's stand-in for Unity's scene files and Resources folder: every scene is built alike from a
// table of object paths ("A/B", "~" inactive, "@x,y,z" local position) and the component types on them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class SceneBuilder
{
	/// <summary>
	/// Each name is used three times, in this order: as an inactive item under the player, as a
	/// shop button, and in the controller's HatList or BackList.
	/// </summary>
	static readonly string[] Hats = { "EmptyHat", "Cap", "Crown" };
	static readonly string[] Backs = { "EmptyBack", "Cape", "Wings" };
	/// <summary>
	/// Build makes one Sound per name, with a clip of the same name; only Ambient loops.
	/// </summary>
	static readonly string[] Sounds = { "Ambient", "coins", "manycoins", "revive", "Lose", "itemUnlock", "Titanic", "Fishboat", "Cargo", "Powerboat", "Moo", "Yacht", "Zeppelin" };

	/// <summary>
	/// Lines are read in order, and a path may come back on a later line. Missing parents are made
	/// on demand, active and without components, so a path needs its own line only when it needs a
	/// position, components or inactivity.
	/// </summary>
	static readonly string[] Scene = {
		"GameController: GameController AnimController", "AudioManager: AudioManager", "LevelSettings: LevelSettings",
		"EventSystem: EventSystem", "Main Camera @0,0,-10: Camera", "Bubbles: ParticleSystem", "MarkerBest: MarkerBest", "MarkerBest/Flag~",
		"Common", "Common/LedgeSave~", "FallDetector @0,-5,-2: FallDetector Collider2D", "Player: Player",
		"Player/HandLeft: Hand Rigidbody2D FixedJoint2D", "Player/HandRight @0,1,0: Hand Rigidbody2D FixedJoint2D",
		"Player/SoftStickman_2", "Player/SoftStickman_2/Head: Collider2D",
		"Zeppelin_score: Animator", "Zeppelin_score/screen/Canvas/Text: Text", "Titanic: Animator", "Fishingboat: Animator",
		"Simpleboat: Animator", "CargoShip: Animator", "PowerBoat: Animator", "Fastboat: Animator", "Yacht: Animator",
		"CanvasOverlay: Canvas", "CanvasOverlay/WelcomeScreen/MoneyPanel/MoneyCount: Text", "CanvasOverlay/WelcomeScreen/TapToStart: Text",
		"CanvasOverlay/WelcomeScreen/Shop: Button Animator", "CanvasOverlay/PlayScreen/PlayScoreText: Text", "CanvasOverlay/PlayScreen/Slider: Slider",
		"CanvasOverlay/PlayScreen/Slider/Level: Text", "CanvasOverlay/PlayScreen/Slider/LevelNext: Text", "CanvasOverlay/PlayScreen/MoneyPanel/MoneyCount: Text",
		"CanvasOverlay/GameOverScreen/GifPlayer", "CanvasOverlay/GameOverScreen/Gift: Button", "CanvasOverlay/GameOverScreen/WatchVideo: Button",
		"CanvasOverlay/GameOverScreen/Restart?: Text", "CanvasOverlay/GameOverScreen/Restart?_s: Text", "CanvasOverlay/GameOverScreen/btnShare",
		"CanvasOverlay/GameOverScreen/btnLeaderboards", "CanvasOverlay/GameOverScreen/btnFacebook", "CanvasOverlay/GameOverScreen/btnInstagram",
		"CanvasOverlay/GameOverScreen/Score: Text", "CanvasOverlay/GameOverScreen/BestScore: Text",
		"CanvasOverlay/WinScreen/LevelComplete: Text", "CanvasOverlay/WinScreen/LevelBonus: Text", "CanvasOverlay/WinScreen/LevelBonus/Price: Text",
		"CanvasOverlay/WinScreen/TapToContinue: Text", "CanvasOverlay/WinScreen/btnLeaderboards", "CanvasOverlay/WinScreen/btnShare",
		"CanvasOverlay/WinScreen/WatchVideo: Button", "CanvasOverlay/ShopScreen: SelectCloth", "CanvasOverlay/ShopScreen/MoneyPanel/MoneyCount: Text",
		"CanvasOverlay/ShopScreen/UnlockRandom: Button", "CanvasOverlay/ShopScreen/UnlockRandom/Label: Text",
		"CanvasOverlay/ShopScreen/HatSelector", "CanvasOverlay/ShopScreen/BackSelector",
		"CanvasOverlay/OptionsScreen/GDPRButton: Button", "CanvasOverlay/OptionsScreen/NoAdsButton: Button", "CanvasOverlay/OptionsScreen/RestorePurchase: Button",
		"CanvasOverlay/OptionsScreen/RateGameButton: Button", "CanvasOverlay/OptionsScreen/MuteButton: Toggle",
		"CanvasOverlay/ReviveScreen/AlmostCompleteText: Text", "CanvasOverlay/ReviveScreen/AlmostHighscoreText: Text",
		"CanvasOverlay/ReviveScreen/ReviveText_s: Text", "CanvasOverlay/ReviveScreen/ReviveText: Text", "CanvasOverlay/ReviveScreen/No: Button",
		"CanvasOverlay/ReviveScreen/No/Label: Text", "CanvasOverlay/ReviveScreen/Revive: Button", "CanvasOverlay/ReviveScreen/Revive/Label: Text",
		"CanvasOverlay/ReviveScreen/Slider: Slider", "CanvasOverlay/NewItemOverlay~", "CanvasOverlay/NewItemOverlay/UnlockText: Text",
		"CanvasOverlay/NewItemOverlay/AwesomeButton/Label: Text", "CanvasOverlay/NewItemOverlay/Item/Icon: Image", "CanvasOverlay/RewardOverlay~",
		"CanvasOverlay/RewardOverlay/AmountText: Text", "CanvasOverlay/RewardOverlay/UnlockText: Text", "CanvasOverlay/RewardOverlay/AwesomeButton/Label: Text",
	};

	/// <summary>
	/// Maps each path to the object made for it since the last Build. Build clears it, so Get and
	/// the lookups below only reach the scene being built. The resource objects made before the
	/// first scene are dropped from it at that point.
	/// </summary>
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	// Registers the resources and shaders, then loads scene_0 as the game's first scene.
	public static void Start(string dataPath)
	{
		// The game's saves go under this folder. CreateDirectory makes it when it is absent and
		// leaves an existing folder as it is.
		Application.persistentDataPath = dataPath;
		System.IO.Directory.CreateDirectory(dataPath);
		// Only a run on the Android platform gets an Android system string.
		if (Application.platform == RuntimePlatform.Android)
			SystemInfo.operatingSystem = "Android OS 7.1.2 / API-25 (N2G47H)";
		// There are six scenes: scene_0, plus scene_1 to scene_5, which nextScene cycles through.
		Engine.sceneCount = 6;
		// The builder must be set before the first LoadScene, which builds scene_0 through it; the
		// Frame that follows starts that scene before any command runs.
		Engine.SceneBuilder = Build;
		Engine.Build(Resources);
		Engine.LoadScene("scene_0");
		Engine.Frame();
	}

	static void Resources()
	{
		// Four ordinary patterns, Levels/pattern_1 to Levels/pattern_4, each 5 units high.
		for (int i = 1; i <= 4; i++)
			Pattern("Levels", "pattern_" + i, 5);
		// Node reuses the pattern_3 object made above and adds a platform under it that slides
		// between -1 and 1.
		Node("pattern_3/Platform @0,3,0: BackAndForth SliderJoint2D").GetComponent<SliderJoint2D>().limits = new JointTranslationLimits2D { min = -1, max = 1 };
		Pattern("SpecialLevels", "level_jump", 8);
		// Height 0 gives level_finish no FinishPoint; its Finish trigger is added on the next
		// line.
		Pattern("SpecialLevels", "level_finish", 0);
		Node("level_finish/Finish @0,2,0: Finish Collider2D");
		Pattern("AddLevels", "extra_1", 6);
		Engine.AddResource("coin", Node("coin: Coin Collider2D"));
		Engine.AddResource("SharingPic", new Texture2D(256, 256, TextureFormat.RGB24, false));
		// Registered so that Shader.Find and the material factory know these names; the wheel
		// scene's material uses Standard.
		foreach (string shader in new[] { "Standard", "Hidden/Post FX/Uber Shader", "Hidden/Post FX/Motion Blur" })
			Engine.AddShader(shader);
	}

	// A pattern climbs height units to its FinishPoint; 0 makes it the last one.
	static void Pattern(string folder, string name, int height)
	{
		// The pattern's root object becomes the resource. Its FinishPoint child sits height units
		// up; for pattern_1 the line is "pattern_1/FinishPoint @0,5,0".
		LevelPart part = Node(name + ": LevelPart").GetComponent<LevelPart>();
		if (height > 0)
			part.FinishPoint = Node(name + "/FinishPoint @0," + height + ",0");
		Engine.AddResource(folder + "/" + name, part.gameObject);
	}

	static void Build(string scene)
	{
		// Cleared so that every path is made anew; an entry left over from an earlier scene would
		// make Node reuse that scene's object.
		made.Clear();
		// The wheel scene holds only the wheel and no GameController, which is how Commands.Show
		// tells it apart.
		if (scene == "wheel")
		{
			var wheel = Node("Wheel: Rigidbody Renderer ExampleWheelController").GetComponent<ExampleWheelController>();
			wheel.acceleration = 10;
			wheel.motionVectorRenderer = wheel.GetComponent<Renderer>();
			wheel.motionVectorRenderer.material = new Material(Shader.Find("Standard"));
			return;
		}
		// The hat and back names add inactive items under the player and, in the shop, one Button
		// with an Image per item.
		foreach (string spec in Scene.Concat(Hats.Select(h => "Player/SoftStickman_2/Hats/" + h + "~")).Concat(Backs.Select(b => "Player/SoftStickman_2/Backs/" + b + "~"))
			.Concat(Hats.Select(h => "CanvasOverlay/ShopScreen/Hats/" + h + ": Button Image")).Concat(Backs.Select(b => "CanvasOverlay/ShopScreen/Backs/" + b + ": Button Image")))
			Node(spec);
		var gc = Get<GameController>("GameController");
		gc.HatList = Hats.ToList();
		gc.BackList = Backs.ToList();
		var settings = Get<LevelSettings>("LevelSettings");
		// Substring(6) drops "scene_", and the number is then mapped into 1 to 5: scene_0 leads to
		// scene_1, scene_4 to scene_5, and scene_5 back to scene_1.
		settings.nextScene = "scene_" + (int.Parse(scene.Substring(6)) % 5 + 1);
		// Written out in full because this class's own Resources method hides the
		// UnityEngine.Resources name here. pattern_1 exists, since Start registers the resources
		// before the first scene is built.
		settings.FirstPattern = UnityEngine.Resources.Load<GameObject>("Levels/pattern_1").GetComponent<LevelPart>();
		settings.boatsOff = new[] { made["Yacht"] };
		settings.additionalPatterns = new GameObject[0];
		var player = Get<Player>("Player");
		player.handLeft = Get<Hand>("Player/HandLeft");
		player.handRight = Get<Hand>("Player/HandRight");
		// The focus is the stickman body, whose height Commands.Show prints.
		player.focus = made["Player/SoftStickman_2"];
		Get<FallDetector>("FallDetector").Player = player;
		Get<Slider>("CanvasOverlay/ReviveScreen/Slider").maxValue = 100;
		// Every sound gets volume and pitch 1, each varying by 0.1.
		Get<AudioManager>("AudioManager").sounds = Sounds.Select(n => new Sound { name = n, clip = new AudioClip { name = n }, volume = 1, volumeVariance = 0.1f, pitch = 1, pitchVariance = 0.1f, loop = n == "Ambient" }).ToArray();
	}

	static T Get<T>(string path) where T : Component
	{
		// A path missing from the table throws KeyNotFoundException, and a type missing on the
		// object gives null.
		return made[path].GetComponent<T>();
	}

	// Makes the object of a table line, and its parents as needed.
	static GameObject Node(string spec)
	{
		// For "FallDetector @0,-5,-2: FallDetector Collider2D", parts[0] is "FallDetector
		// @0,-5,-2", head holds the path and "0,-5,-2", and the types come after the colon.
		string[] parts = spec.Split(':');
		string[] head = parts[0].Split(" @");
		// The ~ marker is dropped from the key, so a path maps to the same object with or without
		// it.
		string path = head[0].TrimEnd('~');
		// A known path is reused, so a later line adds to an object that an earlier line, or a
		// child's line, already made.
		if (!made.TryGetValue(path, out GameObject go))
		{
			int slash = path.LastIndexOf('/');
			go = new GameObject(path.Substring(slash + 1));
			// slash is -1 for a top-level name, and then no parent is set. Otherwise the parent
			// path is made first, recursively: "A/B/C" makes A, then A/B, then C under it.
			if (slash > 0)
				go.transform.parent = Node(path.Substring(0, slash)).transform;
			made[path] = go;
		}
		// The marker only deactivates; no line turns an object back on.
		if (head[0].EndsWith("~"))
			go.SetActive(false);
		if (head.Length > 1)
		{
			float[] p = head[1].Split(',').Select(float.Parse).ToArray();
			go.transform.localPosition = new Vector3(p[0], p[1], p[2]);
		}
		// The empty entry left by the space after the colon is dropped. Each name is looked up by
		// full name in the game's assembly, or else taken as the first type in Component's
		// assembly with that simple name, such as Collider2D.
		if (parts.Length > 1)
			foreach (string type in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
				go.AddComponent(typeof(GameController).Assembly.GetType(type) ?? typeof(Component).Assembly.GetTypes().First(t => t.Name == type));
		return go;
	}
}
