/*
 * Shows a clan's melee and ranged illustrations, and a click opens the clan selection page as a
 * popup for that clan. Init caches the two sprites on its first call and can be called again to
 * show another clan. OnClick passes whichever clan was last given to Init.
 */
using UnityEngine;

public class UIClan : MonoBehaviour
{
	public UIPageClanSelect _clanSelectPage = null;
	
	private Transform _transform = null;
	private UIDatabase.Clan _clan = null;
	private UISprite _illustrationMelee = null;
	private UISprite _illustrationRange = null;
	
	public void Init( UIDatabase.Clan clan )
	{
		if( _transform == null )
		{
			_transform = transform;
			
			_illustrationMelee = Utilities.FindComponent<UISprite>( _transform, "Illustration - Melee" );
			_illustrationRange = Utilities.FindComponent<UISprite>( _transform, "Illustration - Range" );
		}
		
		_clan = clan;

		// A null clan leaves the sprites with their previous names, but _clan is still cleared.
		if( _clan != null )
		{
			// The sprite name comes from the clan's unit ID, with no_illustrations passed as the
			// fallback argument.
			_illustrationMelee.spriteName = Utilities.CheckSpriteName( _illustrationMelee, _clan.meleeID.ToString(), "no_illustrations" );
			_illustrationRange.spriteName = Utilities.CheckSpriteName( _illustrationRange, _clan.rangeID.ToString(), "no_illustrations" );
		}
	}
	
	private void OnClick()
	{
		_clanSelectPage.Set( _clan );
		_clanSelectPage.Show( UIPageRoot.ActivateOption.ShowPopup );
	}
}
