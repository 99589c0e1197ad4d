// Stand-in for the mobile ads plugin's AdRequest, which the first commit's ad client interface uses
// but does not hold: a request for one ad, with no targeting.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
