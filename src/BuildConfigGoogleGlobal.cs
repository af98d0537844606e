/// <summary>
/// Settings for the global Google Play build, priced in US dollars.
/// </summary>
public class BuildConfigGoogleGlobal : BuildConfigDefault
{
	public BuildConfigGoogleGlobal()
	{
		buildConfigName = "GoogleGlobal";
		storeID = StoreID.GooglePlayGlobal;
		storeUnit = StoreUnit.US_Dollar;
	}
}
