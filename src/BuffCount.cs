using UnityEngine;

public class BuffCount : MonoBehaviour {

	public UIPageWarning _Warning_Page;

	public UILabel _countlabel;


		/// <summary>
		/// Updates the label every frame so it tracks HQ's buff count.
		/// </summary>
		public void Update()
    {
		_countlabel.text = HQ.instance.Countbuff().ToString();
    }


	public void OnClick()
	{
		_Warning_Page.Set(string.Format(Localization.instance.Get("Have_Buff"),HQ.instance.Countbuff()), Localization.instance.Get("Buff_Title"));
		_Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
	}
}
