// Stand-in for GameAnalytics' GA.API event calls (Design, Error, User, Business): each event goes to GA_Queue.Events.
namespace GA.API
{
	/// <summary>
	/// Events only go into GA_Queue.Events and the log; the SDK submits them to its servers.
	/// </summary>
	public static class Design
	{
		public static void NewEvent(string eventName)
		{
			GA_Queue.Add("Design " + eventName);
		}

		public static void NewEvent(string eventName, float eventValue)
		{
			GA_Queue.Add("Design " + eventName + " " + eventValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public static class Error
	{
		public static void NewEvent(GA_Error.SeverityType severity, string message)
		{
			GA_Queue.Add("Error " + severity + " " + message);
		}
	}

	public static class User
	{
		public static void NewUser(GA_User.Gender gender, int? age, int? friendCount)
		{
			GA_Queue.Add("User " + gender + " " + age + " " + friendCount);
		}
	}

	public static class Business
	{
		public static void NewEvent(string eventName, string currency, int amount)
		{
			GA_Queue.Add("Business " + eventName + " " + currency + " " + amount);
		}
	}
}
