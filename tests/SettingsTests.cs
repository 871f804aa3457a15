using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	/// <summary>
	/// Job: settings. Sound and music off, the hand changed and the language switched show at once and
	/// again when the screen is opened anew; the privacy and credits links open; the Facebook button
	/// logs out and hides itself.
	/// </summary>
	[Fact]
	public void SoundLanguageHandLinksAndFacebookLogout()
	{
		if (InNewProcess()) return;
		Start();
		Click("FriendsButton");
		Click("FacebookLoginButton");
		Click("CloseButton");

		Click("SettingsButton");
		Click("FxButton");
		Click("MusicButton");
		Click("HandButton");
		Assert.Equal("Sound off", Text("FxLabel"));
		Click("LanguageButton");
		Click("LanguageCell(Clone)#2");
		Assert.Equal("Música desligada", Text("MusicLabel"));

		Click("PrivacyButton");
		Click("PrivacyPolicyButton");
		Click("CreditsButton");
		Click("YesButton");
		Assert.Equal(new[] { "http://privacy.example/en/privacy", "http://game.example/credits" }, Engine.OpenedURLs);

		Click("FacebookButton");
		Assert.Null(Session.FindClickable("FacebookButton"));

		Click("CloseButton");
		Click("SettingsButton");
		Assert.Equal("Som desligado", Text("FxLabel"));
		Assert.Equal("Música desligada", Text("MusicLabel"));
		Assert.Equal("Mão esquerda", Text("HandLabel"));
		Assert.Null(Session.FindClickable("FacebookButton"));
		Assert.Contains("Music", MasterAudio.MutedBuses);
		Assert.Contains("FX", MasterAudio.MutedBuses);
	}
}
