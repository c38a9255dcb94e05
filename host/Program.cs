// The project's start: a console program that does the engine's part for the game's scripts. It builds
// the scenes, runs frames and turns typed commands (one a line, see Commands) into what the engine
// and the device would deliver.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA") ?? "gamedata";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--platform")
				Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			else if (args[i] == "--data")
				data = args[++i];
			else if (args[i] == "--consent-country")
				TelbetorPromo.countryGdpr = true;
		}
		SceneBuilder.Start(Path.GetFullPath(data));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			Commands.Execute(line);
		}
	}
}
