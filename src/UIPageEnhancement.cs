/*
 * Runs a staged item upgrade. The player first drops a target item into the hero item slot, then
 * enhancement stones, then a power scroll for rank 3 items or the AncientDoll part, and finally
 * presses the enhancement button. Each slot's replace event calls SetTargetItem,
 * SetEnhancementStone or SetPowerScroll. Each of these checks the item against rank, gold and
 * stone rules and then reveals the next slot or the button; a failed check shows a warning popup
 * and calls Reset. The three ItemData fields hold what sits in the slots, so Reset and the ResetX
 * methods can return those items to an inventory. OnUpgrade previews the result in a confirm
 * popup, and OnEnhancement applies it, saves, and clears every slot, with the static UIPageTooltip
 * step flags tracking which slot comes next.
 */
using UnityEngine;


public class UIPageEnhancement : UIPage
{
	[SerializeField] private UIPageWarning _warningPage						= null;
	[SerializeField] private UIPageWarningAndStore _warningAndStorePage		= null;
	[SerializeField] private UIPageItemUpgradeConfirm _upgradeConfirmPage	= null;
	/// <summary>
	/// Public because other code reaches it; OnInit registers its ReplaceEventListener on all three
	/// slots, and OnDisablePage and OnEnhancement rebuild it.
	/// </summary>
	[SerializeField] public UIInventory _playerInventory					= null;
	[SerializeField] private UIPageDialog _dialogPage					= null;
	
	private Transform _transform							= null;
	private UILabel _requiredGold						= null;
	private UIHeroItemSlot _heroItemSlot				= null;
	private UIEnhancementStoneSlot _enhancementStoneSlot= null;
	private UIPowerScrollSlot _powerScrollSlot= null;
	private UIEnhancementResult _enhancementResult		= null;
	private Transform _enhancementButton				= null;
	
	/// <summary>
	/// Items currently placed in the three slots; while set, they are out of any inventory until
	/// Reset or a ResetX method puts them back.
	/// </summary>
	private ItemData _targetItemData					= null;
	private ItemData _enhancementStoneItemData			= null;
	private ItemData _powerScrollItemData			= null;
	
	
	public override void OnInit()
	{
		// _transform doubles as an initialized flag, so lookups and listener registration happen
		// only once per page instance even if OnInit runs again.
		if (_transform == null)
		{
			_transform							= transform;
			_requiredGold						= Utilities.FindComponent<UILabel>(_transform, "Label - Required Price");
			_heroItemSlot						= Utilities.FindComponent<UIHeroItemSlot>(_transform, "Slot - Hero Item");
			_heroItemSlot.AddReplaceEventListener(SetTargetItem);
			_heroItemSlot.AddReplaceEventListener(_playerInventory.ReplaceEventListener);
			_enhancementStoneSlot				= Utilities.FindComponent<UIEnhancementStoneSlot>(_transform, "Slot - Enhancement Stone");
			_enhancementStoneSlot.AddReplaceEventListener(SetEnhancementStone);
			_enhancementStoneSlot.AddReplaceEventListener(_playerInventory.ReplaceEventListener);
			_powerScrollSlot				= Utilities.FindComponent<UIPowerScrollSlot>(_transform, "Slot - Power Scroll");
			_powerScrollSlot.AddReplaceEventListener(SetPowerScroll);
			_powerScrollSlot.AddReplaceEventListener(_playerInventory.ReplaceEventListener);
			_enhancementButton					= Utilities.Find(_transform,"Button - Enhancement");
			_enhancementResult					= Utilities.FindComponent<UIEnhancementResult>(_transform, "Enhancement Result");
			// Reset writes to every component found above, so it must come last.
			Reset();
		}
	}
	
	private void OnEnablePage()
	{
		// Static flag shared with UIStoreInventorySlot; UIPageItemShop sets it back to false when
		// it opens.
		UIStoreInventorySlot.isEnhancement = true;
	}
	
	private void OnDisablePage()
	{
		// Slotted items are returned to inventory before the inventory view is rebuilt, so the
		// rebuilt view includes them.
		Reset();
		_playerInventory.Rebuild();
	}

