// The host's commands: each typed line becomes what the engine or the device would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
	/// <summary>
	/// Both fields last for the whole run, across scenes. materials gives a Material for a shader
	/// name. given holds every Material already reported, so a later Get that returns the same
	/// instance prints as cached.
	/// </summary>
	static MaterialFactory materials = new MaterialFactory();
	static HashSet<Material> given = new HashSet<Material>();

	public static void Execute(string line)
	{
		// Only the first word is split off, so the argument keeps its spaces: "key Space 0.5"
		// gives the command key and the argument "Space 0.5", while a bare "show" leaves arg null.
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		// Looked up before the command runs so the check at the end can see whether the scene was
		// replaced. It is null in the wheel scene, which has no GameController.
		GameController gc = Object.FindObjectOfType<GameController>();
		switch (words[0])
		{
			case "tap":
				// Only the exact argument ui passes true; "tap" alone, or with any other word,
				// passes false.
				Engine.Click(arg == "ui");
				break;
			case "wait":
				// The invariant culture makes "0.5" parse the same under every machine locale.
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "call":
				Call(gc, arg.Split(' '));
				// Commands that act on the game are followed by one Engine.Frame. wait and key
				// hand their time to the engine themselves, and load relies on the scene check at
				// the end.
				Engine.Frame();
				break;
			case "press":
				Button button = GameObject.Find(arg).GetComponent<Button>();
				// A button that is not interactable is reported rather than invoked, as a click on
				// it would do nothing.
				if (button.interactable)
					button.onClick.Invoke();
				else
					Console.WriteLine(arg + " is not interactable");
				Engine.Frame();
				break;
			case "touch":
				GameObject target = GameObject.Find(arg);
				if (target == null)
					Console.WriteLine("no active object " + arg);
				else
					Engine.Touch(target, GameObject.Find("Player/SoftStickman_2/Head"));
				Engine.Frame();
				break;
			case "key":
				string[] key = arg.Split(' ');
				// The first word must name a KeyCode member, and the second gives the seconds to
				// hold the key.
				Engine.HoldKey(Enum.Parse<KeyCode>(key[0]), float.Parse(key[1], CultureInfo.InvariantCulture));
				break;
			case "pause":
				Engine.Pause(bool.Parse(arg));
				Engine.Frame();
				break;
			case "consent":
				// Only yes counts as consent; any other word is a refusal.
				TelbetorPromo.AnswerGdprWindow(arg == "yes");
				Engine.Frame();
				break;
			case "load":
				Engine.LoadScene(arg);
				break;
			case "material":
				Material(arg);
				break;
			case "show":
				Show(gc);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		// A scene loaded at the end of the command's frame starts before the next command.
		if (Object.FindObjectOfType<GameController>() != gc)
			Engine.Frame();
	}

	// A scene button calling one of GameController's public methods, with an optional argument.
	static void Call(GameController gc, string[] words)
	{
		// Finds a public GameController method by its name; words[1], when present, is the text of
		// its single argument.
		MethodInfo method = typeof(GameController).GetMethod(words[0]);
		ParameterInfo[] parameters = method.GetParameters();
		// Each parameter gets words[1] converted to its type, or its declared default when no
		// argument was typed. "call ShowRewardedVideoForCoins" passes only defaults, while a
		// method taking one int, called with 2, gets 2.
		object[] args = parameters.Select(p => words.Length > 1 ? Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
		try
		{
			method.Invoke(gc, args);
		}
		catch (TargetInvocationException e)
		{
			// As the engine does for a button's listener: the error is printed and the game goes on.
			Debug.LogError(e.InnerException);
		}
	}

	static void Material(string shader)
	{
		try
		{
			Material material = materials.Get(shader);
			// given.Add is true only the first time an instance is seen, so repeating a shader
			// name shows whether the factory returned the same Material.
			Console.WriteLine(material.name + (given.Add(material) ? " (new)" : " (cached)"));
		}
		catch (ArgumentException e)
		{
			Console.WriteLine(e.Message);
		}
	}

	static void Show(GameController gc)
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
		// A null controller means the wheel scene, where only the wheel's spin and its motion
		// shader value are printed.
		if (gc == null)
		{
			var wheel = Object.FindObjectOfType<ExampleWheelController>();
			Console.WriteLine("angular velocity " + wheel.GetComponent<Rigidbody>().angularVelocity + ", motion amount " + wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount")));
			return;
		}
		Console.WriteLine("State " + gc.State + ", level " + gc.currentLevel + ", Score " + gc.Score + " / " + gc.targetScore + ", Coins " + gc.Coins + ", best " + gc.highScore
			+ (AudioListener.pause ? ", audio paused" : ""));
		// Prints heights with two decimals for the player's focus object, the main camera and the
		// fall detector.
		Console.WriteLine("focus " + gc.player.focus.transform.position.y.ToString("0.00") + ", camera " + Camera.main.transform.position.y.ToString("0.00")
			+ ", fall detector " + Object.FindObjectOfType<FallDetector>().transform.position.y.ToString("0.00"));
		Transform canvas = GameObject.Find("CanvasOverlay").transform;
		// Only the active screens directly under CanvasOverlay are listed, each with the texts
		// found below it.
		for (int i = 0; i < canvas.childCount; i++)
			if (canvas.GetChild(i).gameObject.activeSelf)
				Console.WriteLine(canvas.GetChild(i).name + ": " + string.Join(", ", Texts(canvas.GetChild(i))));
	}

	// The active texts below t, and the active buttons that have none.
	static IEnumerable<string> Texts(Transform t)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			// An inactive child is skipped together with its whole subtree, so nothing hidden is
			// printed.
			if (!child.gameObject.activeSelf)
				continue;
			Text text = child.GetComponent<Text>();
			// A text is printed with its object's name. A button is printed by name only when it
			// has no children, because a labelled button's text is found by the recursion instead,
			// as with ReviveScreen/No and its Label.
			if (text != null && !string.IsNullOrEmpty(text.text))
				yield return child.name + " \"" + text.text + "\"";
			else if (child.GetComponent<Button>() != null && child.childCount == 0)
				yield return child.name;
			// Descends into every active child, whatever it held, so the children of a text are
			// listed as well.
			foreach (string s in Texts(child))
				yield return s;
		}
	}
}
