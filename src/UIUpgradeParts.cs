/*
 * Shows how many range, offense and defense upgrade parts the player holds, refreshing the three
 * labels every frame while its page is enabled.
 */
using UnityEngine;

public class UIUpgradeParts : MonoBehaviour
{
    Transform _transform;
    UILabel _rangePartsAmount;
    UILabel _offensePartsAmount;
    UILabel _defensePartsAmount;
    
    /// <summary>
    /// Set by OnEnablePage and cleared by OnDisablePage. Update does nothing while it is false.
    /// </summary>
    bool _activate;
    
	// Update is called once per frame
	void Update ()
	{
	    if (_activate)
	    {
	        // Child labels are looked up on the first active frame, so nothing is searched until
	        // the page is opened.
	        if (_transform == null)
	        {
	            _transform = transform;
	            _rangePartsAmount = Utilities.FindComponent<UILabel>(_transform.FindChild("Range"), "Label - Amount");
	            _offensePartsAmount = Utilities.FindComponent<UILabel>(_transform.FindChild("Offense"), "Label - Amount");
	            _defensePartsAmount = Utilities.FindComponent<UILabel>(_transform.FindChild("Defense"), "Label - Amount");
	        }
	        
	        // Reading the counts every frame keeps the labels current after OnUpgrade spends a
	        // part.
	        _rangePartsAmount.text = HQ.instance.GetTurretUpgradePartsCount(TurretData.UpgradePart.Range).ToString();
	        _offensePartsAmount.text = HQ.instance.GetTurretUpgradePartsCount(TurretData.UpgradePart.Offense).ToString();
	        _defensePartsAmount.text = HQ.instance.GetTurretUpgradePartsCount(TurretData.UpgradePart.Defense).ToString();
	    }
	}
	
	void OnEnablePage()
	{
	    _activate = true;
	}
	
	void OnDisablePage()
	{
	    _activate = false;
	}
}
