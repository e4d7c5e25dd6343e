// Stand-in for Google Mobile Ads' AdRequest (needed by src/GoogleMobileAds/Common/IAdLoaderClient.cs, which the game does not use).
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
