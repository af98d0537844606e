/*
 * Lists HQ's gifts. Each enable clones the template once per gift into a grid, and each disable
 * destroys those entries so the next enable starts from an empty grid.
 */
using UnityEngine;

public class UIPageGift : UIPage
{
    [SerializeField]
    private UIGift _template;

    private Transform _transform;
    private UIGrid _grid;

    public override void OnInit()
    {
        _transform = transform;
        _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
    }

    private void OnEnablePage()
    {
        // Skips building until OnInit has found the grid.
        if (_transform != null)
        {
            Rebuild();
        }
    }

    private void OnDisablePage()
    {
        foreach (Transform tr in _grid.transform)
        {
            Destroy(tr.gameObject);
        }
    }

    public void Rebuild()
    {
        if (_transform != null)
        {
            GiftData[] giftList = HQ.instance.giftList;
            // Rebuild only appends and never clears the grid. Entries are named Gift 00, Gift 01
            // and so on, and an empty gift list leaves the grid empty.
            for (int i = 0; i < giftList.Length; ++i)
            {
                GameObject gameObject = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                gameObject.name = string.Format("Gift {0:D2}", i);
                gameObject.transform.localPosition = new Vector3(0f, 0f, -10f);
                gameObject.transform.localScale = Vector3.one;

                UIGift gift = gameObject.GetComponent<UIGift>();
                gift.Init(giftList[i]);
            }

            _grid.Reposition();
        }
    }
}
