// Stand-in for NGUI's UIGrid: Reposition places nothing.
public class UIGrid : UIWidgetContainer
{
	public virtual void Reposition()
	{
	}
}
