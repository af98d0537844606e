/// <summary>
/// Korean Google Play build in won; splash shows more than the logo.
/// </summary>
public class BuildConfigGoogleKorea : BuildConfigDefault
{
	public BuildConfigGoogleKorea()
	{
		buildConfigName = "GoogleKorea";
		storeID = StoreID.GooglePlayKR;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
	}
}
