/// <summary>
/// The settings of one build, picked by CustomBuild.Init. The default build has no market and so
/// makes no web requests; each store build sets its own values in its constructor.
/// </summary>
public class BuildConfigDefault
{
	public string buildConfigName = "Default";
	public bool isArmCheckEnabled = false;
	public bool isSplashCompanyLogoOnly = true;
	public bool isDisplayButtonHD = false;
	public StoreID storeID = StoreID.NoNetwork;
	public StoreUnit storeUnit = StoreUnit.US_Dollar;
	
	/// <summary>
	/// The game server's address, ending in "/": the GAME_SERVER_ADDRESS setting, read on each use.
	/// </summary>
	public string webServerAddressPrefix
	{
		get
		{
			string prefix = System.Environment.GetEnvironmentVariable("GAME_SERVER_ADDRESS");
			return string.IsNullOrEmpty(prefix) ? "http://127.0.0.1:8080/" : prefix;
		}
	}
}
