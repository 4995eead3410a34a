// Stand-in for the Heyzap ads SDK: a full-screen ad is ready once it has been fetched, and showing one prints that it was shown; the banner shows nothing.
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
		static bool mFetched;

		public static void Fetch() { mFetched = true; }

		public static bool IsAvailable() { return mFetched; }

		public static void Show() { if (mFetched) Console.WriteLine("Ad shown: rewarded video"); }
	}

	public class HZVideoAd
	{
		static bool mFetched;

		public static void Fetch() { mFetched = true; }

		public static bool IsAvailable() { return mFetched; }

		public static void Show() { if (mFetched) Console.WriteLine("Ad shown: video"); }
	}
}
