// Stand-in for NGUI's UIWidget: the base of sprites, labels and textures. Keeps its colour, alpha, depth and
// texture; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mDepth = 0;
	Texture mTexture;
	Transform mTrans;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public virtual Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Transform cachedTransform
	{
		get { if (mTrans == null) mTrans = transform; return mTrans; }
	}

	// Sizes a widget to its texture's pixels; there are no pixels here, so nothing changes.
	public virtual void MakePixelPerfect() { }
}
