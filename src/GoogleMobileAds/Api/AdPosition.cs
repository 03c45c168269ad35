/*
 * Ad placement on screen; implicit values make Top zero and Bottom one.
 */
namespace GoogleMobileAds.Api {
  public enum AdPosition{
    Top,
    Bottom,
  }
}
