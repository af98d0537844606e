// Stand-in for NGUI's UITexture: a widget showing a whole texture (UIWidget.mainTexture keeps it).
public class UITexture : UIWidget
{
}
