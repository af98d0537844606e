/*
 * One openable reward box in the treasure-box result grid. The manager calls Init for each box,
 * which caches the child widgets once, shows a closed box sprite named after the box type and
 * prepares a hidden reward: an item icon with an amount label, or a "Gold" icon when only gold is
 * given. The first click hides the box, reveals the reward, reports its gold to the manager and
 * plays the open sound.
 */
using UnityEngine;

public class UITreasureBox : MonoBehaviour {
	private	Transform	_transform;
	
	private	UISprite	_boxIcon;
	private	UISprite	_rewardIcon;
	private	UILabel		_amount;
	
	[SerializeField]
	private	AudioClip	_openSound;
	
	private	bool		_isOpened;
	private	ItemData	_rewardItem;
	private	int			_gold;
	private	UITreasureBoxManager	_manager;
	
	public void Init (UITreasureBoxManager manager, TreasureBoxData treasureBox) {
		_manager = manager;
		
		if (_transform == null) {
			_transform = transform;
			
			_boxIcon = Utilities.FindComponent<UISprite>(_transform, "Icon - Box");
			_rewardIcon = Utilities.FindComponent<UISprite>(_transform, "Icon - Reward");
			_amount = Utilities.FindComponent<UILabel>(_transform, "Label - Amount");
		}
		
		_boxIcon.alpha = 1.0f;
		
		// The sprite name is the box type's enum name.
		_boxIcon.spriteName	= treasureBox.boxType.ToString();
		
		_rewardIcon.alpha = 0.0f;
		
		_amount.alpha = 0.0f;
		_amount.text = string.Empty;
		
		_gold = 0;
		
		_rewardItem = treasureBox.itemData;
		
		if (_rewardItem != null) {
			_rewardIcon.spriteName = _rewardItem.GetIconName();
			
			// The amount is shown only for stacks: amount 3 gives "3", amount 1 leaves the label
			// empty.
			if (_rewardItem.amount > 1) {
				_amount.text += _rewardItem.amount;
			}
		}
		else if (treasureBox.gold > 0){
			_rewardIcon.spriteName = "Gold";
			_gold = treasureBox.gold;
		}
		
		_isOpened = false;
	}
	
	void OnClick () {
		if (!_isOpened) {
			_boxIcon.alpha = 0.0f;
			
			if (_rewardItem != null) {
				_rewardIcon.alpha = 1.0f;
				_amount.alpha = 1.0f;
				
				// The three AI-part items also open a separate ancient-doll item window.
				if(_rewardItem.ID == ItemID.AncientDoll_AI_Parts_A || _rewardItem.ID == ItemID.AncientDoll_AI_Parts_B || _rewardItem.ID == ItemID.AncientDoll_AI_Parts_C)
				{
					ClGame.Instance().CreateAncientDollItemWindow(_rewardItem.ID);
				}
				
			}
			else if (_gold > 0){
				_rewardIcon.alpha = 1.0f;
			}
			
			// _gold is 0 for item boxes, so the manager still counts the open but adds no gold.
			_manager.OpenBox(_gold);
			
			audio.pitch = 1.0f;
			audio.PlayOneShot(_openSound, SettingsMan.Instance.fMinionVolumeScale);
			
			_isOpened = true;
		}
	}
}
