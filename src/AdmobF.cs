/*
 * Static wrappers route banner and full-screen ad calls to the Heyzap SDK; a request call preloads
 * incentivized and video ads, and a later display call shows whichever has loaded.
 */
using UnityEngine;
using Heyzap;

[System.Serializable]
public class AdmobF : MonoBehaviour
{
    public static void Admob_init(string lAdmobKey) {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
    }

    public static void Admob_createBanner(int lPos) {
        HZBannerShowOptions showOptions = new HZBannerShowOptions();       
        showOptions.Position = "bottom";
		HZBannerAd.ShowWithOptions(showOptions);
    }

    public static void Admob_showBanner() {
    }

    public static void Admob_destroyBanner() {
		HZBannerAd.Destroy();
    }

    public static void Admob_refreshAd() {

    }

    public static void Admob_FullRequest(string lAdmobID, string lRewardAdmobID) {
        // Fetch only when nothing is already loaded, so repeated requests keep a waiting ad.
        if (!HZIncentivizedAd.IsAvailable())
			HZIncentivizedAd.Fetch();
        if (!HZVideoAd.IsAvailable())
			HZVideoAd.Fetch();
    }

    public static void Admob_DisplayFull() {
        // Incentivized ads take priority; a video ad shows only when no incentivized one is ready,
        // and nothing shows if neither is.
        if (HZIncentivizedAd.IsAvailable())
            HZIncentivizedAd.Show();
        else if (HZVideoAd.IsAvailable())
            HZVideoAd.Show();
    }
}
