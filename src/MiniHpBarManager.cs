/*
 * Drives a small HP bar made of a slider, a bar sprite and a child group of separator lines. Init
 * must run first, because every other method uses the slider, the "HpBar" sprite and the
 * "SeparateGroup" child that it finds. SetHpMax stores a new maximum, and InitSeparateLine then
 * rebuilds one separator per baseSeparateGap of HP. The team methods only swap the bar's sprite
 * and tint.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniHpBarManager : UnitHpBarManager
{
	private const float heroHpBarMaxWidth = 77f;
	private UISlider uiSlider;
	private UISprite hpBarSprite;
	private Transform separateGroupTransform;
	
	public float hpMax = 400;
	private float beforeHpMax;
	public int separateLineMax = 40;
	public float baseSeparateGap = 100f;
	private int hpDepth = 0;
	
	private int beforeShowSeparateLine = 0;

	private List<GameObject> listSeparateLine = new List<GameObject>();
	
	public override void Init ()
	{
		this.myTransform = this.transform;
		
		// 생성
		this.separateGroupTransform = this.myTransform.FindChild("SeparateGroup");
		this.uiSlider = GetComponent<UISlider>();
		this.hpBarSprite = myTransform.FindChild("HpBar").GetComponent<UISprite>();
	}
	
	public override void UpdateHpBar( float percent )
	{
		this.uiSlider.sliderValue = percent;
	}
	
	public void ApplyRedTeamHpBar()
	{
		this.hpBarSprite.spriteName = "square";
		this.hpBarSprite.color = new Color( 0.8235f, 0.388235f, 0.5f, 1f );
	}
	
	public void ApplyBlueTeamHpBar()
	{
		this.hpBarSprite.spriteName = "green_gauge";
		this.hpBarSprite.color = new Color( 1f, 1f, 1f, 1f );
	}
	
	public void SetHpMax( int _hpMax )
	{
		this.hpMax = _hpMax;
	}
	
	public void InitSeparateLine()
	{
		// beforeHpMax starts at 0, so the first call with a nonzero maximum always builds the
		// lines.
		if( this.beforeHpMax == this.hpMax )
			return;
		
		this.beforeHpMax = this.hpMax;
		
		this.listSeparateLine.Clear();
		// 기존 인스턴싱된 구분선 삭제.
		foreach( Transform trans in this.separateGroupTransform )
			GameObject.Destroy( trans.gameObject );
		
		
		// This local hides the field of the same name. For example, hpMax 400 and gap 100 give 4
		// sections, each 77/4 = 19.25 wide, and the loop places 3 lines at x 19.25, 38.5 and
		// 57.75. With hpMax below 100 the count is 0 and no line is created.
		int separateLineMax = (int)(hpMax / baseSeparateGap);
		
		// 전체 길이를 separateLineMax으로 나눈 값.
		float gap = heroHpBarMaxWidth / separateLineMax ;
		
		for( int i = 1; i < separateLineMax; i++ )
		{
			// 구분선을 연속적으로 생성
			GameObject obj = (GameObject)Instantiate( Resources.Load( "SeparateLine" ) );
			UISprite sprite = obj.GetComponent<UISprite>();
			sprite.depth = this.hpDepth + 1;
			Transform trans = obj.transform;
			trans.parent = this.separateGroupTransform;
			trans.localScale = new Vector3( 1, 6, 1 );
			trans.localPosition = new Vector3( gap * i, 0, -1 );
			this.listSeparateLine.Add( obj );
		}
		
		UpdateHpSeparateLine(0.9999999f);
	}
	
	private void UpdateHpSeparateLine( float percent )
	{
		// For example, with 3 lines and a percent of 0.9999999, (int)2.9999997 + 1 = 3, so all
		// lines show; a percent of 0 shows 1. The clamp keeps the count at most the list size.
		int showSeparateLine = (int)(this.listSeparateLine.Count * percent) + 1;

		if( showSeparateLine > this.listSeparateLine.Count )
			showSeparateLine = this.listSeparateLine.Count;
		
		if( this.beforeShowSeparateLine == showSeparateLine )
			return;
		
		this.beforeShowSeparateLine = showSeparateLine;
		
		foreach( GameObject obj in this.listSeparateLine )
			obj.active = false;
		
		for( int i = 0; i < showSeparateLine; i++ )
			this.listSeparateLine[i].active = true;
	}
	
	public void UpdateMiniBarScaleByHpMax( float _hpMax )
	{
		float baseLocalScale = myTransform.localScale.x;
		
		// For example, with x scale 1 and a maximum of 100, size is 0.5. Only a maximum below 200
		// shrinks the bar, and y and z are then set to the old x scale.
		float size = baseLocalScale * ( _hpMax / 200f );
		
		if( size < baseLocalScale )
		{
			this.myTransform.localScale = new Vector3( size, baseLocalScale, baseLocalScale );
		}
	}
}
