/*
 * Stores a hero's ID and its fixed-size item inventory in PlayerPrefs under the caller's prefix
 * plus "hero ", so the inventory keys start with "hero inventory ". The inventory accepts only
 * hero items. The one-argument constructor loads saved data at once, and the other starts fresh.
 */
using UnityEngine;

// 용사 데이터
public class HeroData
{
	public static int MaxInventorySlot = 6;
	
	private string _prefix = "";
	private HeroID _ID;
	private Inventory _inventory;
	
	public HeroData(string prefix, HeroID ID)
	{
		_prefix = prefix + "hero ";
		_ID = ID;
		
		_inventory = new Inventory(_prefix, MaxInventorySlot);
		_inventory.SetCategory(ItemType.HeroItem);
	}
	
	public HeroData(string prefix)
	{
		_prefix = prefix + "hero ";

		_inventory = new Inventory(_prefix, MaxInventorySlot); // max 6
		_inventory.SetCategory(ItemType.HeroItem);

		Load();
	}
	
	public void Load()
	{
		_ID = (HeroID)PlayerPrefs.GetInt(_prefix + "ID");
		_inventory.Load();
	}
	
	public void Save()
	{
		PlayerPrefs.SetInt(_prefix + "ID", (int)_ID);
		_inventory.Save();
	}
	
	public void Reset()
	{
		// Only the ID key and the inventory's count key are deleted.
		PlayerPrefs.DeleteKey(_prefix + "ID");
		_inventory.Reset();
	}
	
	public HeroID ID
	{
		get { return _ID; }
	}
	
	public Inventory inventory
	{
		get { return _inventory; }
	}
}
