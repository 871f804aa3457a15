// Stand-in for the Facebook SDK's FB: one local user signs in; Init calls back on a later frame, API("/me...") answers that user; the feed and invite dialogs show as log lines.
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public static class FB
{
	// The one local user.
	private const string LocalUserId = "10000000001";
	private const string LocalUserName = "Local Player";

	// The session is kept in PlayerPrefs, as the SDK keeps its token on the device.
	private const string SessionKey = "FB_AccessToken";

	private static bool m_IsLoggedIn;

	public static bool IsLoggedIn
	{
		get { return m_IsLoggedIn; }
	}

	public static string UserId
	{
		get { return m_IsLoggedIn ? LocalUserId : ""; }
	}

	public static string AccessToken
	{
		get { return m_IsLoggedIn ? "local-token-" + LocalUserId : ""; }
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		m_IsLoggedIn = false;
		GameObject go = new GameObject("FacebookInit");
		UnityEngine.Object.DontDestroyOnLoad(go);
		go.AddComponent<InitCaller>().m_Callback = onInitComplete;
	}

	/// <summary>
	/// Empty here; the SDK logs an app activation event.
	/// </summary>
	public static void ActivateApp()
	{
	}

	/// <summary>
	/// Signs in at once and calls back synchronously, unlike the SDK, whose login dialog answers
	/// later and can be cancelled.
	/// </summary>
	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		m_IsLoggedIn = true;
		PlayerPrefs.SetString(SessionKey, AccessToken);
		PlayerPrefs.Save();
		if (callback != null) callback(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\",\"access_token\":\"" + AccessToken + "\"}"));
	}

	public static void Logout()
	{
		m_IsLoggedIn = false;
		PlayerPrefs.DeleteKey(SessionKey);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Answers synchronously, and only paths ending in /me, with the fixed local user; the SDK
	/// sends the query to the Graph API and calls back later.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		FBResult result;
		if (!m_IsLoggedIn)
		{
			result = new FBResult("", "Not logged in");
		}
		else if (query.Split('?')[0].EndsWith("/me"))
		{
			Dictionary<string, object> me = new Dictionary<string, object>();
			me["id"] = UserId;
			me["name"] = LocalUserName;
			me["gender"] = "male";
			me["age_range"] = new Dictionary<string, object> { { "min", 21 } };
			me["friends"] = new Dictionary<string, object> { { "data", new List<object>() }, { "summary", new Dictionary<string, object> { { "total_count", 0 } } } };
			result = new FBResult(Facebook.MiniJSON.Json.Serialize(me));
		}
		else
		{
			result = new FBResult("", "Unknown path: " + query);
		}
		if (callback != null) callback(result);
	}

	/// <summary>
	/// Only logs here; the SDK opens the feed dialog.
	/// </summary>
	public static void Feed(
		string toId = "",
		string link = "",
		string linkName = "",
		string linkCaption = "",
		string linkDescription = "",
		string picture = "",
		string mediaSource = "",
		string actionName = "",
		string actionLink = "",
		string reference = "",
		Dictionary<string, string[]> properties = null,
		FacebookDelegate callback = null)
	{
		Debug.Log("Facebook feed: " + linkName + " | " + linkCaption + " | " + link);
		if (callback != null) callback(new FBResult("{\"id\":\"" + UserId + "_1\"}"));
	}

	public static void AppRequest(
		string message,
		string[] to,
		List<object> filters,
		string[] excludeIds,
		int? maxRecipients,
		string data = "",
		string title = "",
		FacebookDelegate callback = null)
	{
		Debug.Log("Facebook invite: " + title + " | " + message);
		if (callback != null) callback(new FBResult("{\"request\":\"1\",\"to\":[]}"));
	}

	// Calls Init's callback in its first Update, so the answer comes on a later frame.
	private class InitCaller : MonoBehaviour
	{
		public InitDelegate m_Callback;

		private void Update()
		{
			InitDelegate callback = m_Callback;
			m_Callback = null;
			m_IsLoggedIn = PlayerPrefs.HasKey(SessionKey);
			Destroy(gameObject);
			if (callback != null) callback();
		}
	}
}
