namespace Util
{
	public delegate void SuccessResultCallback(bool success);

	public delegate void ResultCallback();

	/// <summary>
	/// Index of the answer: 0 now, 1 later, 2 never, -1 closed.
	/// </summary>
	public delegate void IndexResultCallback(int index);

	/// <summary>
	/// Where the mission-complete screen continues to.
	/// </summary>
	public enum MissionCompleteContinueCallback
	{
		None,
		MeHead,
		MeTorso,
		MeLegs,
		Shop,
		Boost
	}
}
