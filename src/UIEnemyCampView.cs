/*
 * Displays one enemy camp: its hero portrait and inventory, the minion portraits found under the
 * Minions child, and popups with hero or minion details. Set calls Init itself, which caches the
 * children once and sorts the minion sprites by name so that list position matches the minion
 * array index. The frame and slot name are hidden only when the camp has neither a hero nor any
 * minions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIEnemyCampView : MonoBehaviour 
{
	[SerializeField] private UIPageHeroInformations _heroInformationsPage = null;
	[SerializeField] private UIPageMinionInformations _minionInformationsPage = null;
	
	private Transform _transform = null;
	private UISprite _frame = null;
	private UILabel _slotName = null;
	private UISprite _hero = null;
	private Transform _informationButton = null; 
	/// <summary>
	/// Minion portrait sprites, sorted by GameObject name after Init; slot i shows _minionDatas[i].
	/// </summary>
	private List<UISprite> _minions = new List<UISprite>();
	
	private HeroData _heroData = null;
	private MinionData[] _minionDatas = null;
	
	private UIInventory _heroInventory = null;
	
	private void Init()
	{
		if( _transform == null )
		{
			_transform = transform;
			_frame = Utilities.FindComponent<UISprite>( _transform, "Frame" );
			_slotName = Utilities.FindComponent<UILabel>( _transform, "Label - Slot Name" );
			_hero = Utilities.FindComponent<UISprite>( Utilities.Find( _transform, "Hero" ), "Illustration" );
			_informationButton = Utilities.Find( _transform, "Button - Informations" );
			_minions.AddRange( Utilities.Find( _transform, "Minions" ).GetComponentsInChildren<UISprite>() );
			
			// Six portraits are expected. Having fewer only logs a warning, and setup continues.
			if( _minions.Count < 6 ) 
			{
					Debug.LogWarning( "Error! Enemy minion portrait slots(" + ( 6 - _minions.Count ) + ") is not enough!" );
			}
			// Names compare as strings, so single-digit suffixes stay in numeric order, but a
			// suffix of 10 would sort before 2.
			_minions.Sort(
				delegate( UISprite lhs, UISprite rhs )
				{
					return lhs.name.CompareTo( rhs.name );
				}
			);
			
			_heroInventory = Utilities.FindComponent<UIInventory>( _transform, "Hero Inventory" );
		}
	}
	
	private void OnHeroInformations()
	{
		if( _heroInformationsPage != null )
		{
			_heroInformationsPage.Set( _heroData );
			_heroInformationsPage.Show( UIPageRoot.ActivateOption.ShowPopup );
		}
	}
	
	private void OnMinionInformations( GameObject go )
	{
		// The clicked object's name is split on spaces, and its second word is parsed as the
		// minion index. For example, a name of "Minion 3" opens _minionDatas[3]. A second word
		// that is not a number makes Convert.ToInt32 throw.
		string[] separator = go.name.Split( new Char[] {' '} );
		
		if( separator.Length > 1 )
		{
			int index = Convert.ToInt32( separator[1] );
			// Indexes past the end of the current minion array are ignored.
			if( index < _minionDatas.Length )
			{
				_minionInformationsPage.Set( _minionDatas[index] );
				_minionInformationsPage.Show( UIPageRoot.ActivateOption.ShowPopup );
			}
		}
	}
	
	public void Set( HeroData heroData, MinionData[] minionDatas )
	{
		Init();
		
		_heroData = heroData;
		_minionDatas = minionDatas;
		
		// Example: a hero with no minions, or minions with no hero, both keep the frame visible.
		if( _heroData == null && ( _minionDatas == null || _minionDatas.Length == 0 ) )
		{
			_frame.alpha = 0.0f;
			_slotName.alpha = 0.0f;
		}
		else
		{
			_frame.alpha = 1.0f;
			_slotName.alpha = 1.0f;
		}
		
		if( _heroData == null )
		{
			_hero.alpha = 0.0f;
			
			Utilities.SetActive( _informationButton, false );
			_heroInventory.inventory = null;
		}
		else
		{
			_hero.alpha = 1.0f;
			_hero.spriteName = _heroData.ID.ToString();
			
			Utilities.SetActive( _informationButton, true );
			_heroInventory.inventory = _heroData.inventory;
		}
		
		// All portraits are hidden first, so slots beyond the new array stay empty.
		for( int i = 0; i < _minions.Count; ++i )
		{
			_minions[i].alpha = 0.0f;
		}
		
		if( _minionDatas != null )
		{
			// The array must not be longer than the number of portrait sprites, since slot i is
			// indexed directly.
			for( int i = 0; i < _minionDatas.Length; ++i )
			{
				_minions[i].alpha = 1.0f;
				_minions[i].spriteName = _minionDatas[i].ID.ToString();
			}
		}
	}
}
