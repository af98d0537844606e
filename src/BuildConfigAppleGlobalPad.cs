/// <summary>
/// Settings for the global Apple pad build, priced in US dollars.
/// </summary>
public class BuildConfigAppleGlobalPad : BuildConfigDefault
{
	public BuildConfigAppleGlobalPad()
	{
		buildConfigName = "AppleGlobalPad";
		storeID = StoreID.AppleGlobalPad;
		storeUnit = StoreUnit.US_Dollar;
	}
}
