using UnityEngine;

/// <summary>
/// Sound and effect settings, kept in PlayerPrefs. Lives on the boot scene's persistent objects, so
/// it exists before any battle script reads it.
/// </summary>
public class SettingsMan : MonoBehaviour
{
	#region PlayerPrefs keys
	private const string CEC_PLAY_BGM = "CEC play BGM";
	private const string CEC_PLAY_HERO_EFFECTS = "CEC play hero effects";
	private const string CEC_PLAY_MINION_EFFECTS = "CEC play minion effects";
	private const string CEC_DRAW_HERO_EFFECTS = "CEC draw hero effects";
	private const string CEC_DRAW_MINION_EFFECTS = "CEC draw minion effects";
	private const string CEC_INGAME_TEXT = "CEC ingame text";
	private const string CEC_STRAIGHT_LINE_PATHING = "CEC straight line pathing";
	private const string CEC_HERO_VOLUME = "CEC hero volume";
	private const string CEC_MINION_VOLUME = "CEC minion volume";
	#endregion

	public bool bPlayBGM = true;
	public bool bPlayHeroEffects = true;
	public bool bPlayMinionEffects = true;
	public bool bDrawHeroEffects = true;
	public bool bDrawMinionEffects = true;
	public bool ingameText = true;
	public bool bUseStraightLinePathing = false;
	public float fHeroVolumeScale = 1.0f;
	public float fMinionVolumeScale = 1.0f;

	private static SettingsMan _instance = null;
	public static SettingsMan Instance {
		get {
			return _instance;
		}
	}

	private void Awake()
	{
		// Only the first copy survives scene loads.
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
		LoadSettings();
	}

	private void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	/// <summary>
	/// Called by ClGame.Awake before a stage starts. Saved values replace the current ones; a value
	/// never saved keeps what is set now.
	/// </summary>
	public void InitSettings(int stageID)
	{
		LoadSettings();
	}

	public void SaveSettings()
	{
		PlayerPrefs.SetInt(CEC_PLAY_BGM, bPlayBGM ? 1 : 0);
		PlayerPrefs.SetInt(CEC_PLAY_HERO_EFFECTS, bPlayHeroEffects ? 1 : 0);
		PlayerPrefs.SetInt(CEC_PLAY_MINION_EFFECTS, bPlayMinionEffects ? 1 : 0);
		PlayerPrefs.SetInt(CEC_DRAW_HERO_EFFECTS, bDrawHeroEffects ? 1 : 0);
		PlayerPrefs.SetInt(CEC_DRAW_MINION_EFFECTS, bDrawMinionEffects ? 1 : 0);
		PlayerPrefs.SetInt(CEC_INGAME_TEXT, ingameText ? 1 : 0);
		PlayerPrefs.SetInt(CEC_STRAIGHT_LINE_PATHING, bUseStraightLinePathing ? 1 : 0);
		PlayerPrefs.SetFloat(CEC_HERO_VOLUME, fHeroVolumeScale);
		PlayerPrefs.SetFloat(CEC_MINION_VOLUME, fMinionVolumeScale);
	}

	/// <summary>
	/// TStoreLight build: the carrier SDK's sound switch (kept in HQ.bSDKSound) turns all three
	/// sound channels on or off.
	/// </summary>
	public void Check_CMBillingMusic()
	{
		if (HQ.instance == null)
			return;

		bool on = HQ.instance.bSDKSound;
		bPlayBGM = on;
		bPlayHeroEffects = on;
		bPlayMinionEffects = on;
	}

	private void LoadSettings()
	{
		bPlayBGM = PlayerPrefs.GetInt(CEC_PLAY_BGM, bPlayBGM ? 1 : 0) == 1;
		bPlayHeroEffects = PlayerPrefs.GetInt(CEC_PLAY_HERO_EFFECTS, bPlayHeroEffects ? 1 : 0) == 1;
		bPlayMinionEffects = PlayerPrefs.GetInt(CEC_PLAY_MINION_EFFECTS, bPlayMinionEffects ? 1 : 0) == 1;
		bDrawHeroEffects = PlayerPrefs.GetInt(CEC_DRAW_HERO_EFFECTS, bDrawHeroEffects ? 1 : 0) == 1;
		bDrawMinionEffects = PlayerPrefs.GetInt(CEC_DRAW_MINION_EFFECTS, bDrawMinionEffects ? 1 : 0) == 1;
		ingameText = PlayerPrefs.GetInt(CEC_INGAME_TEXT, ingameText ? 1 : 0) == 1;
		bUseStraightLinePathing = PlayerPrefs.GetInt(CEC_STRAIGHT_LINE_PATHING, bUseStraightLinePathing ? 1 : 0) == 1;
		fHeroVolumeScale = PlayerPrefs.GetFloat(CEC_HERO_VOLUME, fHeroVolumeScale);
		fMinionVolumeScale = PlayerPrefs.GetFloat(CEC_MINION_VOLUME, fMinionVolumeScale);
	}
}
