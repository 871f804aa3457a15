// Stand-in for Master Audio's PlaySoundResult: the variation a PlaySound call started.
public class PlaySoundResult
{
	public PlaySoundResult(SoundGroupVariation variation)
	{
		ActingVariation = variation;
	}

	public SoundGroupVariation ActingVariation { get; private set; }
}
