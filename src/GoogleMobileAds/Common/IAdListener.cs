namespace GoogleMobileAds.Common {
  /// <summary>
  /// Google Mobile Ads listener interface for ad lifecycle notifications. 
  /// One callback per ad event. The failure callback carries the error message.
  /// </summary>
  interface IAdListener {
    void FireAdLoaded();

    void FireAdFailedToLoad(string message);

    void FireAdOpened();

    void FireAdClosing();

    void FireAdClosed();

    void FireAdLeftApplication();
  }
}
