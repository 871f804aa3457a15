using System.Collections.Generic;
using GameServer;
using Xunit;

public class ServerTests : GameTest
{
	/// <summary>
	/// Job: the game server. The first start registers the installation; a finished run is uploaded
	/// and, once the server has it, removed from the saved runs. A restart neither registers again nor
	/// finds the run.
	/// </summary>
	[Fact]
	public void InstallationRegisteredOnceAndRunsUploadedThenRemoved()
	{
		if (InNewProcess()) return;
		StartServer();
		Start();
		Assert.True(WaitUntil(() => BaseData.playerConfig.InstallationID == 1));
		// Up to the frame the run ends, which sends it, so the saved run is read before the answer comes.
		Click("PlayButton");
		StepUntilRunEnds();
		Assert.Single(BaseData.runs.GetAll());
		Assert.True(WaitUntil(() => BaseData.runs.GetAll().Count == 0));
		NewProcess(nameof(Restart));
	}

	private void Restart()
	{
		Start();
		Assert.Empty(BaseData.runs.GetAll());
		// A second registration would be answered within this half second, with id 2.
		WaitUntil(() => false, 0.5f);
		Assert.Equal(1, BaseData.playerConfig.InstallationID);
	}

	/// <summary>
	/// Rule: a send fails, calling back once with false, when the server cannot be reached (the
	/// installation then stays unregistered) and when its answer to a request is an error: the
	/// Facebook registration of a player with no Facebook id. The other request of that batch
	/// still gets its answer.
	/// </summary>
	[Fact]
	public void SendFailsOnceOnNoServerOrErrorAnswer()
	{
		if (InNewProcess()) return;
		Start();
		GameClient client = Session.Game.gameClient;
		List<bool> sends = new List<bool>();
		List<int> installations = new List<int>();
		client.Add(new RequestInstallation("device", "model", id => { installations.Add(id); return true; }));
		client.Send(success => { sends.Add(success); return success; });
		Assert.True(WaitUntil(() => sends.Count > 0));
		Session.Frames(0.2f);
		Assert.Equal(new[] { false }, sends);
		Assert.Empty(installations);
		Assert.Equal(0, BaseData.playerConfig.InstallationID);

		StartServer();
		bool registered = false;
		client.Add(new RequestFbRegister("", "", ok => registered = true));
		client.Add(new RequestInstallation("device", "model", id => { installations.Add(id); return true; }));
		client.Send(success => { sends.Add(success); return success; });
		Assert.True(WaitUntil(() => sends.Count > 1));
		Session.Frames(0.2f);
		Assert.Equal(new[] { false, false }, sends);
		Assert.False(registered);
		Assert.Equal(new[] { 1 }, installations);
	}
}
