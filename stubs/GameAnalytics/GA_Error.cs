// Stand-in for GameAnalytics' GA_Error: only its severity enum is used.
public class GA_Error
{
	public enum SeverityType
	{
		error,
		warning
	}
}
