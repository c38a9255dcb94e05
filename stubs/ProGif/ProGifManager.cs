// Stand-in for ProGif (GIF recording plugin): only what the game's GIF setup touches; GIF sharing is off.
using UnityEngine;

public class ProGifManager : MonoBehaviour
{
	private static ProGifManager instance;

	public string m_GiphyApiKey;
	public string m_GiphyUserName;
	public string m_GiphyUploadApiKey;
	public float m_Duration;

	public static ProGifManager Instance
	{
		get
		{
			if (!instance)
				instance = new GameObject("[ProGifManager]").AddComponent<ProGifManager>();
			return instance;
		}
	}
}