	// Stage1
	private void Reset()
	{
		_requiredGold.text = Utilities.ConvertToPrice(Currency.Gold, 0);
		
		_heroItemSlot.ReplaceItem(null);
		
		// The target goes back to the inventory recorded on the item itself, while stones and
		// scrolls go to the player's inventory.
		if (_targetItemData != null)
		{
			_targetItemData.inventory.AddItem(_targetItemData);
			_targetItemData = null;
		}

		_enhancementStoneSlot.ReplaceItem(null);
		if (_enhancementStoneItemData != null)
		{
			HQ.instance.playerData.inventory.AddItem(_enhancementStoneItemData);
			_enhancementStoneItemData = null;
		}
		
		Utilities.SetActive(_enhancementStoneSlot.transform, false);
		Utilities.SetActive(_powerScrollSlot.transform, false);
		Utilities.SetActive(_enhancementButton, false);
		UIPageTooltip.step_isstone = false;

		_powerScrollSlot.ReplaceItem(null);
		if (_powerScrollItemData != null)
		{
			HQ.instance.playerData.inventory.AddItem(_powerScrollItemData);
			_powerScrollItemData = null;
		}

		Utilities.SetActive(_enhancementResult.transform, false);
		UIPageTooltip.step_ispowerscroll = false;
	}

	// Stage2 : 아이템 장착
	public void ResetTargetItem()
	{
		_requiredGold.text = Utilities.ConvertToPrice(Currency.Gold, 0);
		
		_heroItemSlot.ReplaceItem(null);
		if (_targetItemData != null)
		{
			_targetItemData.inventory.AddItem(_targetItemData);
			_targetItemData = null;
		}
		
		Utilities.SetActive(_enhancementStoneSlot.transform, false);
		Utilities.SetActive(_powerScrollSlot.transform, false);
		Utilities.SetActive(_enhancementButton, false);
		UIPageTooltip.step_isstone = false;

		Utilities.SetActive(_enhancementResult.transform, false);
		UIPageTooltip.step_ispowerscroll = false;
	}

	// Stage3 : 스톤 장착
	public void ResetEnhancementStone()
	{
		_enhancementStoneSlot.ReplaceItem(null);
		if (_enhancementStoneItemData != null)
		{
			HQ.instance.playerData.inventory.AddItem(_enhancementStoneItemData);
			_enhancementStoneItemData = null;
		}

		UIPageTooltip.step_isstone = true;
		Utilities.SetActive(_enhancementResult.transform, false);
		UIPageTooltip.step_ispowerscroll = false;
	}
	
	// Stage4 : 스크롤 장착
	public void ResetPowerScroll()
	{
		_powerScrollSlot.ReplaceItem(null);
		if (_powerScrollItemData != null)
		{
			HQ.instance.playerData.inventory.AddItem(_powerScrollItemData);
			_powerScrollItemData = null;
		}

		UIPageTooltip.step_ispowerscroll = true;
	}
	
