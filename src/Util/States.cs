/*
 * Game states from loading through play, pause and death.
 */
namespace Core {
	public enum States {
		Loading = 0,
		MainMenu = 1,
		PreparingToRun = 2,
		Running = 3,
		RunningTutorial = 4,
		RunningInBase = 5,
		Pause = 6,
		PauseTutorial = 7,
		Unpausing = 8,
		Dying = 9,
		Dead = 10,
		/// <summary>
		/// Length equals the count of states above.
		/// </summary>
		Length = 11,
	}
}
