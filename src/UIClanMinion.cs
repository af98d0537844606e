/*
 * Shows a minion card with its upper-cased localized name, illustration and stats. It also opens
 * the store minion information page as a popup for that minion. Set stores the ID first, because
 * OnLocalize and OnInformation both read _minionID rather than taking it as an argument.
 */
using UnityEngine;

public class UIClanMinion : MonoBehaviour 
{
	public UIPageStoreMinionInformations _minionInformationsPage = null;
	
	private UISprite _illustration;
	private UILabel _name;
	private UIClanMinionStats _stats;
	private MinionID _minionID;
	
	private void Awake()
	{
		Transform current = transform;
		
		_illustration = Utilities.FindComponent<UISprite>( current, "Illustration" );
		_name = Utilities.FindComponent<UILabel>( current, "Label - Name" );
		_stats = Utilities.FindComponent<UIClanMinionStats>( current, "Stats" );
	}
	
	public void Set( MinionID minionID )
	{
		_minionID = minionID;
		
		// Refreshes the name now. A later call with a localization re-reads the stored ID the same
		// way.
		OnLocalize( Localization.instance );
		
		string id = _minionID.ToString();
		
		// The sprite is named after the minion ID, with no_illustrations as the fallback argument.
		_illustration.spriteName = Utilities.CheckSpriteName( _illustration, id, "no_illustrations" );
		_stats.Set( _minionID );
	}
	
	private void OnLocalize( Localization localization )
	{
		string id = _minionID.ToString();
		
		_name.text = localization.Get( id ).ToUpper();
	}
	
	private void OnInformation()
	{
		_minionInformationsPage.Set( _minionID );
		_minionInformationsPage.Show( UIPageRoot.ActivateOption.ShowPopup );
	}
}
