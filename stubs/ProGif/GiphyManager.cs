// Stand-in for ProGif (GIF recording plugin): the Giphy uploader, only what the game's GIF setup touches; nothing is uploaded.
using UnityEngine;

public class GiphyManager : MonoBehaviour
{
	private static GiphyManager instance;

	public static GiphyManager Instance
	{
		get
		{
			if (!instance)
				instance = new GameObject("[GiphyManager]").AddComponent<GiphyManager>();
			return instance;
		}
	}

	public void SetChannelAuthentication(string userName, string apiKey, string uploadApiKey)
	{
	}
}
