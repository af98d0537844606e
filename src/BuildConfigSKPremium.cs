/// <summary>
/// T store premium build in won, with full splash and ARM check enabled.
/// </summary>
public class BuildConfigSKPremium : BuildConfigDefault
{
	public BuildConfigSKPremium()
	{
		buildConfigName = "SK_Premium";
		storeID = StoreID.TStorePremium;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
		isArmCheckEnabled = true;
	}
}
