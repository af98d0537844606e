/*
 * Builds a battle summary window with up to four hero slots, each showing a portrait, four combat
 * stats, a kill/death/minion line, six item icons with enchantments and two miracle icons. The
 * slot IDs, ClChamp stats and KDA counters are public statics; this class reads them and only
 * resets them in Awake and through field defaults. Start draws the portraits, picks a match layout
 * from which slots are empty, collects each slot's icon sprites and writes the KDA text. Each
 * later OnEnable re-reads the stats and fills the icons from the HQ placements. ShowWindow and
 * HideWindow toggle the object and a static open flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleInfoWindow : MonoBehaviour
{
	public Ingame_UIPageTooltip tolltip;
    Transform _transform;

    [System.NonSerialized]
    public static bool open_battleinfowindow = false;

    [System.NonSerialized]
    public static EUnitID Player1 = EUnitID.UIDC_Aeshma;
    [System.NonSerialized]
    public static EUnitID Player2 = EUnitID.UIDC_Aeshma;
    [System.NonSerialized]
    public static EUnitID Player3 = EUnitID.UIDC_Aeshma;
    [System.NonSerialized]
    public static EUnitID Player4 = EUnitID.UIDC_Aeshma;

    [System.NonSerialized]
    public static ClChamp Player1_Stat;
    public UISprite Player1_Hero_Image;
    public UISprite Player1_Hero_Frame;
    public UISprite Player1_KDA_BG;
    public UISprite Player1_KDA_Frame;
    public UISprite Player1_Item_BG;
    public UISprite Player1_Item_Frame;
    public UISprite Player1_Miracle_BG;
    public UISprite Player1_Mirecle_Frame;
    public UILabel  Player1_KDA_Txt;
    public UILabel  Player1_AD;
    public UILabel  Player1_AP;
    public UILabel  Player1_AR;
    public UILabel  Player1_MR;
    public UILabel  Player1_AD_title;
    public UILabel  Player1_AP_title;
    public UILabel  Player1_AR_title;
    public UILabel  Player1_MR_title;

    [System.NonSerialized]
    public static ClChamp Player2_Stat;
    public UISprite Player2_Hero_Image;
    public UISprite Player2_Hero_Frame;
    public UISprite Player2_KDA_BG;
    public UISprite Player2_KDA_Frame;
    public UISprite Player2_Item_BG;
    public UISprite Player2_Item_Frame;
    public UISprite Player2_Miracle_BG;
    public UISprite Player2_Mirecle_Frame;
    public UILabel  Player2_KDA_Txt;
    public UILabel  Player2_AD;
    public UILabel  Player2_AP;
    public UILabel  Player2_AR;
    public UILabel  Player2_MR;
    public UILabel  Player2_AD_title;
    public UILabel  Player2_AP_title;
    public UILabel  Player2_AR_title;
    public UILabel  Player2_MR_title;

    [System.NonSerialized]
    public static ClChamp Player3_Stat;
    public UISprite Player3_Hero_Image;
    public UISprite Player3_Hero_Frame;
    public UISprite Player3_KDA_BG;
    public UISprite Player3_KDA_Frame;
    public UISprite Player3_Item_BG;
    public UISprite Player3_Item_Frame;
    public UISprite Player3_Miracle_BG;
    public UISprite Player3_Mirecle_Frame;
    public UILabel  Player3_KDA_Txt;
    public UILabel  Player3_AD;
    public UILabel  Player3_AP;
    public UILabel  Player3_AR;
    public UILabel  Player3_MR;
    public UILabel  Player3_AD_title;
    public UILabel  Player3_AP_title;
    public UILabel  Player3_AR_title;
    public UILabel  Player3_MR_title;
  
    [System.NonSerialized]
    public static ClChamp Player4_Stat;
    public UISprite Player4_Hero_Image;
    public UISprite Player4_Hero_Frame;
    public UISprite Player4_KDA_BG;
    public UISprite Player4_KDA_Frame;
    public UISprite Player4_Item_BG;
    public UISprite Player4_Item_Frame;
    public UISprite Player4_Miracle_BG;
    public UISprite Player4_Mirecle_Frame;
    public UILabel  Player4_KDA_Txt;
    public UILabel  Player4_AD;
    public UILabel  Player4_AP;
    public UILabel  Player4_AR;
    public UILabel  Player4_MR;
    public UILabel  Player4_AD_title;
    public UILabel  Player4_AP_title;
    public UILabel  Player4_AR_title;
    public UILabel  Player4_MR_title;

    /// <summary>
    /// Start sets at most one of these five flags, and it may set none. OnEnable and
    /// UpdateKillDeathText use them to choose which rows get icons and KDA text.
    /// </summary>
    bool isPlayer2vs2 = false;
    bool isPlayer2vs1 = false;
    bool isPlayer1vs1 = false;
    bool isPlayer1vs2 = false;
    bool completeCampaign = false;


    /// <summary>
    /// Casts the unit ID to HeroID and uses the enum member name as the portrait sprite name. Both
    /// branches go on to Update_Player1_Stat, and that method hides the rest of the row for an
    /// empty slot.
    /// </summary>
    public void Update_Player1_HeroImg(EUnitID heroID )
    {
        string heroName = ((HeroID)heroID).ToString();
        if (heroName != "Aeshma")
        {
			Player1_Hero_Image.spriteName = heroName;

            Update_Player1_Stat(heroID);
        }
        else
        {
            Player1_Hero_Image.alpha = 0f;

            Update_Player1_Stat(heroID);
        }
    }

    /// <summary>
    /// Stats are truncated toward zero by the int cast, so a curAD of 57.8 shows as "57". The
    /// empty-slot branch hides sixteen widgets but leaves the KDA label to UpdateKillDeathText.
    /// Neither branch raises alpha, so a row hidden here stays hidden until something else restores
    /// it.
    /// </summary>
    public void Update_Player1_Stat( EUnitID heroID)
    {
        if (((HeroID)heroID).ToString() != "Aeshma")
        {
           Player1_AD.text = ((int)(Player1_Stat.curAD)).ToString();
           Player1_AP.text = ((int)(Player1_Stat.curAP)).ToString();
           Player1_AR.text = ((int)(Player1_Stat.curArmor)).ToString();
           Player1_MR.text = ((int)(Player1_Stat.curMR)).ToString();
        }
        else
        {
            Player1_Hero_Image.alpha = 0f;
            Player1_Hero_Frame.alpha = 0f;
            Player1_Item_BG.alpha = 0f;
            Player1_Item_Frame.alpha = 0f;
            Player1_KDA_BG.alpha = 0f;
            Player1_KDA_Frame.alpha = 0f;
            Player1_Miracle_BG.alpha = 0f;
            Player1_Mirecle_Frame.alpha = 0f;
            Player1_AD.alpha = 0f;
            Player1_AP.alpha = 0f;
            Player1_AR.alpha = 0f;
            Player1_MR.alpha = 0f;
            Player1_AD_title.alpha = 0f;
            Player1_AP_title.alpha = 0f;
            Player1_AR_title.alpha = 0f;
            Player1_MR_title.alpha = 0f;
        }
    }

    /// <summary>
    /// Slot 2 counterpart of Update_Player1_HeroImg, driven by the Player2 ID.
    /// </summary>
    public void Update_Player2_HeroImg( EUnitID heroID )
    {
       string heroName = ((HeroID)heroID).ToString();
       if (heroName != "Aeshma")
        {
			Player2_Hero_Image.spriteName = heroName;
            Update_Player2_Stat(heroID);
        }
        else
        {
            Player2_Hero_Image.alpha = 0f;

            Update_Player2_Stat(heroID);
        }
    }

    /// <summary>
    /// Slot 2 counterpart of Update_Player1_Stat; it reads Player2_Stat only for a filled slot.
    /// </summary>
    public void Update_Player2_Stat(EUnitID heroID)
    {
        if (((HeroID)heroID).ToString() != "Aeshma")
        {
            Player2_AD.text = ((int)(Player2_Stat.curAD)).ToString();
            Player2_AP.text = ((int)(Player2_Stat.curAP)).ToString();
            Player2_AR.text = ((int)(Player2_Stat.curArmor)).ToString();
            Player2_MR.text = ((int)(Player2_Stat.curMR)).ToString();
        }
        else
        {
			Player2_Hero_Image.alpha = 0f;
            Player2_Hero_Frame.alpha = 0f;
            Player2_Item_BG.alpha = 0f;
            Player2_Item_Frame.alpha = 0f;
            Player2_KDA_BG.alpha = 0f;
            Player2_KDA_Frame.alpha = 0f;
            Player2_Miracle_BG.alpha = 0f;
            Player2_Mirecle_Frame.alpha = 0f;
            Player2_AD.alpha = 0f;
            Player2_AP.alpha = 0f;
            Player2_AR.alpha = 0f;
            Player2_MR.alpha = 0f;
            Player2_AD_title.alpha = 0f;
            Player2_AP_title.alpha = 0f;
            Player2_AR_title.alpha = 0f;
            Player2_MR_title.alpha = 0f;
        }
    }

    /// <summary>
    /// Slot 3 counterpart of Update_Player1_HeroImg.
    /// </summary>
    public void Update_Player3_HeroImg(EUnitID heroID)
    {
       string heroName = ((HeroID)heroID).ToString();
       if (heroName != "Aeshma")
        {
			Player3_Hero_Image.spriteName = heroName;
            Update_Player3_Stat(heroID);
			
        }
        else
        {
            Player3_Hero_Image.alpha = 0f;
            Update_Player3_Stat(heroID);
        }
    }
    
    /// <summary>
    /// Slot 3 counterpart of Update_Player1_Stat; it reads Player3_Stat only for a filled slot.
    /// </summary>
    public void Update_Player3_Stat(EUnitID heroID)
    {
        if (((HeroID)heroID).ToString() != "Aeshma")
        {
            Player3_AD.text = ((int)(Player3_Stat.curAD)).ToString();
            Player3_AP.text = ((int)(Player3_Stat.curAP)).ToString();
            Player3_AR.text = ((int)(Player3_Stat.curArmor)).ToString();
            Player3_MR.text = ((int)(Player3_Stat.curMR)).ToString();
        }
        else
        {
			Player3_Hero_Image.alpha = 0f;
            Player3_Hero_Frame.alpha = 0f;
            Player3_Item_BG.alpha = 0f;
            Player3_Item_Frame.alpha = 0f;
            Player3_KDA_BG.alpha = 0f;
            Player3_KDA_Frame.alpha = 0f;
            Player3_Miracle_BG.alpha = 0f;
            Player3_Mirecle_Frame.alpha = 0f;
            Player3_AD.alpha = 0f;
            Player3_AP.alpha = 0f;
            Player3_AR.alpha = 0f;
            Player3_MR.alpha = 0f;
            Player3_AD_title.alpha = 0f;
            Player3_AP_title.alpha = 0f;
            Player3_AR_title.alpha = 0f;
            Player3_MR_title.alpha = 0f;
        }
    }

    /// <summary>
    /// Slot 4 counterpart of Update_Player1_HeroImg; it calls UPdate_Player4_Stat.
    /// </summary>
    public void Update_Player4_HeroImg(EUnitID heroID)
    {
       string heroName = ((HeroID)heroID).ToString();
       if (heroName != "Aeshma")
        {
			Player4_Hero_Image.spriteName = heroName;

            UPdate_Player4_Stat(heroID);
        }
        else
        {
            Player4_Hero_Image.alpha = 0f;
			
            UPdate_Player4_Stat(heroID);
        }
    }
    /// <summary>
    /// Slot 4 counterpart of Update_Player1_Stat; it reads Player4_Stat only for a filled slot.
    /// </summary>
    public void UPdate_Player4_Stat(EUnitID heroID)
    {
        if (((HeroID)heroID).ToString() != "Aeshma")
        {
            Player4_AD.text = ((int)(Player4_Stat.curAD)).ToString();
            Player4_AP.text = ((int)(Player4_Stat.curAP)).ToString();
            Player4_AR.text = ((int)(Player4_Stat.curArmor)).ToString();
            Player4_MR.text = ((int)(Player4_Stat.curMR)).ToString();
        }
        else
        {
			Player4_Hero_Image.alpha = 0f;
            Player4_Hero_Frame.alpha = 0f;
            Player4_Item_BG.alpha = 0f;
            Player4_Item_Frame.alpha = 0f;
            Player4_KDA_BG.alpha = 0f;
            Player4_KDA_Frame.alpha = 0f;
            Player4_Miracle_BG.alpha = 0f;
            Player4_Mirecle_Frame.alpha = 0f;
            Player4_AD.alpha = 0f;
            Player4_AP.alpha = 0f;
            Player4_AR.alpha = 0f;
            Player4_MR.alpha = 0f;
            Player4_AD_title.alpha = 0f;
            Player4_AP_title.alpha = 0f;
            Player4_AR_title.alpha = 0f;
            Player4_MR_title.alpha = 0f;
        }
    }

    /// <summary>
    /// Per-slot counters for hero kills, minion kills and deaths. They are raised only through the
    /// static Add methods and shown by UpdateKillDeathText.
    /// </summary>
    public class KDA
    {

        public int killHeroCnt;
        public int killMinionCnt;
        public int deathCnt;

        public KDA()
        {
            killHeroCnt = 0;
            killMinionCnt = 0;
            deathCnt = 0;
        }
        /// <summary>
        /// Zeroes the counters on the existing object, so the static player1..player4 fields keep
        /// referring to the same instances.
        /// </summary>
        public void Init()
        {
            killHeroCnt = 0;
            killMinionCnt = 0;
            deathCnt = 0;
        }
    }
	
	// Use this for initialization
	void Awake () 
    {
        // Static fields outlive any single window instance, so each new window starts closed and
        // with all four counters at zero.
        open_battleinfowindow = false;
        player1.Init();
        player2.Init();
        player3.Init();
        player4.Init();
	}

    /// <summary>
    /// Static initializers create these four objects once. Awake then resets them in place instead
    /// of replacing them.
    /// </summary>
    public static BattleInfoWindow.KDA player1 = new BattleInfoWindow.KDA();
    public static BattleInfoWindow.KDA player2 = new BattleInfoWindow.KDA();
    public static BattleInfoWindow.KDA player3 = new BattleInfoWindow.KDA();
    public static BattleInfoWindow.KDA player4 = new BattleInfoWindow.KDA();

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation. The icon lists are filled only in
    /// Start, so OnEnable refreshes nothing until this flag is set.
    /// </summary>
    bool isUpdate = false;
	// Use this for initialization
	void Start()
	{
		// Cached for the Utilities.Find lookups below.
		_transform = transform;
		
		Update_Player1_HeroImg(Player1);
		Update_Player2_HeroImg(Player2);
		Update_Player3_HeroImg(Player3);
		Update_Player4_HeroImg(Player4);
	
        // Layout rules: if slots 2 and 4 are both filled, the layout is 2vs2. Otherwise a filled
        // slot 3 selects among the remaining cases. If slot 3 is empty, no flag is set. For
        // example, P1 = hero, P2 = empty, P3 = hero, P4 = empty fails the first test, fails the
        // next three and lands in isPlayer1vs1.
        if (Player2 != EUnitID.UIDC_Aeshma && Player4 != EUnitID.UIDC_Aeshma)
        {
            isPlayer2vs2 = true;
        }
        else if (Player3 != EUnitID.UIDC_Aeshma)
        {
            // With slots 1 and 2 both empty, only the enemy side holds heroes. OnEnable then fills
            // no icons, although it still refreshes the stats and KDA text.
            if (Player1 == EUnitID.UIDC_Aeshma && Player2 == EUnitID.UIDC_Aeshma)
            {
                completeCampaign = true;
            }
            else if (Player2 != EUnitID.UIDC_Aeshma && Player4 == EUnitID.UIDC_Aeshma)
            {
                isPlayer2vs1 = true;
            }
            else if (Player2 == EUnitID.UIDC_Aeshma && Player4 != EUnitID.UIDC_Aeshma)
            {
                isPlayer1vs2 = true;
            }
            else
            {
                isPlayer1vs1 = true;
            }
        }

        // The four panels are looked up by the names "Player1" to "Player4" under
        // "MainWindowGroup". A missing node is logged, and execution continues.
        Transform rootWindow = Utilities.Find( _transform, "MainWindowGroup"  );
        if (rootWindow == null) Utilities.LogError("NotExistWindow");

        // These locals hide the static KDA fields of the same names for the rest of Start.
        // UpdateKillDeathText is a separate method, so it still reads the statics.
        Transform player1 = Utilities.Find(rootWindow, "Player1");
        if (player1 == null) Utilities.LogError("Not player1");

        Transform player2 = Utilities.Find(rootWindow, "Player2");
        if (player2 == null) Utilities.LogError("Not player2");

        Transform player3 = Utilities.Find(rootWindow, "Player3");
        if (player3 == null) Utilities.LogError("Not player3");

        Transform player4 = Utilities.Find(rootWindow, "Player4");
        if (player4 == null) Utilities.LogError("Not player4");

        // Panel order fixes the row mapping: panel "PlayerN" gets the _playerN lists that
        // SetCamp_Score fills later.
        FindCamp_Score(player1, ref _player1Items, ref _player1Enchant, ref _player1Miracel);
        FindCamp_Score(player2, ref _player2Items, ref _player2Enchant, ref _player2Miracel);
        FindCamp_Score(player3, ref _player3Items, ref _player3Enchant, ref _player3Miracel);
        FindCamp_Score(player4, ref _player4Items, ref _player4Enchant, ref _player4Miracel);

        // Start writes only the KDA text. The icons collected above stay hidden until an OnEnable
        // runs after isUpdate is set.
        UpdateKillDeathText();

		isUpdate = true;
	}
	
	/// <summary>
	/// Refreshes stats, icons and KDA text each time the window becomes active after Start.
	/// </summary>
	void OnEnable()
	{
		if (isUpdate)
		{
			Update_Player1_Stat(Player1);
			Update_Player2_Stat(Player2);
			Update_Player3_Stat(Player3);
			UPdate_Player4_Stat(Player4);

            // Without an HQ instance, only the stats and KDA text are refreshed, and the icons
            // keep their previous state.
            if (HQ.instance != null)
            {
                // Treasure hunt uses two rows, regardless of the layout flags: row 1 is the
                // player's HQ hero and row 2 is the enemy's HQ hero. UpdateKillDeathText matches
                // this by showing player3's counters on row 2.
                if (ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt)
                {
                    SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));

                    SetCamp_Score(_player2Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player2Enchant, _player2Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ));
                }
                else if (ClGame.Instance().missionInfo.type == MissionInfo.Type.Dungeon)
                {
                    SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));
                }
                else if (!completeCampaign)
                {
                    // Rows 1 and 2 come from the player placement (HQ, then Camp), and rows 3 and
                    // 4 from the enemy placement (HQ, then Camp).
                    if (isPlayer2vs2)
                    {
                        SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));
                        SetCamp_Score(_player2Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp).inventory.GetItems(), _player2Enchant, _player2Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.Camp));

                        SetCamp_Score(_player3Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player3Enchant, _player3Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ));
                        SetCamp_Score(_player4Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.Camp).inventory.GetItems(), _player4Enchant, _player4Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.Camp));
                    }
                    else if (isPlayer2vs1)
                    {
                        SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));
                        SetCamp_Score(_player2Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.Camp).inventory.GetItems(), _player2Enchant, _player2Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.Camp));

                        SetCamp_Score(_player3Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player3Enchant, _player3Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ));
                    }
                    else if (isPlayer1vs2)
                    {
                        SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));

                        SetCamp_Score(_player3Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player3Enchant, _player3Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ));
                        SetCamp_Score(_player4Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.Camp).inventory.GetItems(), _player4Enchant, _player4Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.Camp));
                    }
                    else if (isPlayer1vs1)
                    {
                        SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));
                        SetCamp_Score(_player3Items, HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player3Enchant, _player3Miracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ));
                    }
                    else
                    {
                        SetCamp_Score(_player1Items, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _player1Enchant, _player1Miracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));
                    }
                }
            }

            UpdateKillDeathText();
        }
	}
	
	void OnDisable()
	{
	
	}

 
    /// <summary>
    /// Each call adds one to the given slot's counter. The new value is shown at the next
    /// UpdateKillDeathText.
    /// </summary>
    public static void AddHeroKillCnt( BattleInfoWindow.KDA player)
    {
        player.killHeroCnt++;
    }

    public static void AddMinionKillCnt(BattleInfoWindow.KDA player)
    {
        player.killMinionCnt++;
    }

    public static void AddDeathCnt(BattleInfoWindow.KDA player)
    {
        player.deathCnt++;
    }

    /// <summary>
    /// Each shown row reads as "kills / deaths / minion kills", using NGUI colour tags, with the
    /// death count in red. For example, kills 3, deaths 1 and minions 12 show as 3 / 1 / 12. The
    /// mission type is checked first and returns early, so it overrides the layout flags.
    /// </summary>
    void UpdateKillDeathText()
    {

        if (ClGame.Instance().missionInfo.type == MissionInfo.Type.TreasureHunt)
        {
            // The second row uses player3's counters because in treasure hunt that row shows the
            // enemy hero.
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;

            Player2_KDA_Txt.text = "[ffffff]" + player3.killHeroCnt + " /  [ff0000]" + player3.deathCnt + " [ffffff] /  " + player3.killMinionCnt;

            Player3_KDA_Txt.alpha = 0f;
            Player4_KDA_Txt.alpha = 0f;
            return;
        }
        else if (ClGame.Instance().missionInfo.type == MissionInfo.Type.Dungeon)
        {
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;
            Player2_KDA_Txt.alpha = 0f;
            Player3_KDA_Txt.alpha = 0f;
            Player4_KDA_Txt.alpha = 0f;
            return;
        }

        // Rows for empty slots are hidden by alpha, matching which rows OnEnable fills with icons.
        if (isPlayer2vs2)
        {
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;
            Player2_KDA_Txt.text = "[ffffff]" + player2.killHeroCnt + " /  [ff0000]" + player2.deathCnt + " [ffffff] /  " + player2.killMinionCnt;
            Player3_KDA_Txt.text = "[ffffff]" + player3.killHeroCnt + " /  [ff0000]" + player3.deathCnt + " [ffffff] /  " + player3.killMinionCnt;
            Player4_KDA_Txt.text = "[ffffff]" + player4.killHeroCnt + " /  [ff0000]" + player4.deathCnt + " [ffffff] /  " + player4.killMinionCnt;
        }
        else if (isPlayer2vs1)
        {
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;
            Player2_KDA_Txt.text = "[ffffff]" + player2.killHeroCnt + " /  [ff0000]" + player2.deathCnt + " [ffffff] /  " + player2.killMinionCnt;
            Player3_KDA_Txt.text = "[ffffff]" + player3.killHeroCnt + " /  [ff0000]" + player3.deathCnt + " [ffffff] /  " + player3.killMinionCnt;
            Player4_KDA_Txt.alpha = 0f;
        }
        else if (isPlayer1vs2)
        {
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;
            Player2_KDA_Txt.alpha = 0f;
            Player3_KDA_Txt.text = "[ffffff]" + player3.killHeroCnt + " /  [ff0000]" + player3.deathCnt + " [ffffff] /  " + player3.killMinionCnt;
            Player4_KDA_Txt.text = "[ffffff]" + player4.killHeroCnt + " /  [ff0000]" + player4.deathCnt + " [ffffff] /  " + player4.killMinionCnt;
        }
        else if (isPlayer1vs1)
        {
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;
            Player2_KDA_Txt.alpha = 0f;
            Player3_KDA_Txt.text = "[ffffff]" + player3.killHeroCnt + " /  [ff0000]" + player3.deathCnt + " [ffffff] /  " + player3.killMinionCnt;
            Player4_KDA_Txt.alpha = 0f;
        }
        else
        {
            Player1_KDA_Txt.text = "[ffffff]" + player1.killHeroCnt + " /  [ff0000]" + player1.deathCnt + " [ffffff] /  " + player1.killMinionCnt;
            Player2_KDA_Txt.alpha = 0f;
            Player3_KDA_Txt.alpha = 0f;
            Player4_KDA_Txt.alpha = 0f;
        }
    }

    /// <summary>
    /// Filled once by FindCamp_Score in Start: six item sprites, six enchantment sprites and two
    /// miracle sprites per slot. Index i in the items list pairs with index i in the enchants list.
    /// </summary>
    List<UISprite> _player1Items = new List<UISprite>();
    List<UISprite> _player1Enchant = new List<UISprite>();
    List<UISprite> _player1Miracel = new List<UISprite>();

    List<UISprite> _player2Items = new List<UISprite>();
    List<UISprite> _player2Enchant = new List<UISprite>();
    List<UISprite> _player2Miracel = new List<UISprite>();

    List<UISprite> _player3Items = new List<UISprite>();
    List<UISprite> _player3Enchant = new List<UISprite>();
    List<UISprite> _player3Miracel = new List<UISprite>();

    List<UISprite> _player4Items = new List<UISprite>();
    List<UISprite> _player4Enchant = new List<UISprite>();
    List<UISprite> _player4Miracel = new List<UISprite>();

	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Closes through HideWindow, so the time-scale rule there applies.
    /// </summary>
    void TouchOptionCancel()
    {
        HideWindow();
    }

    /// <summary>
    /// Unity also calls OnEnable when the object becomes active. The explicit call repeats the same
    /// refresh.
    /// </summary>
    public void ShowWindow()
    {
        gameObject.SetActiveRecursively(true);
        open_battleinfowindow = true;

		OnEnable();
    }

    /// <summary>
    /// The time scale returns to 1 only when the options window is not open as well.
    /// </summary>
    void HideWindow()
    {
        open_battleinfowindow = false;
        if (OptionWindow.open_optionwindow != true && open_battleinfowindow != true)
        {
			Time.timeScale = 1.0f;
        }

        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Looks up children named "Item 1" to "Item 6", "Enchantment 1" to "Enchantment 6" and
    /// "Miracel 1" to "Miracel 2". Each one starts hidden and is appended to its list. Because the
    /// lists are appended to, not cleared, this runs once per panel, from Start. A missing child
    /// makes the alpha assignment fail.
    /// </summary>
    void FindCamp_Score(Transform root, ref List<UISprite> items, ref List<UISprite> enchants, ref List<UISprite> miracels)
    {
        for (int i = 0; i < 6; ++i)
        {
            UISprite item = Utilities.FindComponent<UISprite>(root, "Item " + (i + 1));
            item.alpha = 0;
            items.Add(item);


        }

        for (int i = 0; i < 6; ++i)
        {
            UISprite enchant = Utilities.FindComponent<UISprite>(root, "Enchantment " + (i + 1));
            enchant.alpha = 0;
            enchants.Add(enchant);
        }

        for (int i = 0; i < 2; ++i)
        {
            UISprite miracel = Utilities.FindComponent<UISprite>(root, "Miracel " + (i + 1));
            miracel.alpha = 0;
            miracels.Add(miracel);

        }

    }

    /// <summary>
    /// Works entry by entry, so itemDatas may hold at most six entries and MiracelDatas at most
    /// two, matching the sprite counts from FindCamp_Score. Slots beyond the array length keep
    /// whatever state they already had. A null array skips that whole group.
    /// </summary>
    void SetCamp_Score(List<UISprite> items, ItemData[] itemDatas, List<UISprite> enchants, List<UISprite> miracels, ItemData[] MiracelDatas)
    {
        if (itemDatas != null)
        {
            for (int i = 0; i < itemDatas.Length; i++)
            {
                items[i].alpha = 1;

                int rank = 0;
                // Ranks above 3 share the rank-3 sprite. For example, an item with rank 5 uses the
                // sprite "<ID>_3", and an item with rank 1 uses "<ID>_1".
                if (itemDatas[i].rank >= 3) rank = 3;
                else rank = itemDatas[i].rank;

                string itemName = string.Format(itemDatas[i].ID.ToString() + "_" + rank);
                items[i].spriteName = itemName;

                // A present enchantment is drawn at half opacity over its item.
                enchants[i].alpha = 0.5f;
                string enchantName = itemDatas[i].enchantment.ToString();

                // An enchantment named "no_icon" or "None" means none is present: the sprite is
                // hidden and set to "empty".
                if (enchantName == "no_icon" || enchantName == "None")
                {
                    enchants[i].alpha = 0;
                    enchantName = "empty";
                }
                else
                {
                    enchantName = string.Format("Enchantment_" + itemDatas[i].enchantment.ToString());
                }

                enchants[i].spriteName = enchantName;
            }
        }

        if (MiracelDatas != null)
        {
            for (int i = 0; i < MiracelDatas.Length; i++)
            {
                // Each miracle entry is first made visible, then cleared if it names no icon.
                miracels[i].alpha = 1;

                string miracelName = MiracelDatas[i].ID.ToString();

                // An empty miracle deactivates its sprite's object. Nothing here reactivates it,
                // so a later filled miracle at the same index stays inactive.
                if (miracelName == "no_icon" || miracelName == "None")
                {
                    miracelName = "empty";
					miracels[i].gameObject.SetActiveRecursively(false);
                }


                miracels[i].spriteName = miracelName;
            }
        }
    }
	
}
