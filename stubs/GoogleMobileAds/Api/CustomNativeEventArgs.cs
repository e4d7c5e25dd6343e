// Stand-in for Google Mobile Ads' CustomNativeEventArgs (needed by src/GoogleMobileAds/Common/IAdLoaderClient.cs, which the game does not use).
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
    }
}
