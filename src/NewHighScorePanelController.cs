/*
 * New high score panel. Init hides the share button, sets title and score, resets every tween and
 * starts only the background tween. The rest is a chain run by tween finish callbacks: background,
 * then title, then record position and scale, then the three scale tweens with the background
 * rotation. OnFinishTiro3 shows the share button only when the player is logged in to Facebook.
 * CallFBFeed posts a feed story with localized text, and its callback stores a summary of the
 * result in lastResponse.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewHighScorePanelController : PanelController
{
	public UILabel m_Title;
	public UILabel m_Score;
	public GameObject bgObject;
	public GameObject btnShare;
	
	public TweenPosition tp_background;
	public TweenRotation tr_background;
	public TweenPosition tp_bg_recorde;
	public TweenScale ts_bg_recorde;
	public TweenPosition tp_bg_title;
	public TweenScale ts_tiro1;
	public TweenScale ts_tiro2;
	public TweenScale ts_tiro3;
	
	private int m_HighScore;
	
	// -------------------------------------------------------------------------------------------
	// FB STUFF
	// -------------------------------------------------------------------------------------------
	public bool IncludeFeedProperties = false;
	
	public string FeedToId = string.Empty;
    public string FeedLink = "http://game.example";
	
	/// <summary>
	/// This dictionary is sent with the feed only when IncludeFeedProperties is set.
	/// </summary>
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();

	protected string lastResponse = string.Empty;
	// -------------------------------------------------------------------------------------------

	#region Init

	public void Init (int highscore)
	{
		// Sharing stays hidden until the animation chain ends.
		btnShare.gameObject.SetActive(false);
		
		m_HighScore = highscore;

		m_Title.text = @Localization.Get("NewHighScore").ToUpper();
		m_Score.text = m_HighScore.ToString();
		
		tp_background.ResetToBeginning();
		tr_background.ResetToBeginning();
		
		tp_bg_recorde.ResetToBeginning();		
		ts_bg_recorde.ResetToBeginning();
		
		// The record background is placed at a fixed world position before its tween starts.
		tp_bg_recorde.gameObject.transform.position = new Vector3(0, -1430, 0);
		
		tp_bg_title.ResetToBeginning();
		
		// Only the first tween is enabled here, and each later stage is started by the finish
		// callback of the one before it.
		tp_background.enabled = true;
		
		ts_tiro1.ResetToBeginning();
		ts_tiro2.ResetToBeginning();
		ts_tiro3.ResetToBeginning();

		Sound.PlayHighscore();
	}

	#endregion

	#region Actions
	public void OnCloseButtonClick ()
	{
		Pool.DropObject(gameObject);
	}
	#endregion

	public void OnFinishTPBackground()
	{
		tp_bg_title.enabled = true;
	}
	public void OnFinishTPbg_title()
	{
		tp_bg_recorde.enabled = true;
		ts_bg_recorde.enabled = true;
	}
	public void OnFinishTPbg_recorde()
	{
		ts_tiro1.enabled = true;
		ts_tiro2.enabled = true;
		ts_tiro3.enabled = true;
		tr_background.enabled = true;
	}
	
	public void OnFinishTiro3()
	{
		// The share button appears only after the last scale tween ends, and only for a logged-in
		// Facebook user.
		btnShare.gameObject.SetActive(Game.GetGame().facebook.IsLoggedIn());
	}
	
	public override void OnAndroidBackButton ()
	{
		OnCloseButtonClick ();
		
		// After closing, the game over panel is found by name and made current if it exists. If it
		// is missing, the current panel is left as it was.
		var panel = GameObject.Find("GameOverPanel");
		
		if(panel!=null)
			Game.GetGame().guiController.SetCurrentPanel(panel);
	}

	// -------------------------------------------------------------------------------------------
	// FB HANDLERS
	// -------------------------------------------------------------------------------------------
	
	public void CallFBFeed ()
    {
       Dictionary<string, string[]> feedProperties = null;
       // Without the flag, properties are passed as null.
       if (IncludeFeedProperties) {
            feedProperties = FeedProperties;
        }
		
        // The title is formatted with the score, the caption with username and score, and the
        // description with the username only.
        FB.Feed(
            toId: FeedToId,
            link: FeedLink,
            linkName: string.Format(@Localization.Get("ShareHighscoreTitle"), m_HighScore),
            linkCaption: string.Format(@Localization.Get("ShareHighscoreCaption"), Game.GetGame().facebook.Username, m_HighScore),
            linkDescription: string.Format(@Localization.Get("ShareHighscoreDescription"), Game.GetGame().facebook.Username),
            picture: @Localization.Get("ShareHighscorePicture"),
            mediaSource: string.Empty,
            actionName: string.Empty,
            actionLink: string.Empty,
            reference: string.Empty,
            properties: feedProperties,
            callback: CallbackRecomend);
    }

	#region facebook delegates
	
	protected void CallbackRecomend(FBResult result)
    {
		// Checks run in order: an error wins over text, text over a texture, and with none of them
		// the response counts as empty.
		if (!string.IsNullOrEmpty(result.Error)) {
            this.lastResponse = "Error Response:\n" + result.Error;
        } else if (!string.IsNullOrEmpty(result.Text)) {
            this.lastResponse = "Success Response:\n" + result.Text;
        } else if (result.Texture != null) {
            this.lastResponse = "Success Response: texture\n";
        } else {
            this.lastResponse = "Empty Response\n";
        }
    }
	
	#endregion

}
