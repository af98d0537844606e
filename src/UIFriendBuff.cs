using UnityEngine;
using System.Collections.Generic;

public class FriendBuff
{
	public string nickname = string.Empty;

	public FriendBuff(string nName)
	{
		nickname = nName;
	}
}

public class UIFriendBuff : UIPage
{
	public UIPageWarning _Warning_Page;
	public UILabel msg;

	public List<FriendBuff> listBuffs = new List<FriendBuff>();

	void Start()
	{
	}

	private void Update()
	{
		// Shows the popup while buffs are queued and hides it once the queue is empty; only the
		// front buff is shown.
		if(!isActive && listBuffs.Count > 0)
		{
			Show(UIPageRoot.ActivateOption.ShowPopup);
		}
		if(isActive && listBuffs.Count == 0)
		{
			Show(UIPageRoot.ActivateOption.Hide);
			return;
		}

		if(listBuffs.Count == 0)
		{
			return;
		}

		SetNotice(string.Format(Localization.instance.Get("Rec_Buff_Ally"), listBuffs[0].nickname));
	}

	void SetNotice(string message)
	{
		msg.text = message;
	}

	/// <summary>
	/// fbID is not stored.
	/// </summary>
	public void AddBuff(string nName, string fbID)
	{
		FriendBuff invitation = new FriendBuff(nName);
		listBuffs.Add(invitation);
	}

	/// <summary>
	/// At most ten buffs are kept; when full, a warning is shown. The front buff is removed either
	/// way, so a buff refused at the cap is lost.
	/// </summary>
	private void OnFriendBuff()
	{
		if(HQ.instance.Countbuff() < 10)
		{
			// ableslot_buffdata supplies the slot for the new buff, stamped with the current local
			// time.
			HQ.instance.buffdata[HQ.instance.ableslot_buffdata()] = new BuffData(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day,
System.DateTime.Now.Hour, System.DateTime.Now.Minute);
		}
		else
		{
			_Warning_Page.Set(string.Format(Localization.instance.Get("Rec_Buff_Max")));
			_Warning_Page.Show(UIPageRoot.ActivateOption.ShowPopup);
		}

		listBuffs.RemoveAt(0);
		HQ.instance.Savebuff();
	}
}
