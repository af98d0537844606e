/*
 * Stretches a textured strip between endpoint1 and endpoint2 every frame and animates it by
 * stepping through the rows of its texture.
 */
using UnityEngine;
using System.Collections;
 
class ClRibbonSprite : MonoBehaviour {
	public int rows = 2;
	public float framesPerSecond = 10;
	public Transform endpoint1;
	public Transform endpoint2;
	Transform myTransform;
	Renderer myRenderer;
	private Vector2 size;
	private int yOffset;

	void Start () {
		myTransform = transform;
		myRenderer = renderer;
		size = new Vector2(1,1.0f/rows);
		myRenderer.material.SetTextureScale("_MainTex", size);
		StartCoroutine (updateTiling());
	}
	
	IEnumerator updateTiling()
	{
		yield return null;
		while (true) {
			// With rows 2 the offset alternates 0.5, 0, 0.5, and so on.
			yOffset++;
			if (yOffset >= rows) {
				yOffset = 0;
			}
			myRenderer.material.SetTextureOffset("_MainTex", new Vector2(0, yOffset * size.y));
			// Copies the strip's x scale into the tiling, so endpoints 6 apart give scale 2 and
			// repeat the texture twice.
			myRenderer.material.SetTextureScale("_MainTex", new Vector2(myTransform.localScale.x,size.y));
			yield return new WaitForSeconds(1.0f/framesPerSecond);
		}
	}

	public void Update ()
	{
		Vector3 middle = (endpoint1.position + endpoint2.position) *.5f;
		middle.y += 1;
		myTransform.position = middle;
		
		Vector3 dir = endpoint2.position - endpoint1.position;

		myTransform.rotation = Quaternion.LookRotation(dir) * Quaternion.Euler (90.0f, 90.0f, 0.0f);
		// Strip length divided by 3 becomes the x scale.
		myTransform.localScale = new Vector3 (dir.magnitude/3.0f, myTransform.localScale.y, myTransform.localScale.z);
	}
}
