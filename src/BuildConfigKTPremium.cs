/// <summary>
/// Olleh Market premium build in won; splash shows more than the logo.
/// </summary>
public class BuildConfigKTPremium : BuildConfigDefault
{
	public BuildConfigKTPremium()
	{
		buildConfigName = "KT_Premium";
		storeID = StoreID.OllehMarketPremium;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
	}
}
