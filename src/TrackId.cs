/// <summary>
/// Numbers three tracks 0 to 2, with -1 set aside as All.
/// </summary>
public enum TrackId {
	All = -1,
	Left = 0,
	Center = 1,
	Right = 2,
}
