// Stand-in for NGUI's UISlicedSprite: a nine-sliced UISprite; the slicing is drawing only.
public class UISlicedSprite : UISprite
{
}
