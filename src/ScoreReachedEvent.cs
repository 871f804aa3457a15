/// <summary>
/// Carries the current run score; MissionReachScore copies it into its progress through
/// GetScoreRun.
/// </summary>
public class ScoreReachedEvent : BreakLooseEvent
{
    //! Current Score in run
    private float scoreRun;

	public ScoreReachedEvent() : base() {}

    public ScoreReachedEvent Setup(float currentScore)
    {
        this.scoreRun = currentScore;

        return this;
    }

    public float GetScoreRun()
    {
        return this.scoreRun;
    }
}
