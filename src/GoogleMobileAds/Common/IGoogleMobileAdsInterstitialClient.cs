namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  /// <summary>
  /// Google Mobile Ads interstitial client interface.
  /// </summary>
  interface IGoogleMobileAdsInterstitialClient {
    void CreateInterstitialAd(string adUnitId);

    void LoadAd(AdRequest request);

    /// <summary>
    /// Lets callers check whether an ad is ready before calling ShowInterstitial.
    /// </summary>
    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();
  }
}
