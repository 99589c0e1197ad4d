// Stand-in for the mobile ads plugin's AdRequest, which the ad client interfaces use: a request for
// one ad, with no targeting.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
