// Stand-in for Google Mobile Ads' Gender.
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
