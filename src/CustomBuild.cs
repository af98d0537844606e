/*
 * Scene-persistent singleton that selects a build configuration from an inspector enum. On the
 * first instance, Awake keeps the object across scene loads and creates the matching config
 * object; two light variants also get a billing component. The read-only properties forward to
 * that config. convertMarketTypeString maps its store ID to a short market code.
 */
using UnityEngine;

public class CustomBuild : MonoBehaviour 
{
	public enum BuildConfigType
	{
		Default,
		
		SK_Light,
		SK_Premium,
		KT_Light,
		KT_Premium,
		LG_Light,
		LG_Premium,
		
		AppleKoreaPhone,
		AppleKoreaPad,
		
		AppleGlobalPhone,
		AppleGlobalPad,
		
		GoogleKorea,
		GoogleGlobal
	}
	
	// Sent to the server as "rank_type": the same numbers as UIPageRanking.RankingType.
	public enum RankType
	{
		TOTAL = 1,
		HERO,
		CHALLENGER,
		STRATEGIST,
		DUNGEONMASTER,
		TREASUREHUNTER
	}
	
	/// <summary>
	/// Chosen in the inspector and read once, in Init.
	/// </summary>
	public BuildConfigType _activatedBuildConfig;
	
	private static CustomBuild _instance = null;
    public static CustomBuild instance
	{
		get 
		{
			return _instance;
		}
	}
	
    /// <summary>
    /// Null until Init runs. Every forwarding property dereferences it, so reading them before the
    /// first instance's Awake throws NullReferenceException.
    /// </summary>
    private BuildConfigDefault _buildConfigActivated = null;
	
	public bool _isfacebook;
	
    public string buildConfigName
	{
		get 
		{
			return _buildConfigActivated.buildConfigName;
		}
	}
	public string webServerAddressPrefix
	{
		get 
		{
			return _buildConfigActivated.webServerAddressPrefix;
		}
	}
	public bool isArmCheckEnabled
	{
		get 
		{
			return _buildConfigActivated.isArmCheckEnabled;
		}
	}	
	public bool isSplashCompanyLogoOnly
	{
		get 
		{
			return _buildConfigActivated.isSplashCompanyLogoOnly;
		}
	}	
	public bool isDisplayButtonHD
	{
		get 
		{
			return _buildConfigActivated.isDisplayButtonHD;
		}
	}
	
	public StoreID storeID
	{
		get 
		{
			return _buildConfigActivated.storeID;
		}
	}
	
	public StoreUnit storeUnit
	{
		get
		{
			return _buildConfigActivated.storeUnit;
		}
	}
	
    /// <summary>
    /// Only the first instance is kept and initialized. Any later CustomBuild is neither destroyed
    /// nor given a config, so callers should go through CustomBuild.instance.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
			DontDestroyOnLoad(this.gameObject);
			_instance = this;
			
			_instance.Init();
        }

    }
	
	/// <summary>
	/// Each listed enum value creates its own config class. Default, and any value not listed, gets
	/// BuildConfigDefault. Billing components are added only for the two light variants that create
	/// them here.
	/// </summary>
	private void Init()
	{
		if (_activatedBuildConfig == BuildConfigType.SK_Light)
		{
			_buildConfigActivated = new BuildConfigSKLight();
			this.gameObject.AddComponent<CmBillingAndroidDemo>();			
		}
		else if (_activatedBuildConfig == BuildConfigType.SK_Premium)
		{
			_buildConfigActivated = new BuildConfigSKPremium();
		}
		else if (_activatedBuildConfig == BuildConfigType.KT_Light)
		{
			_buildConfigActivated = new BuildConfigKTLight();
			this.gameObject.AddComponent<mmbilling>();
		}
		else if (_activatedBuildConfig == BuildConfigType.KT_Premium)
		{
			_buildConfigActivated = new BuildConfigKTPremium();
		}
		else if (_activatedBuildConfig == BuildConfigType.LG_Light)
		{
			_buildConfigActivated = new BuildConfigLGLight();
		}
		else if (_activatedBuildConfig == BuildConfigType.LG_Premium)
		{
			_buildConfigActivated = new BuildConfigLGPremium();
		}
		else if (_activatedBuildConfig == BuildConfigType.AppleKoreaPhone)
		{
			_buildConfigActivated = new BuildConfigAppleKoreaPhone();
		}
		else if (_activatedBuildConfig == BuildConfigType.AppleKoreaPad)
		{
			_buildConfigActivated = new BuildConfigAppleKoreaPad();
		}
		else if (_activatedBuildConfig == BuildConfigType.AppleGlobalPhone)
		{
			_buildConfigActivated = new BuildConfigAppleGlobalPhone();
		}
		else if (_activatedBuildConfig == BuildConfigType.AppleGlobalPad)
		{
			_buildConfigActivated = new BuildConfigAppleGlobalPad();
		}
		else if (_activatedBuildConfig == BuildConfigType.GoogleKorea)
		{
			_buildConfigActivated = new BuildConfigGoogleKorea();
		}
		else if (_activatedBuildConfig == BuildConfigType.GoogleGlobal)
		{
			_buildConfigActivated = new BuildConfigGoogleGlobal();
		}
		else
		{
			_buildConfigActivated = new BuildConfigDefault();
		}
		
	}
	
	/**
	 * 예시), 안드로이드 빌드시에 각각 어프클에 고유한 설존 파일을 사용 해야 하므로, 아래 안드로이드 전용 로디시에 마켓 타입 스트링을 반환 해야 합.
	 **/
	public string convertMarketTypeString()
	{
		// The light and premium variants of one store map to the same code, and the phone and pad
		// builds of one region get different codes. For example, the global phone store gives
		// "iPh_G". Any other StoreID returns "unknown".
		StoreID platform = this.storeID;
		string marketType = string.Empty;
		
		if (platform == StoreID.TStoreLight)
		{
			marketType = "sk";
		}
		else if (platform == StoreID.TStorePremium)
		{
			marketType = "sk";
		}
		else if (platform == StoreID.OllehMarketLight)
		{
			marketType = "kt";
		}
		else if (platform == StoreID.OllehMarketPremium)
		{
			marketType = "kt";
		}
		else if (platform == StoreID.LGUPlusLight)
		{
			marketType = "lg";
		}
		else if (platform == StoreID.LGUPlusPremium)
		{
			marketType = "lg";
		}
		else if (platform == StoreID.AppleKRPhone)
		{
			marketType = "iPh_KR";
		}
		else if (platform == StoreID.AppleKRPad)
		{
			marketType = "iPa_KR";
		}
		else if (platform == StoreID.AppleGlobalPhone)
		{
			marketType = "iPh_G";
		}
		else if (platform == StoreID.AppleGlobalPad)
		{
			marketType = "iPa_G";
		}
		else if (platform == StoreID.GooglePlayKR)
		{
			marketType = "goo_KR";
		}
		else if (platform == StoreID.GooglePlayGlobal)
		{
			marketType = "goo_G";
		}
		else
		{
			marketType = "unknown";
		}
		return marketType;
	}
}
