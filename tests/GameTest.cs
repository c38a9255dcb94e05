// The base of the tests: the game starts as a fresh process would (every static field of the game,
// the stand-ins and the host back to its first value), with the test's own data folder, through the
// host's scene builder, and is driven with the host's commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected StringWriter output = new StringWriter();
	string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

	protected GameController gc
	{
		get { return Object.FindObjectOfType<GameController>(); }
	}

	protected SaveGame Saved
	{
		get { return JsonUtility.FromJson<SaveGame>(PlayerPrefs.GetString("MySettings")); }
	}

	// Starts, or restarts, the game; before runs once the world is fresh, before the first scene.
	protected void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, Action before = null)
	{
		foreach (Type t in new[] { typeof(GameController), typeof(Engine), typeof(SceneBuilder) }.SelectMany(a => a.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null)
				Initialize(t);
		}
		Console.SetOut(output);
		Application.platform = platform;
		Application.persistentDataPath = data;
		before?.Invoke();
		SceneBuilder.Start(data);
	}

	// Runs a type's static initializer again (reflection's Invoke does not).
	static void Initialize(Type t)
	{
		var method = new DynamicMethod("Initialize", null, null, t, true);
		ILGenerator il = method.GetILGenerator();
		il.Emit(OpCodes.Call, t.TypeInitializer);
		il.Emit(OpCodes.Ret);
		method.Invoke(null, null);
	}

	protected void Save(SaveGame save)
	{
		PlayerPrefs.SetString("MySettings", JsonUtility.ToJson(save));
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Execute(line);
	}

	// The first tap starts play; every tap climbs one unit.
	protected void Climb(int taps)
	{
		for (int i = 0; i < taps; i++)
			Run("tap", "wait 0.25");
	}

	protected void Lose()
	{
		Run("touch FallDetector");
	}

	protected Transform UI(string path)
	{
		return GameObject.Find("CanvasOverlay").transform.Find(path);
	}

	protected string Text(string path)
	{
		return UI(path).GetComponent<Text>().text;
	}

	protected bool Shown(string path)
	{
		return UI(path).gameObject.activeSelf;
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		if (Directory.Exists(data))
			Directory.Delete(data, true);
	}
}
