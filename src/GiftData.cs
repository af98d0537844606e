/*
 * Holds one gift record and stores it in PlayerPrefs under keys that start with "gift data <index>
 * ". Load and Save must use the same index to reach the same keys. For Item gifts, amount holds
 * the number of items, and each item is stored under its own sub-prefix.
 */
using UnityEngine;
using System.Collections.Generic;

// 선물 데이터
public class GiftData
{
	public enum Target
	{
		Campaign,
		Collection
	}
	
	public enum Type
	{
		Cash,
		Gold,
		Item
	}
	
	public int ID;
	public Target target;
	public int year;
	public int month;
	public int day;
	public Type type;
	public int amount;
	public List<ItemData> items = new List<ItemData>();
	
	public GiftData()
	{

	}

	// Io

	public void Load(int index)
	{
		string prefix = "gift data " + index + " ";
		
		ID = PlayerPrefs.GetInt(prefix + "ID");
		target = (Target)PlayerPrefs.GetInt(prefix + "target");
		year = PlayerPrefs.GetInt(prefix + "year");
		month = PlayerPrefs.GetInt(prefix + "month");
		day = PlayerPrefs.GetInt(prefix + "day");
		type = (Type)PlayerPrefs.GetInt(prefix + "type");
		amount = PlayerPrefs.GetInt(prefix + "amount");
		
		if(type == Type.Item)
		{
			// For Item gifts, amount is the item count written by Save; item 0 of gift 3 reads
			// keys starting "gift data 3 0 ".
			for(int i = 0; i < amount; i++)
			{
				items.Add(new ItemData(prefix + i + " "));
			}
		}
	}

	public void Save(int index)
	{
		string prefix = "gift data " + index + " ";
		
		PlayerPrefs.SetInt(prefix + "ID", ID);
		PlayerPrefs.SetInt(prefix + "target", (int)target);
		PlayerPrefs.SetInt(prefix + "year", year);
		PlayerPrefs.SetInt(prefix + "month", month);
		PlayerPrefs.SetInt(prefix + "day", day);
		PlayerPrefs.SetInt(prefix + "type", (int)type);
		
		if(type == Type.Item)
		{
			// Item gifts store the list length as amount, so Load knows how many items to read
			// back.
			PlayerPrefs.SetInt(prefix + "amount", items.Count);
			for(int i = 0; i < items.Count; i++)
			{
				items[i].Save(prefix + i + " ");
			}
		}
		else
		{
			PlayerPrefs.SetInt(prefix + "amount", amount);
		}
	}

}