	#region Event Listeners
	/// <summary>
	/// Handler for the hero item slot. It validates the new target and, if the target passes, shows
	/// the stone slot set to the required stone count.
	/// </summary>
	public void SetTargetItem(ItemData itemData)
	{
		Localization localization = Localization.instance;
		
		// A different target invalidates the stone and scroll: ReplaceItem(null) hands back what
		// each slot held, which goes to the player's inventory, and the SetX(null) calls clear the
		// fields and hide what follows.
		if (_targetItemData != itemData)
		{
			_requiredGold.text = Utilities.ConvertToPrice(Currency.Gold, 0);
			HQ.instance.playerData.inventory.AddItem(_enhancementStoneSlot.ReplaceItem(null));
			SetEnhancementStone(null);
			Utilities.SetActive(_enhancementStoneSlot.transform, false);
			HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
			SetPowerScroll(null);
			Utilities.SetActive(_powerScrollSlot.transform, false);
			Utilities.SetActive(_enhancementButton, false);
		}
		
		_targetItemData = itemData;
		// A null target means the slot was emptied, so the step flags and the stone and scroll
		// fields are cleared.
		if (_targetItemData == null)
		{
			HQ.instance.playerData.inventory.AddItem(_enhancementStoneSlot.ReplaceItem(null));
			_enhancementStoneItemData			= null;
			_powerScrollItemData			= null;
			UIPageTooltip.step_isstone = false;
			UIPageTooltip.step_ispowerscroll = false;
		}
		else
		{
			if (_enhancementResult.gameObject.active)
			{
				Utilities.SetActive(_enhancementResult.transform, false);
			}
			// An AncientDoll_AI_Parts_C target skips every rank, gold and stone check and goes
			// straight to showing the stone slot.
			if (_targetItemData.ID != ItemID.AncientDoll_AI_Parts_C)
			{
				// Checks run in this order: rank cap 4, gold, power scroll availability, stone
				// count. Each failure shows its own localized warning and calls Reset, which also
				// returns the target.
				if (_targetItemData.rank == 4)
				{
					_warningPage.Set(localization.Get("Enhancement_Warning_Max_Rank"));
					_warningPage.Show(UIPageRoot.ActivateOption.ShowPopup);
					Reset();
					return;
				}
				
				// Cost is looked up for rank + 1, so a rank 2 item is charged the gold listed for
				// rank 3.
				if (GetRequiredGold(itemData) > HQ.instance.playerData.gold)
				{
					_warningAndStorePage.Set(localization.Get("Enhancement_Warning_not_enough_Gold"));
					_warningAndStorePage.Show(UIPageRoot.ActivateOption.ShowPopup);
					Reset();
					return;
				}

				// A rank 3 item needs a power scroll to reach rank 4, so at least one must be in
				// the player's inventory; FindSlot gives -1 when none is found.
				if (_targetItemData.rank == 3 &&
				    HQ.instance.playerData.inventory.FindSlot(ItemType.PowerScroll) == -1)
				{
					_warningAndStorePage.Set(localization.Get("Enhancement_Warning_not_enough_PowerScroll"));
					_warningAndStorePage.Show(UIPageRoot.ActivateOption.ShowPopup);
					Reset();
					return;
				}

				int requiredAmount	= GetRequiredAmount(_targetItemData);
				
				// When the next rank needs no stones, the button shows at once, the stone slot
				// stays hidden and the gold label stays at 0.
				if (requiredAmount <= 0)
				{
					Utilities.SetActive(_enhancementButton, true);
					return;
				}
				else
				{
					int itemCounts = HQ.instance.GetEnhancementStoneCount();
				
					// Example: if 5 stones are required and 3 are owned, the stone warning shows
					// and the page resets.
					if (requiredAmount > itemCounts)
					{
						_warningAndStorePage.Set(localization.Get("Enhancement_Warning_not_enough_EnhancementStone"));
						_warningAndStorePage.Show(UIPageRoot.ActivateOption.ShowPopup);
						Reset();
						return;
					}

					// The price is shown only after every check has passed.
					_requiredGold.text = Utilities.ConvertToPrice(Currency.Gold, GetRequiredGold(_targetItemData));
				}
			}		
			
			// Reached by a target that passed the checks, or by the doll part; the stone slot gets
			// the count it needs before it is shown.
			_enhancementStoneSlot._requiredAmount	= GetRequiredAmount(_targetItemData);
			Utilities.SetActive(_enhancementStoneSlot.transform, true);
			UIPageTooltip.step_isstone = true;

		}
	}

