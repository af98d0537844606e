/*
 * Shows a store minion's name, illustration, stats and skills, all derived from its MinionID. Set
 * stores the ID before OnLocalize reads it for the localized name. The illustration's sprite name
 * is chosen through CheckSpriteName, which is given a fallback name, and the ID string also keys
 * the stats and skills.
 */
using UnityEngine;

public class UIPageStoreMinionInformations : UIPage 
{
	UILabel _name;

	UISprite _illustration;
	UIMinionStoreStats _stats;
	UISkills _skills;
	MinionID _minionID;
	
	public override void OnInit()
	{
		var transform = this.transform;
		
		_name = Utilities.FindComponent<UILabel>(transform, "Label - Name");
		
		_illustration = Utilities.FindComponent<UISprite>(transform, "Illustration");
		_stats = Utilities.FindComponent<UIMinionStoreStats>(transform, "Stats");
		_skills = Utilities.FindComponent<UISkills>(transform, "Skills");
	}
	
	public void Set(MinionID minionID)
	{
		_minionID = minionID;
		
		OnLocalize(Localization.instance);
		
		var iconUri = minionID.ToString();
		_illustration.spriteName = Utilities.CheckSpriteName(_illustration, iconUri, "no_illustrations");
		_stats.Set(_minionID);
		_skills.Set(iconUri);
	}
	
	void OnLocalize(Localization localization)
	{
		_name.text = localization.Get(_minionID.ToString());
	}
}
