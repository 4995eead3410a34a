// Stand-in for the Heyzap ads SDK: the ad network has no video to show unless a test says so (Ready); the banner shows nothing.
namespace Heyzap
{
	public class HeyzapAds
	{
		public static void Start(string publisherID, int options) { }
	}

	public class HZBannerShowOptions
	{
		public string Position;
	}

	public class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options) { }

		public static void Destroy() { }
	}

	public class HZIncentivizedAd
	{
		public static bool Ready;

		public static void Fetch() { }

		public static bool IsAvailable() { return Ready; }

		public static void Show() { }
	}

	public class HZVideoAd
	{
		public static bool Ready;

		public static void Fetch() { }

		public static bool IsAvailable() { return Ready; }

		public static void Show() { }
	}
}
