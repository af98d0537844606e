/*
 * Swaps a button between its normal and pressed sprite names and can recolour its label. With
 * _mainLeaf set, Update copies that object's active state into the pressed look every frame, which
 * overrides press events. Without it and with _OneAppear, the look follows press and release, and
 * a click returns it to normal.
 */
using UnityEngine;

public class UIButtonPressedButton : MonoBehaviour
{
	private Transform _transform;
	[SerializeField]
	private Transform	_mainLeaf;
	[SerializeField]
	private UISprite	_Sprite;
	[SerializeField]
	private UILabel		_Label;
	[SerializeField]
	private	string		_ButtonNormal;
	[SerializeField]
	private string		_ButtonPressed;

	[SerializeField]
	private bool		_OneAppear;

	[SerializeField]
	private	bool		_ColorRevert;
	[SerializeField]
	private	bool		_isblack = true;
	private	bool		_hasHover;
	private	bool		_hasPressed;

	private bool _hasAble;

	private void Start()
	{
		_hasHover = false;
		_hasPressed = false;
		
		if(_transform == null)
		{
			_transform	= transform;
		}
		Rebuild();
	}

	private void Update()
	{
		if(_mainLeaf != null)
		{
			_hasAble = _mainLeaf.gameObject.active;
			if(_hasAble)
			{
				_hasPressed = true;
				Rebuild();
			}else{
				_hasPressed = false;
				Rebuild();
			}
		}
	}

	void OnPress(bool isDown)
	{
		if(isDown){
			_hasPressed = true;
			// A press always sets _hasPressed, but the sprite is redrawn only in the no-leaf,
			// _OneAppear mode.
			if(_mainLeaf==null && _OneAppear){
				_hasPressed = true;
				Rebuild();
			}
		}else{
			if(_mainLeaf==null && _OneAppear){
				_hasPressed = false;
				Rebuild();
			}
		}
	}

	void OnClick()
	{
		if(_OneAppear){
			_hasPressed = false;
			Rebuild();
		}
	}

	void Rebuild()
	{
		if(_hasPressed){
			if(_Sprite != null){
				_Sprite.spriteName = _ButtonPressed;
			}
			if(_Label != null){
				// The label colour changes only with _ColorRevert: black in both states when
				// _isblack, otherwise white when pressed and a light tan when normal.
				if(_ColorRevert){
					if( _isblack == true ){
						_Label.color = new Color(0f/255f, 0f/255f, 0f/255f);
					}else{
						_Label.color = new Color(255f/255f, 255f/255f, 255f/255f);
					}
				}
			}
		}else{
			if(_Sprite != null){
				_Sprite.spriteName = _ButtonNormal;
			}
			if(_Label != null){
				if(_ColorRevert){
					if( _isblack == true ){
						_Label.color = new Color(0f/255f, 0f/255f, 0f/255f);
					}else{
						_Label.color = new Color(0.811f, 0.647f, 0.47f, 1f);
					}
				}
			}
		}


	}
}
