/// <summary>
/// T store light build in won, with full splash and HD button.
/// </summary>
public class BuildConfigSKLight : BuildConfigDefault
{
	public BuildConfigSKLight()
	{
		buildConfigName = "SK_Light";
		storeID = StoreID.TStoreLight;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
		isDisplayButtonHD = true;
	}
}
