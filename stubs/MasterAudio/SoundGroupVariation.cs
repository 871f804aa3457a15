// Stand-in for Master Audio's SoundGroupVariation: a playing sound; it has no length here, so SoundFinished is never raised.
public class SoundGroupVariation
{
	public delegate void SoundFinishedEventHandler();

	public event SoundFinishedEventHandler SoundFinished;
}
