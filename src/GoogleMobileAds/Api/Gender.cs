namespace GoogleMobileAds.Api {
  public enum Gender {
    /// <summary>
    /// Numbered by order (Unknown = 0). Add new members at the end.
    /// </summary>
    Unknown,
    Male,
    Female,
  }
}
