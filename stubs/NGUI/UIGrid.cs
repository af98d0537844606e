// Stand-in for NGUI's UIGrid: lays its active children out in cells, ordered by name (the pages name their items
// "{0:D2} - id" so that name order is list order), row by row (Horizontal) or column by column (Vertical),
// maxPerLine to a line (0 = one line).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
		{
			if (child != null && child.gameObject.active) list.Add(child);
		}
		// OrderBy is stable: equal names keep their child order.
		List<Transform> sorted = list.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();

		int x = 0;
		int y = 0;
		foreach (Transform t in sorted)
		{
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
