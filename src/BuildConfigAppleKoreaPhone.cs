/// <summary>
/// Korean Apple phone build in won; splash shows more than the logo.
/// </summary>
public class BuildConfigAppleKoreaPhone : BuildConfigDefault
{
	public BuildConfigAppleKoreaPhone()
	{
		buildConfigName = "AppleKoreaPhone";
		storeID = StoreID.AppleKRPhone;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
	}
}
