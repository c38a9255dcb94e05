// Stand-in for GameAnalytics (analytics service SDK): the status of a progression event.
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Start,
		Complete
	}
}
