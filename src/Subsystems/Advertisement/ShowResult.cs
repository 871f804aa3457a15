namespace Subsystems.Advertisement
{
	/// <summary>
	/// Outcome of an ad show, as a connector reports it.
	/// </summary>
	public enum ShowResult
	{
		Unavailable,
		Finished,
		Skipped,
		Success,
		Fail
	}
}
