/*
 * Keeps one count per box type. Each Add method raises its own count and then rewrites all three
 * labels, and Init zeroes all three counts. Until one of them runs, the labels keep whatever text
 * they already had.
 */
using UnityEngine;

/// <summary>
/// Counts the treasure boxes opened in a treasure hunt, one label per box type.
/// </summary>
public class UiTreasureBoxCounter : MonoBehaviour
{
	public UILabel woodBoxLabel;
	public UILabel silverBoxLabel;
	public UILabel goldBoxLabel;
	
	public int woodBoxCnt = 0;
	public int silverBoxCnt = 0;
	public int goldBoxCnt = 0;
	
	public void Init()
	{
		woodBoxCnt = 0;
		silverBoxCnt = 0;
		goldBoxCnt = 0;
		ShowCount();
	}
	
	public void AddWoodBoxCnt()
	{
		woodBoxCnt++;
		ShowCount();
	}
	
	public void AddSilverBoxCnt()
	{
		silverBoxCnt++;
		ShowCount();
	}
	
	public void AddGoldBoxCnt()
	{
		goldBoxCnt++;
		ShowCount();
	}
	
	/// <summary>
	/// A label left unassigned is skipped, so its count still rises but is never shown.
	/// </summary>
	private void ShowCount()
	{
		if(woodBoxLabel != null)
			woodBoxLabel.text = woodBoxCnt.ToString();
		if(silverBoxLabel != null)
			silverBoxLabel.text = silverBoxCnt.ToString();
		if(goldBoxLabel != null)
			goldBoxLabel.text = goldBoxCnt.ToString();
	}
}
