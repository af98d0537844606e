// Stand-in for NGUI's UILabel: a text widget. Keeps its text, font and wrapping limits.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";
	UIFont mFont;
	int mLineWidth = 0;
	int mMaxLineCount = 0;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public UIFont font
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public int lineWidth
	{
		get { return mLineWidth; }
		set { mLineWidth = value; }
	}

	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { mMaxLineCount = value; }
	}
}
