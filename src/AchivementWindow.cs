/*
 * Fills the description label with localized achievement text, inserting the achievement and
 * inventory names.
 */
using UnityEngine;

public class AchivementWindow : MonoBehaviour
{
	public UILabel achivementDest;
	
	public void SetText( string achivementName, string inventoryName )
	{
		achivementDest.text = string.Format( Localization.instance.Get( "AchievementsWindowDesc" ), achivementName, inventoryName );
	}
}