	/// <summary>
	/// Handler for the stone slot. A null stone cascades: the scroll slot is emptied into the
	/// player's inventory and hidden, and the button is hidden. A non-null stone is kept or bounced
	/// depending on the target.
	/// </summary>
	public void SetEnhancementStone(ItemData itemData)
	{
		_enhancementStoneItemData = itemData;
		if (_enhancementStoneItemData == null)
		{
			HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
			Utilities.SetActive(_powerScrollSlot.transform, false);
			_powerScrollItemData = null;
			Utilities.SetActive(_enhancementButton.transform, false);
			HQ.ExecuteEvent(HQ.EventType.UpdateInventory);
			UIPageTooltip.step_isstone = true;
			UIPageTooltip.step_ispowerscroll = false;
			
		}
		else
		{
			// Relies on a target being set, since the stone slot is shown only by SetTargetItem. A
			// C part target accepts only a B part, which opens the scroll slot; any other item
			// goes back to the inventory.
			if (_targetItemData.ID == ItemID.AncientDoll_AI_Parts_C)
			{
				if (_enhancementStoneItemData.ID == ItemID.AncientDoll_AI_Parts_B)
				{

					Utilities.SetActive(_powerScrollSlot.transform, true);
				}
				else
				{
					HQ.instance.playerData.inventory.AddItem(_enhancementStoneSlot.ReplaceItem(null));
					_enhancementStoneItemData = null;
				}
			}
			else
			{
				// A B part placed against any other target is returned at once.
				if (_enhancementStoneItemData.ID == ItemID.AncientDoll_AI_Parts_B)
				{
					HQ.instance.playerData.inventory.AddItem(_enhancementStoneSlot.ReplaceItem(null));
					_enhancementStoneItemData = null;
				}
				else
				{
					// Too small a stack stays in the slot but opens nothing further; for example,
					// if 3 stones are needed and the stack holds 2, this returns early.
					if (itemData.amount < GetRequiredAmount(_targetItemData))
					{
						return;
					}

					// Only a rank 3 target needs the scroll step; lower ranks go straight to the
					// button.
					if (_targetItemData.rank == 3)
					{
						Utilities.SetActive(_powerScrollSlot.transform, true);
						UIPageTooltip.step_isstone = false;
						UIPageTooltip.step_ispowerscroll = true;
					}
					else
					{
						UIPageTooltip.step_isstone = false;
						Utilities.SetActive(_enhancementButton, true);
					}

				}
			}
		}
	}

	/// <summary>
	/// Handler for the scroll slot. Each rule that rejects the scroll hands it back to the player's
	/// inventory and returns, so the button stays hidden.
	/// </summary>
	public void SetPowerScroll(ItemData itemData)
	{
		_powerScrollItemData= itemData;
		
		if (_powerScrollItemData == null)
		{
			Utilities.SetActive(_enhancementButton.transform, false);
			HQ.ExecuteEvent(HQ.EventType.UpdateInventory);
			UIPageTooltip.step_isstone = true;
			UIPageTooltip.step_ispowerscroll = false;
		}
		else
		{
			if (_powerScrollItemData != null)
			{
				// A C part target accepts only an A part here, and an A part is refused for any
				// other target.
				if (_targetItemData.ID == ItemID.AncientDoll_AI_Parts_C)
				{
					if (_powerScrollItemData.ID != ItemID.AncientDoll_AI_Parts_A)
					{
						HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
						return;
					}
				}
				else
				{
					if (_powerScrollItemData.ID == ItemID.AncientDoll_AI_Parts_A)
					{
						HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
						return;
					}
				}

				// Each named scroll fits one item ID: Ravage only Sword, Apocalypse only Tome,
				// Adamant only Armor, Divinity only Robe, Flash only Boots; other scroll types
				// pass these checks.
				if (_targetItemData.ID != ItemID.Sword  && _powerScrollItemData.ID == ItemID.PowerScroll_Ravage)
				{
					HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
					return;
				}

				if (_targetItemData.ID != ItemID.Tome && _powerScrollItemData.ID == ItemID.PowerScroll_Apocalypse)
				{
					HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
					return;
				}
				
				if (_targetItemData.ID != ItemID.Armor && _powerScrollItemData.ID == ItemID.PowerScroll_Adamant)
				{
					HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
					return;
				}

				if (_targetItemData.ID != ItemID.Robe && _powerScrollItemData.ID == ItemID.PowerScroll_Divinity)
				{
					HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
					return;
				}

				if (_targetItemData.ID != ItemID.Boots && _powerScrollItemData.ID == ItemID.PowerScroll_Flash)
				{
					HQ.instance.playerData.inventory.AddItem(_powerScrollSlot.ReplaceItem(null));
					return;
				}
				
				// All checks passed, so both steps are done and the button shows.
				UIPageTooltip.step_isstone = false;
				UIPageTooltip.step_ispowerscroll = false;
				Utilities.SetActive(_enhancementButton, true);
			}
			else
			{
				UIPageTooltip.step_isstone = true;
				Utilities.SetActive(_enhancementButton, false);
			}
		}
	}
	#endregion
	
