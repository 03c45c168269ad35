namespace GoogleMobileAds.Api {
  public enum AdPosition{
    /// <summary>
    /// Numbered by order (Top = 0, Bottom = 1). Add new members at the end.
    /// </summary>
    Top,
    Bottom,
  }
}
