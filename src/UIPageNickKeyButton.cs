/*
 * A keyboard key that appends its own label to a target label, capped by length, or removes the
 * target's last character.
 */
using UnityEngine;

public class UIPageNickKeyButton : UIPage {

	public UILabel _Target;
	public UILabel _Char;
	
	public void OnTyping () {
		if(_Target.text.Length < 14)
		{
			_Target.text += _Char.text;
		}
	}
	
	public void OnTypingDelete()
	{
		char[] array = _Target.text.ToCharArray();
		if(array.Length == 0)
		{
			return;
		}
		// Copies every character but the last, so "abc" becomes "ab"; empty text was already left
		// as it is.
		char[] arrayer = new char[array.Length-1];
		for(int i = 0; i < arrayer.Length; i ++)
		{
			arrayer[i] = array[i];
		}
		
		_Target.text = string.Empty;
		for(int i = 0; i < arrayer.Length; i ++)
		{
			_Target.text += arrayer[i];
		}
	}
}
