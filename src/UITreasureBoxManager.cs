/*
 * Builds the treasure-box reward screen. SetTreasureBoxes clones the template once per data entry
 * under a grid, initialises each clone with this manager and shows the starting gold. Each box
 * reports its opening through OpenBox, which adds its gold to the running total and counts the
 * opens; the OK button appears once every box is open. Init is safe to call repeatedly, so Start
 * and SetTreasureBoxes can run in either order.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureBoxData
{
	public	SpawnTreasureBoxManager.TREASUREBOXTYPE	boxType;
	public	ItemData	itemData;
	public	int			gold;
}

public class UITreasureBoxManager : MonoBehaviour {
	[SerializeField]
	private	UITreasureBox	_template;
	
	private	Transform		_transform;
	
	private	UIGrid			_grid;
	
	private	UILabel			_gold;
	
	/// <summary>
	/// Only the count of entries is used, as the number of opens needed before OK is shown.
	/// </summary>
	private List<TreasureBoxData>	_boxUIs	= new List<TreasureBoxData>();
	
	private	Transform		_OKButton;

	private	int			_boxOpenCount;
	
	private int			_goldCount;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public void Init () {
		if (_transform == null) {
			_transform = transform;
			
			_grid = Utilities.FindComponent<UIGrid>(_transform, "Grid");
			
			_gold = Utilities.FindComponent<UILabel>(_transform, "Label - Gold");
			
			_OKButton = Utilities.Find(_transform, "Button - OK");
		}
	}
	
	public void SetTreasureBoxes(TreasureBoxData[] boxes, int baseGold) {
		Init();
		
		_goldCount = 0;
		_boxOpenCount = 0;
		_boxUIs.Clear();
		
		for (int i = 0; i < boxes.Length; i++) {
			GameObject box = NGUITools.AddChild(_grid.gameObject, _template.gameObject);
			
			// Names the clones "Box 00", "Box 01" and so on.
			box.name = string.Format("Box {0:D2}", i);

			box.transform.localPosition = Vector3.zero;	
			box.transform.localScale = Vector3.one;
			
			UITreasureBox boxControl = box.GetComponent<UITreasureBox>();
			
			boxControl.Init(this, boxes[i]);
			_boxUIs.Add(boxes[i]);
		}
		
		_grid.Reposition();
		
		// The total starts at baseGold; with baseGold 100 and boxes holding 50 and 0 gold, the
		// label ends at the formatted 150.
		_goldCount = baseGold;
		_gold.text = GetGoldText();
		
		// With no boxes there is nothing to open, so the OK button starts shown.
		Utilities.SetActive(_OKButton, (boxes.Length == 0) );
	}
	
	public void OpenBox (int addGold) {
		_goldCount += addGold;
		_gold.text = GetGoldText();
		
		_boxOpenCount++;
		
		// Each box reports only once, so the count reaches the box total exactly when the last box
		// is opened.
		if (_boxOpenCount == _boxUIs.Count)
			Utilities.SetActive(_OKButton, true);
	}
	
	private string GetGoldText () {
		return string.Format("+ {0}", Utilities.ConvertToStringAddComma(_goldCount)); 
	}
}
