// Stand-in for the ad SDK's request and size types (GoogleMobileAds.Api) that the interfaces in
// src/GoogleMobileAds name. No ad service is reached.
namespace GoogleMobileAds.Api {
	public class AdRequest { }

	public class AdSize { }
}
