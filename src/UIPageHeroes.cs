/*
 * Lists the player's heroes as cards cloned from a template under a grid. On enable it creates one
 * card per hero. On disable it destroys the cards, resets the scroll and saves. OnRefresh runs
 * both in sequence to rebuild the list.
 */
using UnityEngine;

public class UIPageHeroes : UIPage
{
    // 영웅인스턴스
    [SerializeField]
    private UIHero 				_template;

    private Transform 			_transform;
    private UIDraggablePanel	_panel;
    private UIGrid 				_grid;

    public override void OnInit()
    {
        _transform 		= transform;
        _panel 			= Utilities.FindComponent<UIDraggablePanel>(_transform			, "Heroes Root");
        _grid 			= Utilities.FindComponent<UIGrid>(_transform					, "Grid");
    }
    // 영웅 보유목록 페이지 열기
	private void OnEnablePage()
    {
        if (_grid && _template)
        {
            HeroData[] heroDatas 	= HQ.instance.playerData.GetHeroDatas();
            for (int i = 0; i < heroDatas.Length; i++)
            {
                    GameObject go 				= NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                    // The name is a zero-padded index and the hero ID, e.g. index 3 gives "03 - "
                    // followed by the ID.
                    go.name 					= string.Format("{0:D2} - {1}", i, heroDatas[i].ID);
                    go.transform.localScale 	= Vector3.one;
                    go.transform.localPosition 	= new Vector3(0, 0, -10);
                    UIHero uiHero 				= go.GetComponent<UIHero>();
                    uiHero.Init(heroDatas[i]);
            }
            _grid.Reposition();
        }
    }

    private void OnDisablePage()
    {
        // The loop runs backwards because detaching a child shifts the indices of the rest.
        // Detaching before Destroy removes the card from the grid at once, since Unity defers the
        // actual destruction to the end of the frame.
        for (int i = _grid.transform.GetChildCount() - 1; i >= 0; i--)
        {
            Transform child = _grid.transform.GetChild(i);
            child.parent = null;
            Destroy(child.gameObject);
        }
        _panel.ResetPosition();
        HQ.instance.playerData.SaveHeroes();
        HQ.instance.playerData.SaveInventory();
    }
    public void OnRefresh()
    {
        // The panel is deactivated while the cards are torn down and recreated, then shown again.
        _panel.gameObject.SetActiveRecursively(false);
        OnDisablePage();
        OnEnablePage();
        _panel.gameObject.SetActiveRecursively(true);

    }
}
