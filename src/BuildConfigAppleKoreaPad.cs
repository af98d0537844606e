/// <summary>
/// Korean Apple pad build in won; splash shows more than the logo.
/// </summary>
public class BuildConfigAppleKoreaPad : BuildConfigDefault
{
	public BuildConfigAppleKoreaPad()
	{
		buildConfigName = "AppleKoreaPad";
		storeID = StoreID.AppleKRPad;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
	}
}
