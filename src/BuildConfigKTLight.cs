/// <summary>
/// Olleh Market light build in won, with full splash and the HD button.
/// </summary>
public class BuildConfigKTLight : BuildConfigDefault
{
	public BuildConfigKTLight()
	{
		buildConfigName = "KT_Light";
		storeID = StoreID.OllehMarketLight;
		storeUnit = StoreUnit.KR_Won;
		isSplashCompanyLogoOnly = false;
		isDisplayButtonHD = true;
	}
}