	public int GetRequiredAmount(ItemData itemData)
	{
		// Uses the table entry for the rank the item would reach, itemData.rank + 1, as
		// GetRequiredGold does.
		return HQ.instance.database.GetRequireEnhancementData(itemData.rank + 1).requireEnhancementStone;
	}
	
	public int GetRequiredGold(ItemData itemData)
	{
		return HQ.instance.database.GetRequireEnhancementData(itemData.rank + 1).requireGold;
	}

	/// <summary>
	/// Builds a preview item without changing the target: the same ID at rank + 1, or an
	/// AncientDoll_AI for the C part. OnEnhancement makes the real change and hides this popup.
	/// </summary>
	void OnUpgrade()
	{
		ItemData itemData = null;
		if (_targetItemData.ID != ItemID.AncientDoll_AI_Parts_C)
		{
			itemData	= new ItemData(_targetItemData.ID);
			itemData.rank	= _targetItemData.rank + 1;
			if (itemData.rank == 4)
			{
				// Reaching rank 4 means the target was rank 3, which SetEnhancementStone routes
				// through the scroll step, so a scroll is in place.
				itemData.enchantment	= _powerScrollItemData.enchantment;
			}
		 }
		else
		{
			itemData = new ItemData(ItemID.AncientDoll_AI);
		}
		
		_upgradeConfirmPage.Set(itemData);
		_upgradeConfirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);

		UIPageTooltip.step_isstone = false;
	}
	
	/// <summary>
	/// Applies the upgrade: gold is deducted, the rank goes up by one, and at rank 4 the
	/// enchantment is taken from the scroll. The target then goes back into its inventory and is
	/// shown in the result panel.
	/// </summary>
	void OnEnhancement()
	{
		_upgradeConfirmPage.Show(UIPageRoot.ActivateOption.Hide);

		if (_targetItemData.ID != ItemID.AncientDoll_AI_Parts_C)
		{
			HQ.instance.playerData.gold	-= GetRequiredGold(_targetItemData);
			++_targetItemData.rank;
		
		
			if (_targetItemData.rank == 4)
			{
				_targetItemData.enchantment	= _powerScrollItemData.enchantment;
			}
		
			_targetItemData.inventory.AddItem(_targetItemData);
		
			_enhancementResult.resultItemData	= _targetItemData;
			Utilities.SetActive(_enhancementResult.transform, true);
		}
		else
		{
		
			// The first C part completion unlocks the AncientDoll hero, clears
			// achievementInfos[10], posts through FBManager when _isfacebook is set, and shows the
			// dialog popup; later completions do none of this.
			if (HQ.instance.unlockAncientDoll == 0)
			{
				HQ.instance.unlockAncientDoll = 1;
				HQ.instance.collectionPlayerData.AddHeroData(HeroID.AncientDoll);
                HQ.instance.achievementInfos[10].isClear = true;
                HQ.instance.achievementInfos[10].subData = 1;

				if( CustomBuild.instance._isfacebook)
				{ 
					FBManager .PostAchievement ("Has unlocked the Ancient Doll!" , "The best mobile AOS action game!" , "http://www.studio.example/facebook_icons/achievement.jpg" );
				}

				_dialogPage.Show(UIPageRoot.ActivateOption.ShowPopup);
			}
		}
		// Gold, rank and unlock changes are saved before the view is rebuilt.
		HQ.instance.Save();

		_playerInventory.Rebuild();
		
		// What ReplaceItem returns is discarded and the fields are nulled, so the stones and
		// scroll are used up rather than returned as in Reset; in the doll path the C part is used
		// up too.
		_heroItemSlot.ReplaceItem(null);
		_enhancementStoneSlot.ReplaceItem(null);
		_powerScrollSlot.ReplaceItem(null);
		
		_targetItemData				= null;
		_enhancementStoneItemData	= null;
		_powerScrollItemData = null;
		
		Utilities.SetActive(_enhancementStoneSlot.transform, false);
		Utilities.SetActive(_powerScrollSlot.transform, false);
		Utilities.SetActive(_enhancementButton, false);
			
		_requiredGold.text			= Utilities.ConvertToPrice(Currency.Gold, 0);
		UIPageTooltip.step_isstone = false;
		UIPageTooltip.step_ispowerscroll = false;
	}
}
