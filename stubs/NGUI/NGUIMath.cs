// Stand-in for NGUI's NGUIMath. ApplyHalfPixelOffset shifts by half a pixel only under Direct3D 9, which does not
// draw here, so the position comes back unchanged.
using UnityEngine;

public static class NGUIMath
{
	public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale)
	{
		return pos;
	}
}
