// Stand-in for NGUI's UIProgressBar: holds its value and its foreground widget.
public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;
	public float value = 1f;
}
