/// <summary>
/// Settings for the global Apple phone build, priced in US dollars.
/// </summary>
public class BuildConfigAppleGlobalPhone : BuildConfigDefault
{
	public BuildConfigAppleGlobalPhone()
	{
		buildConfigName = "AppleGlobalPhone";
		storeID = StoreID.AppleGlobalPhone;
		storeUnit = StoreUnit.US_Dollar;
	}
}
