// Stand-in for NativeShare (native plugin for the device's share sheet): prints all it was given.
using UnityEngine;

public static class NativeShare
{
	public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
	{
		Debug.Log("NativeShare::Share body: " + body + ", filePath: " + filePath + ", url: " + url + ", subject: " + subject
			+ ", mimeType: " + mimeType + ", chooser: " + chooser + ", chooserText: " + chooserText);
	}
}
