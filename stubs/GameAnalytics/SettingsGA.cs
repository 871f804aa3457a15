// Stand-in for GameAnalytics' GA.SettingsGA: takes the keys, user id and build; nothing is sent anywhere.
namespace GA
{
	public static class SettingsGA
	{
		public static string Build;

		public static void SetKeys(string gameKey, string secretKey)
		{
		}

		public static void SetCustomUserID(string customID)
		{
		}
	}
}
