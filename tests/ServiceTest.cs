using System.IO;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared steps of the friends and data-file tests: the program's log, another player on the game server.
/// </summary>
public abstract class ServiceTest : GameTest
{
	private StringWriter m_Log;

	/// <summary>
	/// From here on keeps what the program logs: the stand-ins show the leaderboard and the
	/// Facebook dialogs as log lines.
	/// </summary>
	protected void CaptureLog()
	{
		m_Log = new StringWriter();
		Engine.LogWriter = m_Log;
	}

	protected string Log()
	{
		return m_Log.ToString();
	}

	/// <summary>
	/// Another player's device, signed in to Facebook, registers with the game server (the
	/// game's envelope with one FB_REGISTER package), carrying that player's best score.
	/// </summary>
	protected static void RegisterOtherPlayer(string facebookId, string name, int highScore)
	{
		string envelope = "<request facebookId=\"" + facebookId + "\" name=\"" + name + "\" highScore=\"" + highScore + "\">"
			+ "<package id=\"3\" requestId=\"1\"><accessToken>token-" + facebookId + "</accessToken></package></request>";
		using (HttpClient client = new HttpClient())
		{
			string answer = client.PostAsync(ServerUrl(), new StringContent(envelope, Encoding.UTF8)).Result.Content.ReadAsStringAsync().Result;
			Assert.Contains("<success>1</success>", answer);
		}
	}
}
