// Stand-in for the Heyzap ads SDK: a full-screen ad is always ready, and showing one prints that it was shown; the banner shows nothing.
using System;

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
		public static void Fetch() { }

		public static bool IsAvailable() { return true; }

		public static void Show() { Console.WriteLine("Ad shown: rewarded video"); }
	}

	public class HZVideoAd
	{
		public static void Fetch() { }

		public static bool IsAvailable() { return true; }

		public static void Show() { Console.WriteLine("Ad shown: video"); }
	}
}
