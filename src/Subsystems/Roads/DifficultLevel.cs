namespace Subsystems.Roads
{
	/// <summary>
	/// Block difficulty, 0 to 4: block_data gives each block one of these numbers.
	/// </summary>
	public enum DifficultLevel
	{
		VeryEasy = 0,
		Easy = 1,
		Medium = 2,
		Hard = 3,
		VeryHard = 4
	}
}
