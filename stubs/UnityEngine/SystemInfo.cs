// Stand-in for Unity's UnityEngine.SystemInfo: the operating system's name (settable by the host).
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string operatingSystem { get; set; } = Environment.OSVersion.ToString();
	}
}
