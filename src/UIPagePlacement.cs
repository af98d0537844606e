/*
 * Main placement page. It opens the camp editor popup for a tapped camp button and validates the
 * placement before starting the mission by loading the "UI Loading" scene. OnInit caches the HQ
 * and Camp buttons. OnEnablePage hides the Camp button when the selected mission has no player
 * camp or is a dungeon; OnDisablePage shows it again and saves the player data. Mission indices 30
 * and 31 are handled separately: tapping a camp only shows a warning, and starting skips every
 * check. A successful start at index 29 also calls SaveFor31n32.
 */
using System;
using UnityEngine;

public class UIPagePlacement : UIPage
{
    [SerializeField]
    UIPagePlacementCamp _placementCampPage;

    [SerializeField]
    UIPageShop _shopPage;

    [SerializeField]
    UIPageWarning _warningPage;

    [SerializeField]
    AudioClip _warningSoundFor31n32;

    Transform _transform;
    UIButtonPlacementCamp _HQUI;
    UIButtonPlacementCamp _campUI;

    public override void OnInit()
    {
        _transform = transform;
        _HQUI = Utilities.FindComponent<UIButtonPlacementCamp>(_transform, "Button - HQ");
        _campUI = Utilities.FindComponent<UIButtonPlacementCamp>(_transform, "Button - Camp");
    }

    void OnEnablePage()
    {
        MissionInfo info = HQ.instance.selectedMissionInfo;
        // The Camp button is hidden only while the page is open. OnDisablePage shows it again, so
        // the next mission starts from a visible button.
        if (!info.availablePlayerCamp || info.type == MissionInfo.Type.Dungeon)
        {
            Utilities.SetActive(_campUI.transform, false);
        }
    }

    void OnDisablePage()
    {
        Utilities.SetActive(_campUI.transform, true); // 비활성화 했다가 원래대로 되돌림
        HQ.instance.playerData.Save();
    }

    void OnSelectCamp(GameObject go)
    {
        // At mission index 30 or 31 the camp editor never opens. The warning sound plays only if a
        // clip is assigned in the inspector.
        if (HQ.instance.missionIndex == 30 || HQ.instance.missionIndex == 31)
        {
            // 범위 30과 31 맵의 경우 pass
            if (_warningSoundFor31n32 != null)
            {
                NGUITools.PlaySound(_warningSoundFor31n32, 1f, 1f);
            }
            _warningPage.Set(Localization.instance.Get("Placement_warning_for_31_and_32"));
            _warningPage.Show(ActivateOption.ShowPopup);
        }
        else
        {
            // The sender must carry UIButtonPlacementCamp, and its camp selects what the popup
            // edits. Passing this lets the popup call Rebuild on this page when it closes.
            UIButtonPlacementCamp campUI = go.GetComponent<UIButtonPlacementCamp>();
            if (campUI != null)
            {
                _placementCampPage.Set(campUI.camp, this);
                _placementCampPage.Show(ActivateOption.ShowPopup);
            }
        }
    }

    /// <summary>
    /// Refreshes both camp buttons. UIPagePlacementCamp calls this when its popup is hidden.
    /// </summary>
    public void Rebuild()
    {
        _HQUI.Rebuild();
        _campUI.Rebuild();
    }

    /// <summary>
    /// Checks run in order, and the first failure returns without loading the scene. HQ is saved
    /// first, so the save happens even when the start is refused.
    /// </summary>
    void OnStart()
    {
        HQ.instance.Save();
        MissionInfo info = HQ.instance.selectedMissionInfo;
        if (info == null)
        {
            return;
        }

        Placement placement = HQ.instance.playerData.placement;
        if (HQ.instance.missionIndex == 30 || HQ.instance.missionIndex == 31)
        {
            // 범위 30과 31 맵의 경우 pass
            Application.LoadLevel("UI Loading");
            return;
        }

        // Missing HQ hero or building only logs a warning. Unlike the Camp checks, no popup is
        // shown.
        if (placement.GetHero(Placement.CampType.HQ) == null)
        {
            // Fail check for HQ hero is not set
            Debug.LogWarning("Unable to start mission. HQ hero is not set.");
            return;
        }
        if (placement.GetBuilding(Placement.CampType.HQ) == null)
        {
            // Fail check for HQ building is not set
            Debug.LogWarning("Unable to start mission. HQ Building is not set.");
            return;
        }

        // Example: with 3 HQ minions, 2 Camp minions, a minimum of 4 and a camp minimum of 2, the
        // totals are 5 against 6, so the start fails and the message shows 6.
        int playerMinionCount = placement.GetMinions(Placement.CampType.HQ).Length;
        int minPlayerMinionCount = info.minPlayerMinionCount;

        // Camp requirements apply only when the mission offers a player camp and is neither a
        // dungeon nor a treasure hunt. Otherwise only HQ minions are counted against the HQ
        // minimum.
        if (info.type != MissionInfo.Type.Dungeon &&
            info.type != MissionInfo.Type.TreasureHunt &&
            info.availablePlayerCamp)
        {
            // Camp Hero가 설정되지 않은 경우
            if (placement.GetHero(Placement.CampType.Camp) == null)
            {
                Debug.LogWarning("Unable to start mission. Camp hero is not set.");
                _warningPage.Set(Localization.instance.Get("Camp_deployment_Warning"));
                _warningPage.Show(ActivateOption.ShowPopup);
                return;
            }
            // Camp Building이 설정되지 않은 경우
            if (placement.GetBuilding(Placement.CampType.Camp) == null)
            {
                Debug.LogWarning("Unable to start mission. Camp Building is not set.");
                _warningPage.Set(Localization.instance.Get("Camp_deployment_Warning"));
                _warningPage.Show(ActivateOption.ShowPopup);
                return;
            }

            playerMinionCount += placement.GetMinions(Placement.CampType.Camp).Length;
            minPlayerMinionCount += info.minPlayerCampMinionCount;
        }

        // Fail check for player minion is less than minimun plaer minion is
        if (playerMinionCount < minPlayerMinionCount)
        {
            Debug.LogWarning("Unable to start mission. minion is lack.");
            string message = string.Format(Localization.instance.Get("Placement_Minion_Warning"), minPlayerMinionCount);
            _warningPage.Set(message);
            _warningPage.Show(ActivateOption.ShowPopup);
            return;
        }

        // Fail check for player turret is not set
        if (info.availablePlayerTurret && placement.GetTurrets() == null)
        {
            Debug.LogWarning("Unable to start mission. HQ Turret is not set.");
            return;
        }
        if (HQ.instance.missionIndex == 29)
        {
            // The as-cast gives null for any Placement that is not a PlayerPlacement, and that
            // skips the extra save.
            PlayerPlacement playerPlacement = placement as PlayerPlacement;
            if (playerPlacement != null)
            {
                playerPlacement.SaveFor31n32();
            }
        }
        Application.LoadLevel("UI Loading");
    }

    /// <summary>
    /// Opens the shop popup on its "Hero" item page.
    /// </summary>
    public void OnShop()
    {
        _shopPage.SetItemPage("Hero");
        _shopPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }
}
