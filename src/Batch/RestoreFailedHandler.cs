namespace Batch
{
	/// <summary>
	/// Called when a feature restore fails.
	/// </summary>
	public delegate void RestoreFailedHandler(FailReason reason);
}
