// Stand-in for the Google Mobile Ads plug-in's API types (not its code): only what the client
// interfaces name and the game calls.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Size of a banner ad.
    /// </summary>
    public class AdSize
    {
    }

    /// <summary>
    /// A request for an ad.
    /// </summary>
    public class AdRequest
    {
    }
}
