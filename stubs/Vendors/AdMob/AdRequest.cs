// Stand-in for Google AdMob's Com.Google.Ads.AdRequest: the request AdView.LoadAd takes.
namespace Com.Google.Ads
{
	public class AdRequest
	{
	}
}
