/*
 * Drives the social ranking section. It shows a login button when signed out; when signed in, it
 * requests the ranking and fills the friend list. Login and ranking requests complete through
 * loginResult and OnGetRanking. The waiting flag makes OnGetRanking act once per request, and the
 * start-login flag sends the login analytics event only for logins started from this panel.
 * Separate handlers post a feed story or open a friend invite dialog through the FB SDK, and both
 * store a readable summary of the response.
 */
using System;
using System.Collections.Generic;
using Database.Objects;
using Facebook.MiniJSON;
using Subsystems;
using UnityEngine;

public class RankingPanelController : PanelController
{
	public FriendScrollView friendScrollView;
	public GameObject btnFacebookLogin;
	public GameObject btnRecommend;
	public string m_Area;
	public UILabel m_GetButtonLabel;
	public UILabel m_Title;
	public UILabel m_TitleAndroid;
	
	public FBook facebook;
	private bool m_StartLogin;
	
	private bool m_WaitingForRanking;
	
	// Feed properties
	public bool IncludeFeedProperties;
	/// <summary>
	/// The feed fields are passed to FB.Feed in this order. The properties dictionary is sent only
	/// when IncludeFeedProperties is set.
	/// </summary>
	public string FeedToId = string.Empty;
	public string FeedLink = "http://www.game.example";
	public string FeedLinkName = "Break Loose: Zombie Survival";
	public string FeedLinkCaption = "Corra por sua sobrevivência, extermine o máximo de zumbis que conseguir.";
	public string FeedLinkDescription = "Baixe o Break Loose agora mesmo!";
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	// App Request properties
	public string FriendSelectorTitle = "Select friends to invite";
	public string FriendSelectorMessage = "Derp";
	/// <summary>
	/// A JSON array parsed in OnFacebookRecomend. Invalid JSON throws, and JSON that is not an
	/// array leaves the filters null.
	/// </summary>
	public string FriendSelectorFilters = "[\"app_non_users\"]";
	public string FriendSelectorData = "{}";
	public string FriendSelectorExcludeIds = string.Empty;
	/// <summary>
	/// Empty means no recipient limit; otherwise the value is parsed as an integer.
	/// </summary>
	public string FriendSelectorMax = string.Empty;
	protected string lastResponse = string.Empty;
	
	public void Init(FBook facebook) {
		this.facebook = facebook;
		
		m_StartLogin = false;
		bool isLoggedIn = facebook.IsLoggedIn();
		
		friendScrollView.gameObject.SetActive(true);
		
		if (isLoggedIn) {
			// Already signed in, so the ranking request starts as though a login had just
			// succeeded. m_StartLogin was cleared above, so no login event is sent.
			loginResult(true);
			RankingOn();
		}
		else {
			RankingOff();
		}

		// The label text depends on whether a profile ID is already stored; the reward constant
		// fills its format placeholder.
		string text = string.IsNullOrEmpty(BaseData.playerConfig.FacebookID) ?
            Localization.Get("FacebookConnectReward") :
            Localization.Get("FacebookConnect");
		m_GetButtonLabel.text = string.Format(text, Constants.PC_FACEBOOK_CONNECT_REWARD);
	}

	public void RankingOn() {
		btnFacebookLogin.SetActive(false);
		if(btnRecommend != null)
			btnRecommend.SetActive (true);
	}
	
	public void RankingOff() {
		// Signed out, so any rows left from an earlier ranking are removed.
		Clear(friendScrollView.table.gameObject);
		btnFacebookLogin.SetActive(true);
		if(btnRecommend != null)
			btnRecommend.SetActive (false);
	}
	
	public void OnFacebookLogin() {
		m_StartLogin = true;
		// The button stays hidden while the request is in flight, and m_StartLogin marks this
		// login as started by the user.
		btnFacebookLogin.SetActive(false);
		facebook.Login(loginResult, this);
	}
	
	public void CallFBFeed() {
		Dictionary<string, string[]> feedProperties = null;
		if (this.IncludeFeedProperties) {
			feedProperties = this.FeedProperties;
		}
		FB.Feed(
			
			FeedToId, FeedLink, 
			FeedLinkName, FeedLinkCaption, FeedLinkDescription, 
			FeedPicture, FeedMediaSource,
			FeedActionName,FeedActionLink,
			FeedReference,feedProperties,CallbackRecomend);
	}
	
	public void OnFacebookRecomend() {
		int? maxRecipients = null;
		// A non-numeric value is logged and the limit stays null, so the dialog opens without a
		// limit.
		if (this.FriendSelectorMax != string.Empty) {
			try {
				maxRecipients = int.Parse(this.FriendSelectorMax);
			}
			catch(Exception e) {
				Debug.Log(e.Message);
			}
		}
		
		// A comma-separated list, e.g. "1,2" becomes two IDs; empty means no exclusions.
		string[] excludeList = this.FriendSelectorExcludeIds == string.Empty ? null : this.FriendSelectorExcludeIds.Split(',');
		List<object> filters = null;
		if (!string.IsNullOrEmpty(this.FriendSelectorFilters)) {
			try {
				filters = Json.Deserialize(this.FriendSelectorFilters) as List<object>;
			} catch {
                // A parse failure becomes a generic exception, so the dialog is not opened.
                throw new Exception("JSON Parse error");
			}
		}
		
		FB.AppRequest(
			
			this.FriendSelectorMessage,
			null,
			filters,
			excludeList,
			maxRecipients,
			this.FriendSelectorData,
			this.FriendSelectorTitle,
			this.CallbackRecomend
		);
	}
	
	protected void CallbackRecomend(FBResult result) {
		// Checks the error first, then the text, then the texture, and otherwise records an empty
		// response.
		if (!string.IsNullOrEmpty(result.Error)) {
			lastResponse = "Error Response:\n" + result.Error;
		} else if (!string.IsNullOrEmpty(result.Text)) {
			lastResponse = "Success Response:\n" + result.Text;
		} else if (result.Texture != null) {
			lastResponse = "Success Response: texture\n";
		} else {
			lastResponse = "Empty Response\n";
		}
	}
	
	public bool loginResult(bool success) {
		if (success) {
			// Set before the request so that its callback is accepted.
			m_WaitingForRanking = true;

			facebook.GetRanking(OnGetRanking);

			friendScrollView.gameObject.SetActive(true);
			
			if (m_StartLogin) {
				m_StartLogin = false;
				GA.API.Design.NewEvent("Facebook:Login");
			}
		}
		return success;
	}
	
	public bool OnGetRanking(bool success) {
		
		// Ignores ranking callbacks that arrive with no request pending, e.g. a second callback
		// for the same request.
		if(!m_WaitingForRanking)
			return success;
		
		m_WaitingForRanking = false;
		
		// Updating high score
        FBFriend me = BaseData.FBRanking.GetAll().Find(delegate(FBFriend friend) {
            return friend.FacebookID == BaseData.playerConfig.FacebookID;
		});

        // If the ranking holds a higher score for this player than the local one, the local high
        // score is raised and saved, e.g. 900 in the ranking over a local 750 gives 900.
        if (me != null && int.Parse(me.Highscore) > BaseData.playerConfig.HighScore) {
            BaseData.playerConfig.HighScore = int.Parse(me.Highscore);
            BaseData.playerConfig.SaveToDisc();
        }

		// The local score update still happens when the list view is missing; in that case false
		// is returned.
		if (friendScrollView == null)
			return false;

		friendScrollView.gameObject.SetActive(true);
		friendScrollView.ShowFriends();

		return success;
	}
}
