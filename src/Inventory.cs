/*
 * A slot-based item container whose slots may be null, stored in PlayerPrefs under the given
 * prefix plus "inventory ". A bitmask of item types and a list of rejected IDs decide what AddItem
 * and ReplaceItem accept, and stackable items merge into a slot that has the same key. An item
 * placed in a slot gets its inventory set to this one, which lets ItemData remove itself when its
 * amount drops to zero. Save compacts the occupied slots into numbered entries, and Load rebuilds
 * the slot list from them.
 */
using UnityEngine;
using System.Collections.Generic;

// 인벤토리
public class Inventory
{
	private string _prefix;
	private List<ItemData> _container;
	/// <summary>
	/// Bitmask with one bit per ItemType. The default int.MaxValue sets bits 0 to 30, so any type
	/// whose value is in that range is accepted until SetCategory narrows it.
	/// </summary>
	private int _category = int.MaxValue;
	private List<ItemID> _rejectList = new List<ItemID>();
	
	public Inventory(string prefix, int size)
	{
		_prefix = prefix = prefix + "inventory ";
		
		// 크기가 유효하지 않는 경우는 최대 0 놓는다
		_container = new List<ItemData>(new ItemData[Mathf.Max(0, size)]);
	}
	
	// return: 불러오기 전에 들어 있던 품목
	public ItemData[] Load()
	{
		// 백업 사본을 유지해 반환하는데 쓴다
		ItemData[] backup = GetItems();
		
		// The saved size falls back to the current size when none was stored. The container is
		// replaced, so items held before Load can only be reached through the returned array.
		int size = PlayerPrefs.GetInt(_prefix + "size", maxSize);
		_container = new List<ItemData>(new ItemData[size]);
		
		int count = PlayerPrefs.GetInt(_prefix + "count", 0);
		for(int i = 0; i < count; i++)
		{
			int slot = PlayerPrefs.GetInt(_prefix + i + " slot", -1);
			// Entries whose saved slot is missing (-1) or past the size are skipped.
			if(0 <= slot && slot < size)
			{
				_container[slot] = new ItemData(_prefix + i + " item ");
				_container[slot].inventory = this;
			}
		}
		
		return backup;
	}
	
	public void Save()
	{
		PlayerPrefs.SetInt(_prefix + "size", maxSize);
		
		int count = 0;
		// Entries are numbered in the order of occupied slots, not by slot. For example, items in
		// slots 1 and 4 are saved as entry 0 with slot 1 and entry 1 with slot 4, and count
		// becomes 2.
		for(int i = 0; i < maxSize; i++)
		{
			if(_container[i] != null)
			{
				PlayerPrefs.SetInt(_prefix + count + " slot", i);
				_container[i].Save(_prefix + count + " item ");
				count++;
			}
			else
			{
				ItemData.RemoveSaveData(_prefix);
			}
		}
		
		PlayerPrefs.SetInt(_prefix + "count", count);
	}
	
	public void Reset()
	{
		// Only the count is deleted, so the next Load reads no items, while the size and entry
		// keys stay.
		PlayerPrefs.DeleteKey(_prefix + "count");
	}
	
	// return: 사라진 상품 (예를 들어 크기를 2로 줄이면 슬롯 2 이후에 들었던 항목)
	public ItemData[] ChangeSize(int newSize)
	{
		List<ItemData> removedItems = new List<ItemData>();
		
		if(newSize != maxSize)
		{
			if(newSize < maxSize)
			{
			    // GetRange throws if newSize is negative.
			    List<ItemData> newContainer = _container.GetRange(0, newSize);
				List<ItemData> removedRange = _container.GetRange(newSize, maxSize - newSize);
				foreach(ItemData removedItem in removedRange)
				{
					if(removedItem != null)
					{
						removedItems.Add(removedItem);
					}
				}
				_container = newContainer;
			}
			else
			{
				// Growing appends empty (null) slots at the end.
				_container.AddRange(new ItemData[newSize - maxSize]);
			}
		}
		
		return removedItems.ToArray();
	}

	public void Combine(Inventory inventory)
	{
		if(inventory != null)
		{
			// Appends the other inventory's slots after this one's, nulls included. maxSize grows
			// by the other's size, and the other is left with zero slots.
			_container.AddRange(inventory._container);
			inventory._container.Clear();
		}
	}

	// category
	public void SetCategory(ItemType itemType)
	{
		// Replaces the mask, so only this type is accepted.
		_category = TypeToMask(itemType);
	}

