// Stand-in for NGUI's UIBasicSprite: the base of sprites and textures, with its flip setting.
public abstract class UIBasicSprite : UIWidget
{
	public enum Flip
	{
		Nothing,
		Horizontally,
	}

	public Flip flip = Flip.Nothing;
}
