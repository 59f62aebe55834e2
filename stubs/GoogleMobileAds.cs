// Stand-in for the Google Mobile Ads plug-in. ReklamBanner and ReklamInterstital import its namespaces and call
// nothing of them; another assembly sees a namespace only where it holds a type.
namespace GoogleMobileAds
{
	class Namespace { }
}

namespace GoogleMobileAds.Api
{
	class Namespace { }
}
