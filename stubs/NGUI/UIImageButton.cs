// Stand-in for NGUI's UIImageButton: a button that swaps its target sprite's name on hover and press.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	void Awake()
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
	}

	void OnHover(bool isOver)
	{
		if (enabled && target != null) target.spriteName = isOver ? hoverSprite : normalSprite;
	}

	void OnPress(bool pressed)
	{
		if (enabled && target != null) target.spriteName = pressed ? pressedSprite : normalSprite;
	}
}
