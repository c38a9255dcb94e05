// Stand-in for GameAnalytics (analytics service SDK): its object stays across scenes; initializing
// and each event are printed and kept in order in `events`.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public class GameAnalytics : MonoBehaviour
	{
		// Host side: what was sent, in order ("initialize", "progression Complete game 12", "design levelcomplete2").
		public static List<string> events = new List<string>();

		void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}

		public static void Initialize()
		{
			Send("initialize");
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
		{
			Send("progression " + progressionStatus + " " + progression01);
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score)
		{
			Send("progression " + progressionStatus + " " + progression01 + " " + score);
		}

		public static void NewDesignEvent(string eventName)
		{
			Send("design " + eventName);
		}

		static void Send(string gaEvent)
		{
			Debug.Log("GameAnalytics::" + gaEvent);
			events.Add(gaEvent);
		}
	}
}
