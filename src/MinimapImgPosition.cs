/*
 * Gives other code static access to the minimap background sprite's local position and scale, and
 * to an offset equal to local y minus local scale y. Instance() returns null until Awake has run,
 * and afterwards returns the most recently awakened copy.
 */
using UnityEngine;

public class MinimapImgPosition : MonoBehaviour
{
	private static MinimapImgPosition instance = null;
	public static MinimapImgPosition Instance()
	{
		return instance;
	}

	private UISprite uiSprite;
	private Transform myTransform;
	
	void Awake()
	{
		instance = this;
		this.myTransform = transform;
		this.uiSprite = GetComponent<UISprite>();
	}

	public Vector3 GetLocalPosition()
	{
		return this.myTransform.localPosition;
	}
	
	public Vector3 GetLocalScale()
	{
		return this.myTransform.localScale;
	}
	
	public float GetScreenOffsetValue()
	{
		return myTransform.localPosition.y - myTransform.localScale.y;
	}
	
	private void UpdateMinimapBackgroundImg(string spriteName)
	{
		this.uiSprite.spriteName = Utilities.CheckSpriteName(uiSprite, spriteName, "blockImg");
		
		// Any sprite other than the fallback "blockImg" is tinted to half brightness and half
		// alpha.
		if (uiSprite.spriteName != "blockImg") {
			this.uiSprite.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		}

		this.myTransform.localScale = new Vector3( 150, 150, 1 );
	}
}
