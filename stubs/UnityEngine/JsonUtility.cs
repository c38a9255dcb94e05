// Stand-in for Unity's UnityEngine.JsonUtility: objects to JSON and back by their public fields
// (System.Text.Json); a null or empty string reads as null.
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
		}
	}
}
