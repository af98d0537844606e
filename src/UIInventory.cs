/*
 * Shows an Inventory as a grid of slot widgets cloned from a template. Setting the inventory
 * property runs Init and then Rebuild. Rebuild reuses the existing slots in name order, destroys
 * those beyond the inventory's maxSize, creates any missing ones from the template, repositions
 * the grid and calls every registered listener. Slots created here report replacements through
 * ReplaceEventListener, which rebuilds the whole grid, so a change in one slot refreshes all of
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIInventory : MonoBehaviour 
{
    public List<UIInventorySlot> _slots = new List<UIInventorySlot>();

    [SerializeField]
    private UIInventorySlot _template;
    [SerializeField]
    private bool _lock;

    private Transform _transform;
    private UIGrid _grid;
    private Inventory _inventory;
    /// <summary>
    /// Callbacks run at the end of each Rebuild that has an inventory.
    /// </summary>
    private List<UpdateEventListener> _replaceEventListeners = new List<UpdateEventListener>();

    public delegate void UpdateEventListener();

    public void ReplaceEventListener(ItemData itemData)
    {
        Rebuild();
    }
	
    public void Init()
    {
        if (_transform == null)
        {
            _transform = transform;
            _grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
        }
    }

    /// <summary>
    /// Rebuilds on the OnEnablePage message so the grid reflects current contents.
    /// </summary>
    void OnEnablePage()
    {
        Rebuild();
    }

    public void Rebuild()
    {
        // Does nothing until Init has found the "Grid" child and a template is assigned.
        if (_grid != null && _template != null)
        {
            if (_inventory != null)
            {
                List<UIInventorySlot> list = new List<UIInventorySlot>(_grid.GetComponentsInChildren<UIInventorySlot>());

                // Sorting by name restores slot order, because new slots are named with a
                // zero-padded five-digit index: "Slot 00002" sorts before "Slot 00010", which
                // unpadded numbers would not.
                list.Sort(delegate(UIInventorySlot lhs, UIInventorySlot rhs)
                {
                    return lhs.name.CompareTo(rhs.name);
                });

                // For example, maxSize 12 with 8 existing slots rebuilds those 8 and then creates
                // slots 8 to 11; maxSize 5 with 8 slots rebuilds 5 and destroys the last 3.
                int numRebuild = Mathf.Min(_inventory.maxSize, list.Count);

                for (int i = 0; i < numRebuild; i++)
                {
                    var slot = list[i];

                    slot.inventory = this;
                    slot.slot = i;
                    slot.Rebuild();
                }

                if (_inventory.maxSize < list.Count)
                {
                    for (int i = _inventory.maxSize; i < list.Count; ++i)
                    {
                        NGUITools.Destroy(list[i].gameObject);
                    }
                }
                else if (_inventory.maxSize > list.Count)
                {
                    for (int i = list.Count; i < _inventory.maxSize; ++i)
                    {
                        GameObject card = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
                        card.name = string.Format("Slot {0:D5}", i);
                        card.transform.localScale = Vector3.one;
                        card.transform.localPosition = new Vector3(0, 0, -10);
                        var slot = card.GetComponent<UIInventorySlot>();
                        slot.Init();

                        // Only newly created slots take the lock flag here; reused slots keep
                        // their current one.
                        slot.isLock = this._lock;
                        slot.inventory = this;
                        slot.slot = i;

                        slot.AddReplaceEventListener(ReplaceEventListener);
                        slot.Rebuild();

                        _slots.Add(slot);
                    }
                }

                _grid.Reposition();
                ExcuteListeners();
            }
            else
            {
                // With no inventory, every child of the grid is destroyed, so the next Rebuild
                // with an inventory builds all slots from the template.
                foreach (Transform trans in _grid.transform)
                {
                    GameObject.Destroy(trans.gameObject);
                }
            }
        }
    }

    public Inventory inventory
    {
        get
        {
            return _inventory;
        }

        set
        {
            // Init runs first so that Rebuild can find the grid even when this is set before
            // anything else calls Init.
            Init();
            _inventory = value;
            Rebuild();
        }
    }

    // 리스너 실행하는 메서드.
    void ExcuteListeners()
    {
        foreach (var listener in this._replaceEventListeners)
        {
            if (listener != null)
            {
                listener();
            }
        }
    }

    // 이벤트 리스너 추가하는 메서드.
    public void AddReplaceEventListener(UpdateEventListener listener)
    {
        // Delegates compare equal by target and method, so adding the same listener twice
        // registers it once.
        if (this._replaceEventListeners.Contains(listener) == false)
        {
            this._replaceEventListeners.Add(listener);
        }
    }
}
