// Stands in for the Google Mobile Ads plug-in's request and size types, which the game's ad client
// interfaces (src/GoogleMobileAds/Common) name; nothing calls their members, so they have none.
// No ads are shown here.
namespace GoogleMobileAds.Api {
	/// <summary>
	/// A banner's size.
	/// </summary>
	public class AdSize {
	}

	/// <summary>
	/// An ad request.
	/// </summary>
	public class AdRequest {
	}
}
