/*
 * Builds the loading screen shown before a mission scene. Awake looks up every portrait sprite of
 * three layouts (default, Treasure Hunt, PvP) and hides them all. Rebuild then reads the selected
 * mission and the player and enemy placements from HQ.instance and reveals only the sprites and VS
 * badge of the matching layout. A tenth of a second later Load starts the LoadLevel coroutine,
 * which loads HQ.instance.missionScene asynchronously and mirrors its progress on a slider and a
 * percent label. On the TStoreLight store build, Awake also pauses or resumes all audio according
 * to the SDK sound flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILoading : MonoBehaviour
{
    public UILoading() { }

    Transform _transform;
    /// <summary>
    /// Default layout: each side has an HQ group and a Camp group, and each group holds a hero
    /// portrait, its frame and six minion slots filled by FindCamp.
    /// </summary>
    UISprite _defaultVS;
    UISprite _playerHQHero, _playerHQHeroFrame;
    List<UISprite> _playerHQMinions = new List<UISprite>();
    UISprite _playerCampHero, _playerCampHeroFrame;
    List<UISprite> _playerCampMinions = new List<UISprite>();
    UISprite _enemyHQHero, _enemyHQHeroFrame;
    List<UISprite> _enemyHQMinions = new List<UISprite>();
    UISprite _enemyCampHero, _enemyCampHeroFrame;
    List<UISprite> _enemyCampMinions = new List<UISprite>();

    /// <summary>
    /// Treasure Hunt layout: only the player's hero with its frame and three enemy minion slots.
    /// </summary>
    UISprite _treasureVS;
    UISprite _playerHero, _playerHeroFrame;
    List<UISprite> _enemyMinions = new List<UISprite>();

    /// <summary>
    /// PvP layout: each side has a hero, a frame, six minion slots, six item slots, six enchantment
    /// overlays paired by index with the items, and two spell slots.
    /// </summary>
    UISprite _PvPVS;
    UISprite _playerPvPHero, _playerPvPHeroFrame;
    List<UISprite> _playerPvPMinions = new List<UISprite>();
    List<UISprite> _playerPvPItems = new List<UISprite>();
    List<UISprite> _playerPvPEnchant = new List<UISprite>();
    List<UISprite> _playerPvPMiracel = new List<UISprite>();
    UISprite _enemyPvPHero, _enemyPvPHeroFrame;
    List<UISprite> _enemyPvPMinions = new List<UISprite>();
    List<UISprite> _enemyPvPItems = new List<UISprite>();
    List<UISprite> _enemyPvPEnchant = new List<UISprite>();
    List<UISprite> _enemyPvPMiracel = new List<UISprite>();

    /// <summary>
    /// Written only by LoadLevel while the mission scene loads.
    /// </summary>
    UISlider _slider;
    UILabel _percent;

    void Awake()
    {
        Debug.Log("Ui Loading - ");
        _transform = transform;

        // Every sprite found below starts at alpha 0, so only the ones Rebuild reveals are
        // visible; the layout roots themselves are never toggled here.
        Transform defaultTransform = Utilities.Find(_transform, "Default");
        _defaultVS = Utilities.FindComponent<UISprite>(defaultTransform, "VS");
        _defaultVS.alpha = 0.0f;

        Transform defaultTransformPlayerTransform = Utilities.Find(defaultTransform, "Player");
        FindCamp(Utilities.Find(defaultTransformPlayerTransform, "HQ"), ref _playerHQHero, ref _playerHQHeroFrame, ref _playerHQMinions);
        FindCamp(Utilities.Find(defaultTransformPlayerTransform, "Camp"), ref _playerCampHero, ref _playerCampHeroFrame, ref _playerCampMinions);
        Transform defaultTransformEnemyTransform = Utilities.Find(defaultTransform, "Enemy");
        FindCamp(Utilities.Find(defaultTransformEnemyTransform, "HQ"), ref _enemyHQHero, ref _enemyHQHeroFrame, ref _enemyHQMinions);
        FindCamp(Utilities.Find(defaultTransformEnemyTransform, "Camp"), ref _enemyCampHero, ref _enemyCampHeroFrame, ref _enemyCampMinions);
        #region Mark - TreasureHunt
        Transform treasureTransform = Utilities.Find(_transform, "Treasure Hunt");
        _treasureVS = Utilities.FindComponent<UISprite>(treasureTransform, "VS");
        _treasureVS.alpha = 0.0f;

        _playerHero = Utilities.FindComponent<UISprite>(treasureTransform, "Hero");
        _playerHero.alpha = 0.0f;
        _playerHeroFrame = Utilities.FindComponent<UISprite>(treasureTransform, "Frame");
        _playerHeroFrame.alpha = 0.0f;

        // The slots are named "Minion 1" to "Minion 3", so list index i holds slot i+1.
        for (int i = 0; i < 3; ++i)
        {
            UISprite minion = Utilities.FindComponent<UISprite>(treasureTransform, "Minion " + (i + 1));
            minion.alpha = 0.0f;
            _enemyMinions.Add(minion);
        }
        #endregion
        #region Mark - PvP
        Transform PvPTransform = Utilities.Find(_transform, "PvP");
        _PvPVS = Utilities.FindComponent<UISprite>(PvPTransform, "VS");
        _PvPVS.alpha = 0.0f;


        Transform PvPTransformPlayerTransform = Utilities.Find(PvPTransform, "Player");
        FindCamp_PvP(Utilities.Find(PvPTransformPlayerTransform, "HQ"), ref _playerPvPHero, ref _playerPvPHeroFrame, ref _playerPvPMinions, ref _playerPvPItems, ref _playerPvPEnchant, ref _playerPvPMiracel);
        Transform PvPTransformEnemyTransform = Utilities.Find(PvPTransform, "Enemy");
        FindCamp_PvP(Utilities.Find(PvPTransformEnemyTransform, "HQ"), ref _enemyPvPHero, ref _enemyPvPHeroFrame, ref _enemyPvPMinions, ref _enemyPvPItems,ref _enemyPvPEnchant,ref _enemyPvPMiracel);
        #endregion
        _slider = Utilities.FindComponent<UISlider>(_transform, "Progress Bar");
        _percent = Utilities.FindComponent<UILabel>(_transform, "Label - Percent");

        // Rebuild must come after all the lookups above, because it writes to the sprites they
        // found. Load runs through Invoke 0.1 seconds later, once the chosen layout has already
        // been set up.
        Rebuild();
        Invoke("Load", 0.1f);
		//sdk 음악끄기 추가.

		if(CustomBuild.instance.storeID == StoreID.TStoreLight)
		{
			// AudioListener.pause and AudioListener.volume are global settings rather than
			// settings of this screen; the flag turns sound fully on (volume 1) or fully off
			// (paused, volume 0).
			if(HQ.instance.bSDKSound)
			{
				Debug.Log("ClCamera IsMusicEnabled is true");
				AudioListener.pause = false;
				AudioListener.volume = 1f;
			}
			else
			{
				Debug.Log("ClCamera IsMusicEnabled is false");
				AudioListener.pause = true;
				AudioListener.volume = 0f;
			}
		}
    }

    /// <summary>
    /// Finds one group's hero, frame and the minion slots "Minion 1" to "Minion 6" under root, and
    /// hides each one. Minions are appended rather than replaced, so each list is filled once, from
    /// Awake.
    /// </summary>
    void FindCamp(Transform root, ref UISprite hero, ref UISprite heroFrame, ref List<UISprite> minions)
    {
        hero = Utilities.FindComponent<UISprite>(root, "Hero");
        hero.alpha = 0.0f;
        heroFrame = Utilities.FindComponent<UISprite>(root, "Frame");
        heroFrame.alpha = 0.0f;

        for (int i = 0; i < 6; ++i)
        {
            UISprite minion = Utilities.FindComponent<UISprite>(root, "Minion " + (i + 1));
            minion.alpha = 0.0f;
            minions.Add(minion);
        }
    }
    /// <summary>
    /// Same lookup as FindCamp, plus "Item 1" to "Item 6", "Enchantment 1" to "Enchantment 6" and
    /// "Miracel 1" to "Miracel 2". Item i and enchantment i refer to the same slot pair.
    /// </summary>
    void FindCamp_PvP(Transform root, ref UISprite hero, ref UISprite heroFrame, ref List<UISprite> minions, ref List<UISprite> items,ref List<UISprite> enchants,ref List<UISprite> miracels)
    {
        hero = Utilities.FindComponent<UISprite>(root, "Hero");
        hero.alpha = 0.0f;
        heroFrame = Utilities.FindComponent<UISprite>(root, "Frame");
        heroFrame.alpha = 0.0f;

        for (int i = 0; i < 6; ++i)
        {
            UISprite minion = Utilities.FindComponent<UISprite>(root, "Minion " + (i + 1));
            minion.alpha = 0.0f;
            minions.Add(minion);
        }

		for(int i = 0; i < 6; ++i)
		{
			UISprite item = Utilities.FindComponent<UISprite>(root,"Item " + (i + 1));
			item.alpha = 0.0f;
			items.Add(item);
		}
		for(int i = 0; i < 6; ++i)
		{
			UISprite enchant = Utilities.FindComponent<UISprite>(root,"Enchantment " + (i + 1));
			enchant.alpha = 0.0f;
			enchants.Add(enchant);
		}
        for (int i = 0; i < 2; ++i)
        {
            UISprite miracel = Utilities.FindComponent<UISprite>(root, "Miracel " + (i + 1));
            miracel.alpha = 0.0f;
            miracels.Add(miracel);
        }
    }


    /// <summary>
    /// Reveals only what the data supplies. A null hero leaves the hero and frame hidden, and a
    /// null minion array leaves every slot hidden. Minion i goes into slot i with its ID as the
    /// sprite name, so the array may hold at most the six slots FindCamp created; any unused slots
    /// stay hidden.
    /// </summary>
    void SetCamp(UISprite hero, UISprite heroFrame, HeroData heroData, List<UISprite> minions, MinionData[] minionDatas)
    {
        if (heroData != null)
        {
            hero.alpha = 1.0f;
            hero.spriteName = heroData.ID.ToString();
            heroFrame.alpha = 1.0f;
        }
        if (minionDatas != null)
        {
            for (int i = 0; i < minionDatas.Length; ++i)
            {
                minions[i].alpha = 1.0f;
                minions[i].spriteName = minionDatas[i].ID.ToString();
            }
        }
    }

    /// <summary>
    /// Hero and minion handling matches SetCamp. The item loop indexes items and enchants together,
    /// so the item array may hold at most six entries.
    /// </summary>
    void SetCamp_PvP(UISprite hero, UISprite heroFrame, HeroData heroData, List<UISprite> minions, MinionData[] minionDatas,List<UISprite> items,ItemData[] itemDatas,List<UISprite> enchants,List<UISprite> miracels,ItemData[] MiracelDatas)
    {
        if (heroData != null)
        {
            hero.alpha = 1.0f;
            hero.spriteName = heroData.ID.ToString();
            heroFrame.alpha = 1.0f;
        }
        if (minionDatas != null)
        {
            for (int i = 0; i < minionDatas.Length; ++i)
            {
                minions[i].alpha = 1.0f;
                minions[i].spriteName = minionDatas[i].ID.ToString();
            }
        }

		if(itemDatas != null)
		{
			for(int i = 0; i < itemDatas.Length;++i)
			{
                items[i].alpha = 1.0f;

                // Sprite names carry the item rank capped at 3. For example, an item with ID X and
                // rank 5 uses "X_3", and one with rank 2 uses "X_2".
                int rank = 0;
                if (itemDatas[i].rank >= 3)
                {
                    rank = 3;
                }
                else
                {
                    rank = itemDatas[i].rank;
                }
                string name = string.Format(itemDatas[i].ID.ToString() + "_" + rank);
                items[i].spriteName = name;

                // A real enchantment shows "Enchantment_" plus the enchantment value at alpha 0.9.
                // The values "no_icon" and "None" set the "empty" sprite and hide the overlay
                // instead.
                enchants[i].alpha = 0.9f;
                string enchantName = itemDatas[i].enchantment.ToString();
                if(enchantName == "no_icon" || enchantName == "None"){
                    enchantName = "empty";
					enchants[i].alpha = 0.0f;
                }else{
                    enchantName = string.Format("Enchantment_" + itemDatas[i].enchantment.ToString());
                }
				enchants[i].spriteName = enchantName;
			}
		}

        // Spell slots come from the placement's spells. Unlike enchantments, a "no_icon" or "None"
        // entry stays visible at alpha 1, showing the "empty" sprite.
        if(MiracelDatas != null)
        {
            for (int i = 0; i < MiracelDatas.Length; ++i)
            {
                miracels[i].alpha = 1.0f;
                string name = MiracelDatas[i].ID.ToString();
                if (name == "no_icon" || name == "None")
                {
                    name = "empty";
                }
                miracels[i].spriteName = name;
                Debug.Log(miracels[i].spriteName);
            }
        }
    }


    /// <summary>
    /// Picks one layout by mission type and reveals its sprites and VS badge; the other two layouts
    /// keep the alpha 0 set in Awake.
    /// </summary>
    void Rebuild()
    {
        MissionInfo missionInfo = HQ.instance.selectedMissionInfo;
        Placement playerPlacement = HQ.instance.playerData.placement;
        Placement enemyPlacement = HQ.instance.enemyPlacement;
        // Dungeon uses the default layout but fills only the two HQ groups, leaving both Camp
        // groups hidden.
        if (missionInfo.type == MissionInfo.Type.Dungeon)
        {
            SetCamp(_playerHQHero, _playerHQHeroFrame, playerPlacement.GetHero(Placement.CampType.HQ), _playerHQMinions, playerPlacement.GetMinions(Placement.CampType.HQ));
            SetCamp(_enemyHQHero, _enemyHQHeroFrame, enemyPlacement.GetHero(Placement.CampType.HQ), _enemyHQMinions, enemyPlacement.GetMinions(Placement.CampType.HQ));
            _defaultVS.alpha = 1.0f;
        }
        else if (missionInfo.type == MissionInfo.Type.TreasureHunt)
        {
            // Treasure Hunt shows only the player's HQ hero and the enemy's HQ minions, which go
            // into the three slots in order.
            HeroData playerHeroData = playerPlacement.GetHero(Placement.CampType.HQ);
            if (playerHeroData != null)
            {
                _playerHero.alpha = 1.0f;
                _playerHero.spriteName = playerHeroData.ID.ToString();
                _playerHeroFrame.alpha = 1.0f;
            }

            MinionData[] enemyMinions = enemyPlacement.GetMinions(Placement.CampType.HQ);
            for (int i = 0; i < enemyMinions.Length; ++i)
            {
                _enemyMinions[i].alpha = 1.0f;
                _enemyMinions[i].spriteName = enemyMinions[i].ID.ToString();
            }

            _treasureVS.alpha = 1.0f;
        }
        else if (missionInfo.type == MissionInfo.Type.PvP)
        {
            // Items come from each side's HQ hero inventory and spells from GetSpells, so both
            // placements need an HQ hero for a PvP mission.
            SetCamp_PvP(_playerPvPHero, _playerPvPHeroFrame, playerPlacement.GetHero(Placement.CampType.HQ), _playerPvPMinions, playerPlacement.GetMinions(Placement.CampType.HQ), _playerPvPItems, HQ.instance.playerData.placement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _playerPvPEnchant, _playerPvPMiracel, HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ));
            SetCamp_PvP(_enemyPvPHero, _enemyPvPHeroFrame, enemyPlacement.GetHero(Placement.CampType.HQ), _enemyPvPMinions, enemyPlacement.GetMinions(Placement.CampType.HQ), _enemyPvPItems, HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ).inventory.GetItems(), _enemyPvPEnchant, _enemyPvPMiracel, HQ.instance.enemyPlacement.GetSpells(Placement.CampType.HQ));
            _PvPVS.alpha = 1.0f;
        }
        else
        {
            // Any other mission type fills all four groups of the default layout: HQ and Camp for
            // both sides.
            SetCamp(_playerHQHero, _playerHQHeroFrame, playerPlacement.GetHero(Placement.CampType.HQ), _playerHQMinions, playerPlacement.GetMinions(Placement.CampType.HQ));
            SetCamp(_playerCampHero, _playerCampHeroFrame, playerPlacement.GetHero(Placement.CampType.Camp), _playerCampMinions, playerPlacement.GetMinions(Placement.CampType.Camp));
            SetCamp(_enemyHQHero, _enemyHQHeroFrame, enemyPlacement.GetHero(Placement.CampType.HQ), _enemyHQMinions, enemyPlacement.GetMinions(Placement.CampType.HQ));
            SetCamp(_enemyCampHero, _enemyCampHeroFrame, enemyPlacement.GetHero(Placement.CampType.Camp), _enemyCampMinions, enemyPlacement.GetMinions(Placement.CampType.Camp));
            _defaultVS.alpha = 1.0f;
        }
    }

    /// <summary>
    /// Awake calls this by name through Invoke, so renaming it breaks the delayed start.
    /// </summary>
    void Load()
    {
        StartCoroutine(LoadLevel());
    }

    IEnumerator LoadLevel()
    {
        // Lets one frame pass before the load is requested.
        yield return null;

        // The loop refreshes every 0.01 seconds until the load is done. For example, progress
        // 0.456 sets the slider to 0.456 and the label to "46", because F0 rounds to a whole
        // number.
        AsyncOperation async = Application.LoadLevelAsync(HQ.instance.missionScene);
		while (!async.isDone)
		{
			_slider.sliderValue = async.progress;

            _percent.text = string.Format("{0:F0}", async.progress * 100);
			yield return new WaitForSeconds(0.01f);
		}
    }
}
