// Stand-in for NGUI's UIFont: a bitmap font. There are no glyph sizes here, so WrapText breaks no line by width;
// it keeps the text's own lines, at most maxLineCount of them (0 = no limit).
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle)
	{
		if (string.IsNullOrEmpty(text) || maxLineCount <= 0) return text;
		string[] lines = text.Split('\n');
		if (lines.Length <= maxLineCount) return text;
		return string.Join("\n", lines, 0, maxLineCount);
	}
}
