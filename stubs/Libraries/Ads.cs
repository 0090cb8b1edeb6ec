// Stand-ins for the ad SDKs (Google Mobile Ads, Unity Ads, Chartboost): the types AdInitializer
// names, and nothing more; no ad service is reached.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd { }

	public class BannerView { }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }
}

namespace ChartboostSDK
{
	public class CBLocation { }
}
