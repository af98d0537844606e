/*
 * Shows an item tooltip through a static singleton: Awake registers the instance, and OnInit finds
 * the icon sprite, the enchantment sprite and the two labels, then parks the page at z 1000. The
 * static set fills these from an ItemData and moves the page to z -60, which In_Hide reverses.
 * Spells use their icon name directly. Other items pick a rank-based sprite. Rank 4 artifacts get
 * a combined localized name and description.
 */
using System;
using UnityEngine;

public class Ingame_UIPageTooltip : UIPage
{
	[NonSerialized] public static Ingame_UIPageTooltip _instance;
	
	private Transform _transform;
	
	public UISprite _icon;
	public UISprite _enchantment;
	
	public UILabel _name;
	public UILabel _desc;
	
	void Awake()
	{
		_instance = this;
	}
	
	void OnDestroy()
	{
		_instance = null;
	}
	
	public override void OnInit()
	{
		_transform = this.transform;
		
		_icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
		_enchantment = Utilities.FindComponent<UISprite>(_transform, "Enchantment");

		_name = Utilities.FindComponent<UILabel>(_transform, "Label - Name");
		_desc = Utilities.FindComponent<UILabel>(_transform, "Label - Desc");
		
		// This goes through the static instance, so Awake must have run before OnInit; z 1000 is
		// the same parked position that In_Hide uses.
		_instance.transform.localPosition= new Vector3 (0, 0, 1000);
	}
	
	public static void set(ItemData itemData)
	{
		// A null instance or null item makes set do nothing, so the tooltip stays where it was.
		if(_instance!=null && itemData!=null)
		{
			string IconName=itemData.GetIconName();
			int tempRank=0;
			_instance._icon.alpha=1.0f;
			if (itemData.GetItemType()==ItemType.Spell)
			{
				_instance._enchantment.alpha=0;
				_instance._icon.spriteName =IconName;	
			}
			else
			{
				// Ranks 3 and above share one sprite: an item whose ID prints as A gets A_3 at
				// rank 5 and A_1 at rank 1.
				if(itemData.rank>=3)
				{
					tempRank=3;//유니크이상은 다 같이 쓴다
				}
				else
				{
					tempRank=itemData.rank;
				}
			
			string Selected_IconName=string.Format(itemData.ID.ToString()+"_"+tempRank,"");
			_instance._icon.spriteName =Selected_IconName;
			
			//atlas check :유니크 원본인 empty로 처리해서 slot 중첩 문제 해결
			
			_instance._enchantment.alpha=0.8f;
			string selected_enchant =itemData.enchantment.ToString();
			// Both no_icon and None hide the overlay and point it at the empty sprite; any other
			// value uses Enchantment_ followed by the enchantment name.
			if(selected_enchant=="no_icon" ||selected_enchant=="None")
			{
				_instance._enchantment.alpha=0;			
				selected_enchant="empty";
			}
			else
			{
				selected_enchant=string.Format("Enchantment_"+itemData.enchantment.ToString(),"");
			}
			
			_instance._enchantment.spriteName =selected_enchant;
			}
			
			//enchantment가 있으면 이름을 합쳐서 보여줌, 인게임에서는 기존테이블의 이름들을 비교해서 합친 대사가 나옴	기존 유니크 아이템이면 enchnt가 none	
			
			if( itemData.GetItemType()==ItemType.Artifact &&  itemData.rank==4)
          {
				// The name comes from the EnchantedItem format filled with the enchantment and
				// base names, and the enchantment description is appended after a line break.
				string tempEnchantName="Enchantment_"+itemData.enchantment;
				_instance._name.text=string.Format(Localization.instance.Get ("EnchantedItem"),Localization.instance.Get(tempEnchantName) ,Localization.instance.Get(IconName));
				_instance._desc.text=Localization.instance.Get(IconName+"_Desc");
				_instance._desc.text+="\n";
				_instance._desc.text+=Localization.instance.Get(tempEnchantName+"_Desc");
		   }
		   else
		   {
				
				_instance._name.text=Localization.instance.Get(IconName);
				_instance._desc.text=Localization.instance.Get(IconName+"_Desc");
		   }
		   
		   // Moving to z -60 is what brings the filled tooltip forward.
		   _instance.transform.localPosition= new Vector3 (0, 0, -60);
		}
	}
	
	private void In_Hide()
	{
		_instance.transform.localPosition= new Vector3 (0, 0, 1000);
	}
}
