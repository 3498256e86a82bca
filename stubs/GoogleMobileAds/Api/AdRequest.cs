// Stand-in for the Google Mobile Ads plug-in's request and size types: empty, as only the
// interfaces in src/ name them.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }
}
