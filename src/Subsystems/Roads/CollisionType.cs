/*
 * None is the first value, so it is the enum's default.
 */
namespace Subsystems.Roads
{
	public enum CollisionType
	{
		None,
		Front,
		Deadly,
		Left,
		Right,
		Up,
		Down,
		Bump
	}
}
