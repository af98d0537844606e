/// <summary>
/// LG U+ light build in won, with full splash and HD button.
/// </summary>
public class BuildConfigLGLight : BuildConfigDefault
{
	public BuildConfigLGLight()
	{
		buildConfigName = "LG_Light";
		storeID = StoreID.LGUPlusLight;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
		isDisplayButtonHD = true;
	}
}
