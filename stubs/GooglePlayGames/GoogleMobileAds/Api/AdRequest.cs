/*
 * Plug-in stand-in: the Mobile Ads ad request. The game only names it in its banner and
 * interstitial client interfaces; no request is ever sent.
 */
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
