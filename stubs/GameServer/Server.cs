// Stand-in for the game's server: answers the game's four XML requests on 127.0.0.1 from what it has been sent, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServerStandIn
{
	/// <summary>
	/// A request is one envelope, &lt;request facebookId="" name="" highScore=""&gt;, holding the
	/// game's packages, &lt;package id="N" requestId="R"&gt;&lt;tag&gt;value&lt;/tag&gt;...&lt;/package&gt;, whose
	/// values may be unescaped. The answer is &lt;response&gt; with one package per requestId, or
	/// &lt;error&gt; when the envelope cannot be read.
	/// </summary>
	public class Server
	{
		public const int DEFAULT_PORT = 8421;
		// The package ids of GameServer.RequestTypes.
		private const string INSTALLATION_REQUEST = "1", RUN_RESULT = "2", FB_REGISTER = "3", FRIENDS_SCORES = "4";

		private class Player
		{
			public string name;
			public int score;
		}

		private static readonly Regex s_Envelope = new Regex("^\\s*<request([^>]*)>(.*)</request>\\s*$", RegexOptions.Singleline);
		private static readonly Regex s_Attribute = new Regex("(\\w+)=\"([^\"]*)\"");
		private static readonly Regex s_Package = new Regex("<package id=\"(\\d+)\" requestId=\"(\\d+)\">(.*?)</package>", RegexOptions.Singleline);
		private static readonly Regex s_Tag = new Regex("<(\\w+)>(.*?)</\\1>", RegexOptions.Singleline);

		private HttpListener m_Listener;
		private int m_LastInstallationId = 0;
		// Registered players by Facebook id.
		private Dictionary<string, Player> m_Players = new Dictionary<string, Player>();

		public void Start(int port)
		{
			m_Listener = new HttpListener();
			m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			m_Listener.Start();
			Thread thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_Listener.Close();
		}

		private void Serve()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = m_Listener.GetContext();
					try
					{
						string body;
						using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
						{
							body = reader.ReadToEnd();
						}
						byte[] answer = Encoding.UTF8.GetBytes(Answer(body));
						context.Response.ContentType = "text/xml; charset=utf-8";
						context.Response.OutputStream.Write(answer, 0, answer.Length);
						context.Response.Close();
					}
					catch (Exception e)
					{
						Console.WriteLine("Game server: " + e.Message);
						context.Response.Abort();
					}
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		private string Answer(string body)
		{
			Match envelope = s_Envelope.Match(body);
			if (!envelope.Success)
			{
				return "<response><error>malformed request</error></response>";
			}
			Dictionary<string, string> sender = new Dictionary<string, string>();
			foreach (Match attribute in s_Attribute.Matches(envelope.Groups[1].Value))
			{
				sender[attribute.Groups[1].Value] = WebUtility.HtmlDecode(attribute.Groups[2].Value);
			}
			StringBuilder response = new StringBuilder("<response>");
			UpdatePlayer(sender);
			foreach (Match package in s_Package.Matches(envelope.Groups[2].Value))
			{
				Dictionary<string, string> tags = new Dictionary<string, string>();
				foreach (Match tag in s_Tag.Matches(package.Groups[3].Value))
				{
					tags[tag.Groups[1].Value] = tag.Groups[2].Value;
				}
				response.Append("<package id=\"" + package.Groups[1].Value + "\" requestId=\"" + package.Groups[2].Value + "\">");
				response.Append(AnswerPackage(package.Groups[1].Value, tags, sender));
				response.Append("</package>");
			}
			response.Append("</response>");
			return response.ToString();
		}

		/// <summary>
		/// A registered player's name and best score follow what each of their requests carries.
		/// </summary>
		private void UpdatePlayer(Dictionary<string, string> sender)
		{
			Player player;
			if (!sender.ContainsKey("facebookId") || !m_Players.TryGetValue(sender["facebookId"], out player))
			{
				return;
			}
			if (sender.ContainsKey("name") && sender["name"] != "")
			{
				player.name = sender["name"];
			}
			int score;
			if (sender.ContainsKey("highScore") && int.TryParse(sender["highScore"], out score) && score > player.score)
			{
				player.score = score;
			}
		}

		private string AnswerPackage(string id, Dictionary<string, string> tags, Dictionary<string, string> sender)
		{
			switch (id)
			{
				case INSTALLATION_REQUEST:
					if (!tags.ContainsKey("vendorDeviceId"))
					{
						break;
					}
					m_LastInstallationId++;
					return "<installationId>" + m_LastInstallationId + "</installationId>";
				case RUN_RESULT:
					if (!tags.ContainsKey("startTime"))
					{
						break;
					}
					return "<startTime>" + SecurityElement.Escape(tags["startTime"]) + "</startTime>";
				case FB_REGISTER:
					if (!tags.ContainsKey("accessToken") || !sender.ContainsKey("facebookId") || sender["facebookId"] == "")
					{
						break;
					}
					if (!m_Players.ContainsKey(sender["facebookId"]))
					{
						m_Players[sender["facebookId"]] = new Player();
						UpdatePlayer(sender);
					}
					return "<success>1</success>";
				case FRIENDS_SCORES:
					if (!tags.ContainsKey("accessToken"))
					{
						break;
					}
					StringBuilder friends = new StringBuilder();
					foreach (KeyValuePair<string, Player> friend in m_Players)
					{
						friends.Append("<friend><facebook_id>" + SecurityElement.Escape(friend.Key) + "</facebook_id><name>" + SecurityElement.Escape(friend.Value.name ?? friend.Key) + "</name><score>" + friend.Value.score + "</score></friend>");
					}
					return friends.ToString();
			}
			return "<error>malformed request</error>";
		}
	}
}
