/*
 * Makes a sprite follow the mouse as an item cursor. Awake registers a static instance. Start
 * caches the child sprites, the amount label and the default atlas. Update moves the object to the
 * mouse each frame. The static Set swaps in an item's icon, enchantment overlay and stack amount,
 * and Clear restores the default atlas.
 */
using UnityEngine;

public class UICursor : MonoBehaviour
{
	private static UICursor _instance;
	
	public Camera _uiCamera;
	
	private Transform _transform;
	private UISprite _icon;
	private UISprite _enchantment;
	private UILabel _amount;
	private UIAtlas _atlas;
	private string _enchantmentName;
	
	private void Awake()
	{
		_instance = this;
	}
	
	private void OnDestroy()
	{
		_instance = null;
	}

	void Start()
	{
		_transform = this.transform;
		_icon = Utilities.FindComponent<UISprite>(_transform, "Icon");
		_enchantment = Utilities.FindComponent<UISprite>(_transform, "Enchantment");
		_amount = GetComponentInChildren<UILabel>();
		
		// The starting atlas is kept so that Clear and a null item can restore it.
		_atlas = _icon.atlas;
		_enchantmentName = _icon.spriteName;
		
		// Depths 100 and 101 draw the enchantment above the icon.
		_icon.depth = 100;
		_enchantment.depth = 101;
		
		if (_uiCamera == null)
		{
			_uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}
	}
	
	void Update ()
	{
		// The cursor follows the mouse only while the icon has an atlas.
		if (_icon.atlas != null)
		{
			Vector3 mousePosition = Input.mousePosition;
			
			if (_uiCamera != null)
			{
				// Pixels become 0-to-1 viewport values, so x 480 on a 960-wide screen gives 0.5;
				// the object's z is then kept so its depth does not change.
				mousePosition.x = Mathf.Clamp01(mousePosition.x / Screen.width);
				mousePosition.y = Mathf.Clamp01(mousePosition.y / Screen.height);
				Vector3 position = _uiCamera.ViewportToWorldPoint(mousePosition);
				
				position.z = _transform.position.z;
				_transform.position = position;
				
				if (_uiCamera.isOrthoGraphic)
				{
					_transform.localPosition = NGUIMath.ApplyHalfPixelOffset(_transform.localPosition, _transform.localScale);
				}
			}
			else
			{
				// Without a camera, the pixel position is centered on the screen, so x 480 on a
				// 960-wide screen becomes 0.
				mousePosition.x -= Screen.width * 0.5f;
				mousePosition.y -= Screen.height * 0.5f;
				_transform.localPosition = NGUIMath.ApplyHalfPixelOffset(mousePosition, _transform.localScale);
			}
		}
	}
	
	public static void Clear()
	{
		// Unlike Set, this dereferences _instance directly, so it must only be called while a
		// cursor exists.
		Set(_instance._atlas, null);
	}
	
	public static void Set(UIAtlas atlas, ItemData itemData)
	{
		if (_instance != null)
		{
			if (itemData != null)
			{
				_instance._icon.atlas = atlas;
				_instance._enchantment.atlas = atlas;
				
				string name = itemData.GetIconName();
				_instance._icon.spriteName = Utilities.CheckSpriteName(_instance._icon, name, "no_icon");
				
				//normal item에선 enchnatment가 empty처리, 유물과 유니크만 보이게 처리
				if (itemData.GetItemType()!=ItemType.Artifact || itemData.rank<4)
				{
					_instance._enchantment.alpha=0;
				}
				else
				{
					string  enchantName = "Enchantment_"+itemData.enchantment;
					_instance._enchantment.spriteName = Utilities.CheckSpriteName(_instance._enchantment, enchantName, "no_icon");
					_instance._enchantment.alpha = (_instance._enchantment.spriteName=="no_icon")? 0.5f:1.0f;
				}
				
				_instance._icon.MakePixelPerfect();
				_instance._enchantment.MakePixelPerfect();
				// Only stackable item IDs show an amount; the others clear the label.
				_instance._amount.text = (ItemData.IsStackableItem(itemData.ID))? itemData.amount.ToString():string.Empty;
				// Calling Update here snaps the cursor to the mouse at once instead of on the next
				// frame.
				_instance.Update();
			}
			else
			{
				// A null item restores the default atlases and clears the amount, but it leaves
				// the sprite names as they were.
				_instance._icon.atlas = _instance._atlas;
				_instance._enchantment.atlas = _instance._atlas;
				_instance._amount.text = string.Empty;
			}
		}
	}
}
