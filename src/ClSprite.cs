/*
 * Plays a flipbook animation by shifting the material's texture offset across a columns-by-rows
 * grid at framesPerSecond.
 */
using UnityEngine;
using System.Collections;

class ClSprite : MonoBehaviour
{
	public int columns = 2;
	public int rows = 2;
	public float framesPerSecond = 10;
	Renderer myRenderer;
	private Vector2 size;
	private int xOffset;
	private int yOffset;

	void Start ()
	{
		myRenderer = renderer;
		size = new Vector2 (1.0f / columns, 1.0f / rows);
		myRenderer.material.SetTextureScale ("_MainTex", size);
		StartCoroutine (updateTiling ());
	}
	
	IEnumerator updateTiling ()
	{
		yield return null;
		while (true) {
			// Steps along a row, then to the next row, then wraps; a 2 by 2 grid gives offsets
			// (0.5,0), (0,0.5), (0.5,0.5), (0,0).
			xOffset++;
			if (xOffset >= columns) {
				xOffset = 0;
				yOffset++;
			}
			if (yOffset >= rows) {
				xOffset = yOffset = 0;
			}
			myRenderer.material.SetTextureOffset("_MainTex", new Vector2(xOffset * size.x, yOffset * size.y));
			yield return new WaitForSeconds(1.0f/framesPerSecond);
		}
	}
}