	public void SetCategory(ItemType[] itemTypes)
	{
		// Starts from an empty mask, so an empty array leaves nothing accepted.
		_category = 0;
		foreach(ItemType itemType in itemTypes)
		{
			_category |= TypeToMask(itemType);
		}
	}

	public void AddCategory(ItemType itemType)
	{
		_category |= TypeToMask(itemType);
	}

	public void AddCategories(ItemType[] itemTypes)
	{
		foreach(ItemType itemType in itemTypes)
		{
			_category |= TypeToMask(itemType);
		}
	}

	public void RemoveCategory(ItemType itemType)
	{
		_category &= ~TypeToMask(itemType);
	}

	public void RemoveCategories(ItemType[] itemTypes)
	{
		int mask = 0;
		foreach(ItemType itemType in itemTypes)
		{
			mask |= TypeToMask(itemType);
		}
		// Clears every listed bit at once.
		_category &= ~mask;
	}

	// reject
	public void AddRejectList(ItemID itemID)
	{
		if(!_rejectList.Contains(itemID))
		{
			_rejectList.Add(itemID);
		}
	}

	public void AddRejectList(ItemID[] itemIDs)
	{
		foreach(ItemID itemID in itemIDs)
		{
			AddRejectList(itemID);
		}
	}

	public void RemoveRejectList(ItemID itemID)
	{
		if(_rejectList.Contains(itemID))
		{
			_rejectList.Remove(itemID);
		}
	}

	public void RemoveRejectList(ItemID[] itemIDs)
	{
		foreach(ItemID itemID in itemIDs)
		{
			RemoveRejectList(itemID);
		}
	}

	// containable
	public bool IsContainable(ItemID itemID)
	{
		// Both checks must pass: the item's type bit must be in the mask and its ID must not be
		// rejected.
		return ((_category & TypeToMask(ItemData.GetItemType(itemID))) != 0) && !_rejectList.Contains(itemID);
	}

	// Get Item
	public ItemData GetItem(ItemID itemID)
	{
		foreach(ItemData itemData in _container)
		{
			if(itemData != null && itemData.ID == itemID)
			{
				return itemData;
			}
		}
		return null;
	}
	
	public ItemData GetItem(int slot)
	{
		// An out-of-range slot gives null, the same as an empty slot.
		return IsCorrectSlot(slot) ? _container[slot] : null;
	}
	
	public ItemData[] GetItems()
	{
		List<ItemData> results = new List<ItemData>();
		
		foreach(ItemData itemData in _container)
		{
			if(itemData != null)
			{
				results.Add(itemData);
			}
		}
		
		return results.ToArray();
	}
	
	// Find
	public ItemData[] FindItems(ItemID ID)
	{
		List<ItemData> results = new List<ItemData>();
		
		foreach(ItemData itemData in _container)
		{
			if(itemData != null && itemData.ID == ID)
			{
				results.Add(itemData);
			}
		}
		
		return results.ToArray();
	}
	
	public ItemData[] FindItems(ItemType itemType)
	{
		List<ItemData> results = new List<ItemData>();
		
		foreach(ItemData itemData in _container)
		{
			if(itemData != null && itemData.GetItemType() == itemType)
			{
				results.Add(itemData);
			}
		}
		
		return results.ToArray();
	}
	
	// Find Slot
	public int FindSlot(ItemID itemID)
	{
		for(int i = 0 ; i < _container.Count; i++ )
		{
			if (_container[i] != null && _container[i].ID == itemID)
				return i;
		}
		return -1;
	}
	

	public int FindSlot(ItemType itemType)
	{
		for(int i = 0 ; i < _container.Count; i++ )
		{
			if (_container[i] != null && _container[i].GetItemType() == itemType)
				return i;
		}
		return -1;
	}
	
	/// <summary>
	/// Matches ItemData.key, which for hero items includes rank or enchantment, so stacking only
	/// merges alike items. A null or empty key never matches.
	/// </summary>
	public int FindSlot(string key)
	{
		if(!string.IsNullOrEmpty(key))
		{
			for(int i = 0 ; i < _container.Count; i++ )
			{
				if (_container[i] != null && _container[i].key == key)
					return i;
			}
		}
		return -1;
	}
	
	public int FindSlot(ItemData itemData)
	{
		if (itemData != null)
		{
			for(int i = 0 ; i < _container.Count; i++ )
			{
				// Compares references, so an equal but separate ItemData is not found.
				if (_container[i] == itemData)
					return i;
			}
		}
		return -1;
	}


	// Find Slots
	public int[] FindSlots(ItemID itemID)
	{
		List<int> slots = new List<int>();
		
		for(int i = 0 ; i < _container.Count; i++ )
		{
			if (_container[i] != null && _container[i].ID == itemID)
				slots.Add(i);
		}
		
		return slots.ToArray();
	}


