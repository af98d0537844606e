/*
 * One entry in the minion placement list. It is either the "do not place" entry (index -1) or the
 * entry for the player's minion at a given index. Both init methods find the child widgets once,
 * store the owning page and the camp, and fill the labels. Init shows the minion's illustration
 * and rank, plus which placement slot holds it, numbered from 1. Activation reports this entry's
 * index to the page, and the information button opens the minion's details.
 */
using UnityEngine;

public class UIPlacementMinion : MonoBehaviour
{
    [SerializeField] private UIPageMinionInformations _minionInformationsPage = null;

    private Transform _transform = null;
    private Transform _informationButton = null;
    private UISprite _illustration = null;
    private UILabel _rank = null;
    private UILabel _slot = null;

    private UIPagePlacementMinions _minionsUI = null;
    private Placement.CampType _camp;    
    private int _index;

    /// <summary>
    /// Index -1 marks this entry as "do not place"; activating it sends -1 to the page.
    /// </summary>
    public void InitDoNotPlacement(UIPagePlacementMinions minionsUI, Placement.CampType camp)
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _rank = Utilities.FindComponent<UILabel>(_transform, "Label - Rank");
            _slot = Utilities.FindComponent<UILabel>(_transform, "Label - Slot");
            _informationButton = Utilities.Find(_transform, "Button - Information");
        }

        _minionsUI = minionsUI;
        _camp = camp;
        _index = -1;

        // When _transform is still null here, the widgets are left untouched.
        if (_transform != null)
        {
            _illustration.alpha = 0.0f;
            _rank.text = string.Empty;
            _slot.text = Localization.instance.Get("Do_Not_Placement");

            // The information button is hidden, since there is no minion to describe.
            Utilities.SetActive(_informationButton, false);
        }
    }

    public void Init(UIPagePlacementMinions minionsUI, Placement.CampType camp, int index)
    {
        if (_transform == null)
        {
            _transform = transform;
            _illustration = Utilities.FindComponent<UISprite>(_transform, "Illustration");
            _rank = Utilities.FindComponent<UILabel>(_transform, "Label - Rank");
            _slot = Utilities.FindComponent<UILabel>(_transform, "Label - Slot");
            _informationButton = Utilities.Find(_transform, "Button - Information");
        }

        _minionsUI = minionsUI;
        _camp = camp;
        _index = index;

        if (_transform != null)
        {
            // The index selects a minion from the player's data; a null result leaves the labels
            // as they were set before.
            MinionData minionData = HQ.instance.playerData.GetMinionData(_index);
            if(minionData != null)
            {
                // Illustration
                string minionID = minionData.ID.ToString();
                _illustration.spriteName = Utilities.CheckSpriteName(_illustration, minionID, "no_illustrations");

                // Rank
                _rank.text = string.Format(Localization.instance.Get("Rank"), minionData.rank);

                // Slot
                _slot.text = string.Empty;

                // FindMinionSlot returns -1 when the minion is not in that camp. Otherwise the
                // slot is shown from 1: slot 2 shows "3", and in Campaign mode the localized "HQ"
                // line comes first.
                int slot = HQ.instance.playerData.placement.FindMinionSlot(Placement.CampType.HQ, _index);
                if (slot != -1)
                {
                    if (HQ.instance.gameMode == GameMode.Campaign)
                    {
                        _slot.text = Localization.instance.Get("HQ") + "\n";
                    }

                    _slot.text += (slot + 1);
                }

                // A Camp slot replaces the whole text. A minion in HQ slot 0 and Camp slot 1 shows
                // the localized "Camp" with "2" on the next line.
                int slot2 = HQ.instance.playerData.placement.FindMinionSlot(Placement.CampType.Camp, _index);
                if (slot2 != -1)
                {
                    _slot.text = Localization.instance.Get("Camp") + "\n" + (slot2 + 1);
                }
            }

            Utilities.SetActive(_informationButton, true);   
        }
    }

    private void OnActivate(bool isActive)
    {
        // Only activation is reported, and only when an owning page is set.
        if( isActive && _minionsUI != null)
        {
            _minionsUI.SetectedMinionIndex(_index);            
        }
    }

    private void OnInformation()
    {
        // Reads the minion again by index, so the "do not place" entry (index -1) opens a popup
        // only if that lookup returns data.
        MinionData minionData = HQ.instance.playerData.GetMinionData(_index);
        if (minionData != null)
        {
            _minionInformationsPage.Set(minionData);
            _minionInformationsPage.Show(UIPageRoot.ActivateOption.ShowPopup);
        }
    }
}
