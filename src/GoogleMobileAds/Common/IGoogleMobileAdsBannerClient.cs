namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  /// <summary>
  /// Google Mobile Ads banner client interface.
  /// </summary>
  interface IGoogleMobileAdsBannerClient {
    /// <summary>
    /// LoadAd, ShowBannerView and HideBannerView act on the view made here, and DestroyBannerView
    /// ends it.
    /// </summary>
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }
}
