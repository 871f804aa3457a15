using System.IO;
using UnityEngine;
using Xunit;

public class DataFilesTests : ServiceTest
{
	/// <summary>
	/// Job: the data-file download. The loader asks the data host, which cannot be reached: the
	/// download ends in its error branch, writes no data file and leaves the last-update mark
	/// unset, and the game goes on with the shipped data files (main menu, daily challenges).
	/// </summary>
	[Fact]
	public void NoServerErrorPathThenShippedDataFiles()
	{
		if (InNewProcess()) return;
		CaptureLog();
		Start();
		Assert.Contains("Error: Cannot resolve destination host", Log());
		Assert.False(PlayerPrefs.HasKey(PrefsKey.LastDataFileUpdate));
		Assert.Empty(Directory.GetFiles(Constants.DATA_FILES_PATH));
		Click("DailyEventsButton");
		Assert.Contains("RewardTime=\"00:00:30\"", Session.Screen());
	}
}
