/*
 * Builds the campaign hero list once, in OnInit, by cloning a template entry under a grid. An
 * entry is added for each hero the database returns that is playable or already owned by the
 * player. Entries are named with a running two-digit index and the hero ID, then the grid lays
 * them out. Each page enable returns the scroll panel to its start.
 */
using UnityEngine;

public class UIPageCampaignHeroes : UIPage
{
    public UICampaignHero _template;

    private Transform _transform;
    private UIGrid _grid;
    private UIDraggablePanel _draggablePanel;

    public override void OnInit()
    {
        _transform = transform;
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
        _draggablePanel = Utilities.FindComponent<UIDraggablePanel>(_transform, "Heroes Root");

        // Without a template no entries are built, though the grid and panel are still found.
        if (_template != null)
        {
            int index = 0;
            foreach (HeroID heroID in System.Enum.GetValues(typeof(HeroID)))
            {
                UIDatabase.Hero hero = HQ.instance.database.GetHero(heroID);

                if (hero != null)
                {
                    if (hero.state == UIDatabase.Hero.State.Playable || HQ.instance.collectionPlayerData.HasHero(hero.ID) == true)
                    {
                        GameObject gameObject = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                        // The index counts only added entries, so the names run 00, 01, 02 in enum
                        // order with no gaps for skipped heroes.
                        gameObject.name = string.Format("{0:D2} - {1}", index++, heroID);
                        gameObject.transform.localScale = Vector3.one;
                        gameObject.transform.localPosition = new Vector3(0f, 0f, -10f);

                        UICampaignHero campaignHero = gameObject.GetComponent<UICampaignHero>();
                        campaignHero.Init(hero.ID);
                    }
                }
            }

            _grid.Reposition();
        }
    }

    private void OnEnablePage()
    {
        if (_transform != null)
        {
            _draggablePanel.ResetPosition();
        }
    }
}
