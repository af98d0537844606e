/*
 * Dialogue box with an optional portrait, speaker name and text. Set fills it and either shows the
 * text at once or starts a typewriter reveal that Update advances one character at a time; ShowAll
 * ends the reveal and shows the skip label, after which isDone is true.
 */
using UnityEngine;

public class UIDialog : MonoBehaviour
{
	UISprite _portrait;
	UILabel _name;
	UILabel _script;
	UILabel _skip;
	Transform _transform;
	
	string _text;
	bool _showText;
	int _offset;
	float _nextChar;
	
	/// <summary>
	/// How many characters to show per second.
	/// </summary>

	public int _charsPerSecond = 40;

void Update () {
        if (_showText)
        {
            if (_offset < _text.Length)
            {
                if (_nextChar < Time.time)
                {
                    // The rate is clamped to at least 1 so the division is defined; at 40 per
                    // second each character waits 0.025 s, and after '.', '!', '?' or a newline
                    // four times that, 0.1 s.
                    _charsPerSecond = Mathf.Max(1, _charsPerSecond);
                    char c = _text[_offset];
                    float delay = 1f / _charsPerSecond;
                    if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
                    _nextChar = Time.time + delay;
                    _script.text = _text.Substring(0, ++_offset);
                }
            }
            else ShowAll();
        }
    }

	
	/// <summary>
	/// Save this NPC talk.
	/// </summary>

	public void Set (string portraitName, string name, string text, bool typewriterEffect)
	{
		// Child lookups run only on the first call and are cached.
		if (_transform == null)
		{
			_transform		= transform;
			_portrait		= Utilities.FindComponent<UISprite>(_transform, "Sprite - Portrait");
			_name			= Utilities.FindComponent<UILabel>(_transform, "Label - Name");
			_script			= Utilities.FindComponent<UILabel>(_transform, "Label - Text");
			_skip			= Utilities.FindComponent<UILabel>(_transform, "Label - Skip");
		}
		
		Localization loc = Localization.instance;
		
		bool showHeader = (!string.IsNullOrEmpty(portraitName) || !string.IsNullOrEmpty(name));
		Utilities.SetActive(_portrait.transform.parent, showHeader);
		Utilities.SetActive(_name.transform.parent, showHeader);
		
		if (showHeader)
		{
			_portrait.spriteName = portraitName;
			_name.text = name;
		}
		
		_showText = !string.IsNullOrEmpty(text);
		Utilities.SetActive(_script.transform.parent, _showText);
		Utilities.SetActive(_skip.transform, false);
		
		if (_showText)
		{
			_script.text = _text = text;
			
			if (typewriterEffect)
			{
				// The text is wrapped to the label width beforehand, so revealed prefixes break
				// lines where the full text will.
				_text = _script.font.WrapText(_script.text, _script.lineWidth / _script.cachedTransform.localScale.x, _script.maxLineCount, false, UIFont.SymbolStyle.None);
				_script.text = string.Empty;
				_offset = 0;
				// A zero next-character time lets the first character appear on the next Update.
				_nextChar = 0f;
			}
			else ShowAll();
		}
	}
	
	/// <summary>
	/// Finish the talk by immediately showing all the text.
	/// </summary>

	public void ShowAll ()
	{
		if (_showText)
		{
			_script.text = _text;
			_showText = false;
			Utilities.SetActive(_skip.transform, true);
		}
	}

	/// <summary>
	/// Is this NPC talk over?
	/// </summary>

	public bool isDone
	{
		get
		{
			return !_showText;
		}
	}
}
