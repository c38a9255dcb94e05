// Stand-in for Heyzap (ad network SDK): where a banner is shown.
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public string Position = "bottom";
	}
}
