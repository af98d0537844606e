/*
 * A spell slot button for the HQ camp that shows the equipped spell's icon and charge count. On
 * click it opens the spell list, or a warning when no spell is available. Rebuild runs when the
 * page is enabled and again every frame from Update. Outside Challenge mode, each rebuild also
 * merges inventory spells into an equipped spell with the same ID: it adds their amount and
 * removes the inventory item.
 */
using UnityEngine;

public class UIButtonPlacementSpell : MonoBehaviour
{
	[SerializeField] private UIPagePlacementSpells _spellListPage;
	[SerializeField] private UIPageWarning _warningPage;
	[SerializeField] private Slot _slot;

	private Transform _transform;
	private UISprite _icon;
	private UILabel _charge;

	public void Init()
	{
		if (_transform == null)
		{
			_transform = transform;
			_icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
			_charge = Utilities.FindComponent<UILabel>(_transform, "Label - Charge");
		}
	}
	
	private void OnEnablePage()
	{
		Init();
		Rebuild();
	}
	
	private void Update()
	{
		Rebuild();
	}
	
	public void Rebuild()
	{
		if (_transform != null)
		{
			if(HQ.instance.gameMode != GameMode.Challenge)
			{
				ItemData[] spells = HQ.instance.playerData.inventory.FindItems(ItemType.Spell);
				// 스펠을 장착하고 있다면 해당 갯수만큼 돌려주기
				ItemData[] equipSpells = HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ);
				for(int i = 0; i < spells.Length; ++i)
				{
					foreach(ItemData equipSpell in equipSpells)
					{
						if(spells[i].ID == equipSpell.ID && HQ.instance.gameMode != GameMode.Challenge)
						{
							HQ.instance.playerData.inventory.RemoveItem(spells[i]);
							equipSpell.amount += spells[i].amount;
						}					
					}
				}
			}
			
			ItemData _spell = HQ.instance.playerData.placement.GetSpell(Placement.CampType.HQ, (int)_slot);
			if (_spell != null)
			{
				string id = _spell.ID.ToString();
				// The colour tint marks the state: white for an equipped spell, black for an empty
				// slot.
				_icon.color = Color.white;
				_icon.spriteName = Utilities.CheckSpriteName(_icon, id, "no_icon");
				
				if (_charge != null)
				{
					_charge.text = _spell.amount.ToString();
				}
			}
			else
			{
				_icon.color = Color.black;
				if (_charge != null)
				{
					_charge.text = string.Empty;
				}
			}
		}
	}
	
	private void OnClick()
	{
		// This uses the same gate as the other placement buttons: it is allowed outside Challenge,
		// or in Challenge before the challenge starts.
		if (HQ.instance.gameMode != GameMode.Challenge || HQ.instance.challengeInfo.clearCount == ChallengeInfo.DO_NOT_START_CHALLENGE)
		{
			ItemData[] spells = HQ.instance.playerData.inventory.FindItems(ItemType.Spell);
			ItemData[] equipSpells = HQ.instance.playerData.placement.GetSpells(Placement.CampType.HQ);
			for (int i = 0; i < spells.Length; ++i)
			{
				foreach (ItemData equipSpell in equipSpells)
				{
					if (spells[i].ID == equipSpell.ID)
					{
						if (HQ.instance.gameMode != GameMode.Challenge)
						{
							HQ.instance.playerData.inventory.RemoveItem(spells[i]);
							equipSpell.amount += spells[i].amount;
						}
						else
						{
							// In Challenge the equipped amount is capped at maxChallengeSpell. For
							// example, with a cap of 3, 1 equipped and 4 in the inventory, the sum
							// of 5 exceeds the cap. So remain is 2, the equipped amount becomes 3
							// and the inventory item drops to 2.
							if (equipSpell.amount + spells[i].amount <= HQ.instance.maxChallengeSpell)
							{
								HQ.instance.playerData.inventory.RemoveItem(spells[i]);
								equipSpell.amount += spells[i].amount;
							}
							else
							{
								int remain = HQ.instance.maxChallengeSpell - equipSpell.amount;
								equipSpell.amount += remain;
								spells[i].amount -= remain;
							}
						}
					}
				}
			}
			
			// Counts the spells the player could still pick. Resurrection is never counted, and in
			// Challenge spells that are already equipped are excluded too. A count of zero shows
			// the warning instead of the list.
			int haveSpellCount = 0;
			ItemData[] inventorySpells = HQ.instance.playerData.inventory.FindItems(ItemType.Spell);
			foreach(ItemData inventorySpell in inventorySpells)
			{
				if(inventorySpell.ID != ItemID.Spell_Resurrection)
				{
					bool isEquipSpell = false;
					if(HQ.instance.gameMode == GameMode.Challenge)
					{
						foreach(ItemData equipSpell in equipSpells)
						{
							if(equipSpell.ID == inventorySpell.ID)
							{
								isEquipSpell = true;
								break;
							}
						}
					}
					
					if(!isEquipSpell)
					haveSpellCount++;
				}
			}
			
			if(haveSpellCount == 0)
			{
				_warningPage.Set(Localization.instance.Get("Warning_Placement_No_Spell"));
				_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
			}
			else
			{
				_spellListPage.Set(this);
				_spellListPage.Show(UIPageRoot.ActivateOption.ShowPopup);
			}
			// Refreshes the icon and charge after the amounts were moved above.
			Rebuild();
		}
	}
	
	public Slot slot
	{
		get
		{
			return _slot;
		}
	}
	
	public enum Slot
	{
		Primary,
		Secondary,
	}
}