	public int[] FindSlots(string key)
	{
		List<int> slots = new List<int>();
		
		if(!string.IsNullOrEmpty(key))
		{
			for(int i = 0 ; i < _container.Count; i++ )
			{
				if (_container[i] != null && _container[i].key == key)
					slots.Add(i);
			}
		}
		
		return slots.ToArray();
	}
	
	public int[] FindSlots(ItemType itemType)
	{
		List<int> slots = new List<int>();
		
		for(int i = 0 ; i < _container.Count; i++ )
		{
			if (_container[i] != null && _container[i].GetItemType() == itemType)
				slots.Add(i);
		}
		
		return slots.ToArray();
	}

	// Add
	public int AddItem(ItemData itemData)
	{
		// Rejects null, a type that is not accepted, a rejected ID, and an instance that is
		// already in this inventory.
		if(itemData == null || !IsContainable(itemData.ID) || FindSlot(itemData) != -1)
		{
			return -1;
		}
		
		if(ItemData.IsStackableItem(itemData.ID))
		{
			// Merges into the first slot with the same key. The added instance is not stored; only
			// its amount is added to the existing one.
			int index = FindSlot(itemData.key);
			if(index != -1)
			{
				_container[index].amount += itemData.amount;
				return index;
			}
		}
		
		int slot = FindEmptySlot();
		if(slot != -1)
		{
			_container[slot] = itemData;
			_container[slot].inventory = this;
            HQ.ExecuteEvent(HQ.EventType.UpdateInventory);
			return slot;
		}
		else
		{
			// With no empty slot, four null slots are added and the add is retried, so an accepted
			// item grows the inventory instead of failing.
			ChangeSize(_container.Count + 4);
			return AddItem(itemData);
		}
	}
	
	// Replace
	public ItemData ReplaceItem(int slot, ItemData itemData)
	{
		// Returns whatever did not end up stored: the given item when it is refused, the previous
		// occupant after a swap, or null when the two were merged.
		if(!IsCorrectSlot(slot))
		{
			return itemData;
		}
		
		if(itemData != null && !IsContainable(itemData.ID))
		{
			return itemData;
		}
		
		// When the incoming item comes from another inventory, the current occupant must fit that
		// inventory, so a swap could put it back there.
		if (itemData != null && itemData.inventory != null && (_container[slot] != null && !itemData.inventory.IsContainable(_container[slot].ID)))
		{
			return itemData;
		}
		
		// Swaps unless both items are stackable and IsSameItem holds. A null on either side also
		// swaps, which covers plain placement and clearing a slot.
		if(itemData == null || _container[slot] == null || !ItemData.IsStackableItem(itemData.ID) || !ItemData.IsStackableItem(_container[slot].ID) || !ItemData.IsSameItem(itemData, _container[slot]))
		{
			ItemData r = _container[slot];
			_container[slot] = itemData;
			if (_container[slot] != null)
				_container[slot].inventory = this;
			return r;
		}
		
		// Merge: the occupant takes on the amount and the incoming instance is left out.
		_container[slot].amount += itemData.amount;
		return null;
	}
	
	// Remove
	public ItemData RemoveItem(int slot)
	{
		if(IsCorrectSlot(slot))
		{
			ItemData itemData = _container[slot];
			_container[slot] = null;
            HQ.ExecuteEvent(HQ.EventType.UpdateInventory);
			return itemData;
		}
		
		return null;
	}
	
	public void RemoveItem(ItemData itemData)
	{
		// An item that is not in this inventory gives slot -1, which RemoveItem(int) ignores.
		RemoveItem(FindSlot(itemData));
	}
	
	// check
	public int maxSize
	{
		// Slot capacity including empty slots; count gives only the occupied ones.
		get { return _container.Count; }
	}
	
	public int count
	{
		get
		{
			int count = 0;
			foreach (ItemData itemData in _container)
			{
				if(itemData != null)
				{
					count++;
				}
			}
			return count;
		}
	}
	
	public bool isFull
	{
		get { return FindEmptySlot() == -1; }
	}
	
	private bool IsCorrectSlot(int slot)
	{
		return 0 <= slot && slot < maxSize;
	}
	
	private int FindEmptySlot()
	{
		for(int i = 0 ; i < maxSize ; i++ )
		{
			if (_container[i] == null)
				return i;
		}
		
		return -1;
	}
	
	public static int TypeToMask(ItemType type)
	{
		// Each ItemType value selects one bit, so value 3 gives 8.
		return 1 << (int)type;
	}
}
