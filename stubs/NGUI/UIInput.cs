// Stand-in for NGUI's UIInput: a text field. Keeps its text and shows it on its label; the player's typing is
// the host's part (a test sets text).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;

	string mText;

	public string text
	{
		get
		{
			if (mText == null) mText = label != null ? label.text : "";
			return mText;
		}
		set
		{
			mText = value ?? "";
			if (label != null) label.text = mText;
		}
	}
}
