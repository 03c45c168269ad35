// Stands in for the Google Mobile Ads plug-in's request and size types, which the game's ad client
// interfaces (src/GoogleMobileAds/Common) name. No ads are shown here.
namespace GoogleMobileAds.Api {
	/// <summary>
	/// A banner's size in pixels.
	/// </summary>
	public class AdSize {
		public int Width;
		public int Height;

		public AdSize(int width, int height) {
			Width = width;
			Height = height;
		}
	}

	/// <summary>
	/// An ad request.
	/// </summary>
	public class AdRequest {
	}
}
