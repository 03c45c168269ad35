/*
 * Gender values numbered zero to two by declaration order.
 */
namespace GoogleMobileAds.Api {
  public enum Gender {
    Unknown,
    Male,
    Female,
  }
}
