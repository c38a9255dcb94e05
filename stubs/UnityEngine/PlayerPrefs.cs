// Stand-in for Unity's UnityEngine.PlayerPrefs: saved strings, kept in PlayerPrefs.json under
// Application.persistentDataPath, so they survive a restart; read on first use, written by Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Values()
		{
			if (values == null)
				values = File.Exists(FilePath)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
					: new Dictionary<string, string>();
			return values;
		}

		public static string GetString(string key)
		{
			return Values().TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values()));
		}
	}
}
