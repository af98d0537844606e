/// <summary>
/// LG U+ premium build in won; splash shows more than the logo.
/// </summary>
public class BuildConfigLGPremium : BuildConfigDefault
{
	public BuildConfigLGPremium()
	{
		buildConfigName = "LG_Premium";
		storeID = StoreID.LGUPlusPremium;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
	}
}
