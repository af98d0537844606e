/*
 * Keeps a label in sync with HQ's max training boost count. It is set in Start and again on every
 * UpdateInventory event until the object is destroyed.
 */
using UnityEngine;

public class UITrainingMaxBoostCount : MonoBehaviour
{
	private UILabel _label;

	private void Start()
	{
		this._label = this.GetComponent<UILabel>();
		this.Reset();
		HQ.RegistEvent(HQ.EventType.UpdateInventory, new HQ.EventListener(this.Reset));
	}
	
	private void OnDestroy()
	{
		HQ.RemoveEvent(HQ.EventType.UpdateInventory, new HQ.EventListener(this.Reset));
	}

	public void Reset()
	{
		_label.text = HQ.instance.GetTrainingMaxBoostCount().ToString();
	}
}
