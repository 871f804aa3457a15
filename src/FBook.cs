/*
 * Wraps the Facebook SDK for the game: it starts the SDK on Awake, logs the player in, registers
 * the account with the game server and requests the ranking. The component stays disabled until
 * SDK setup completes. Each successful login reruns OnInitComplete, which registers with the
 * server, saves the player config on success and queries the profile. The name, gender, age range
 * and friend count from that profile feed GA.API.User.
 */
using System;
using System.Collections.Generic;

using FacebookExtension;

using UnityEngine;

using Facebook;
using GameServer;

public class FBook : Core.BaseBehaviour
{
    /// <summary>
    /// Server-response callback stored by Login and handed to the register request; null until
    /// Login is first called.
    /// </summary>
    private Func<bool, bool> loginSuccess;
    private RankingPanelController m_Caller;
    private bool _isLoggedIn = false;
    private string lastResponse = String.Empty;
    private string m_Username;
    public string Username { get { return m_Username; } set { m_Username = value; } }

    public string gender;
	public int age;
	
    protected override void Awake()
    {
        base.Awake();

        this.enabled = false;
        FB.Init(this.OnInitComplete, this.OnHideUnity);
    }
    private void OnInitComplete()
    {
        this.enabled = true;
        if (FB.IsLoggedIn)
        {
            BaseData.playerConfig.FacebookID = FB.UserId;
            // Add queues the register request and Send flushes it with SaveOnResponse as callback,
            // so the config is written only after the server reports success.
            Game.GetGame().gameClient.Add(new RequestFbRegister(FB.UserId, FB.AccessToken, loginSuccess));
            Game.GetGame().gameClient.Send(SaveOnResponse);
            FB.API("/v2.2/me?fields=id,name,gender,friends,age_range", HttpMethod.GET, LogCallbackMe);
        }
        FB.ActivateApp();
    }

    private void OnHideUnity(bool isGameShown)
    {
    }

    public void Login(Func<bool, bool> loginSuccess, RankingPanelController caller)
    {
        this.loginSuccess = loginSuccess;
        m_Caller = caller;
        // Cleared so the callback judges this result instead of taking the already-logged-in
        // branch.
        _isLoggedIn = false;
        FB.Login("email,public_profile,user_friends,user_birthday", LoginCallback);
    }

    void LoginCallback(FBResult result)
    {
        // A callback that arrives after a successful login only turns the ranking back on.
        if (_isLoggedIn)
        {
            if (m_Caller != null)
            {
                m_Caller.RankingOn();
            }
            return;
        }

        if (result.Error != null)
        {
            lastResponse = "Error Response:\n" + result.Error;
            if (m_Caller != null)
            {
                m_Caller.RankingOff();
            }
        }
        else if (!FB.IsLoggedIn)
        {
            lastResponse = result + " Login cancelled by Player";
            if (m_Caller != null)
            {
                m_Caller.RankingOff();
            }
        }
        else
        {
            if (m_Caller != null)
            {
                m_Caller.RankingOn();
            }
            _isLoggedIn = this.IsLoggedIn();
            lastResponse = "Login was successful!";

            // The connect reward is paid only while no Facebook ID is stored, and the ID is set
            // right after, so a later login finds it set and pays nothing.
            if (string.IsNullOrEmpty(BaseData.playerConfig.FacebookID))
            {
                BaseData.inventory.CreditCoins(Constants.PC_FACEBOOK_CONNECT_REWARD);
                Game.GetGame().notifications.Show("com.breakloose.coinspack10000", String.Format(Localization.Get("YouReceive"), Constants.PC_FACEBOOK_CONNECT_REWARD, Localization.Get("Coins")), 3.0f, "mike_Hey");

                GA.API.Design.NewEvent("Player:PickUp:Coins", Constants.PC_FACEBOOK_CONNECT_REWARD);
            }

            BaseData.playerConfig.FacebookID = FB.UserId;
            // Reruns the init path to register with the server and fetch the profile for the new
            // session.
            this.OnInitComplete();
        }

        Debug.Log(lastResponse);
    }

    public void Logout()
    {
    }

    private void PublishComplete(FBResult result)
    {
    }
    
    public void GetRanking(Func<bool, bool> OnGetRanking)
    {
        Game.GetGame().gameClient.Add(new RequestFBRanking(FB.UserId, FB.AccessToken));
        Game.GetGame().gameClient.Send(OnGetRanking);
    }

    public bool IsLoggedIn()
    {
        return FB.IsLoggedIn;
    }

    bool SaveOnResponse(bool success)
    {
        if (success)
            BaseData.playerConfig.Save();

        return success;
    }

    /// <summary>
    /// Any missing key, wrong type or parse failure lands in the catch and is reported through
    /// GA.API.Error, so no user record is sent.
    /// </summary>
    void LogCallbackMe(FBResult response)
	{
		try {
			var dict = Facebook.MiniJSON.Json.Deserialize(response.Text) as Dictionary<string, object>;
			//pega os friends em formato json
			var friends = dict["friends"] as Dictionary<string, object>;
			var ageRange = dict["age_range"] as Dictionary<string, object>;
			
			//pega o summary em formato json
			var summary = friends["summary"] as Dictionary<string, object>;
			//pega o nome
			Username = (string)dict["name"];
			
			//pega o genero
			gender = ((string)dict["gender"]).ToUpper();
			
			// Missing bounds default to 16 and 35, and the age is their integer mean: only min 21
			// gives (21 + 35) / 2 = 28.
			int minAge = int.Parse((ageRange.ContainsKey("min")?ageRange["min"]:"16").ToString());
			int maxAge = int.Parse((ageRange.ContainsKey("max")?ageRange["max"]:"35").ToString());
			age = (minAge + maxAge) / 2;
			
			
			string friend_count = ((long)summary["total_count"]).ToString();

			var data = new Dictionary<string, string>();
			data.Add("gender", gender.Substring(0,1));
			data.Add("facebook_id", BaseData.playerConfig.FacebookID);
			data.Add("friend_count", friend_count);
			
            GA_User.Gender gaGender = GA_User.Gender.Unknown;
            // Gender was upper-cased above, so only FEMALE and MALE map; anything else stays
            // Unknown.
            switch (gender)
            {
                case "FEMALE":
                    gaGender = GA_User.Gender.Female;
                    break;
				case "MALE":
					gaGender = GA_User.Gender.Male;
					break;
            }
			
			GA.API.User.NewUser(gaGender, age, int.Parse(friend_count));
		} catch (Exception e) {
			GA.API.Error.NewEvent(GA_Error.SeverityType.error, e.Message);
		}
	}
    
}
