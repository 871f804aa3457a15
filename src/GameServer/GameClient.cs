using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Xml;
using UnityEngine;

namespace GameServer
{
    /// <summary>
    /// Posts the queued requests to the game server in one envelope that names the player and
    /// carries the player's high score (the friends' scores), and hands each answer package to
    /// its request by requestId. Every Send calls back once.
    /// </summary>
    public class GameClient : MonoBehaviour
    {
        private List<BaseRequest> m_Queue = new List<BaseRequest>();
        private int m_NextRequestId = 1;

        public void Add(BaseRequest request)
        {
            request.requestId = m_NextRequestId++;
            m_Queue.Add(request);
        }

        /// <summary>
        /// Takes the queue as one batch, so requests added from the callbacks go in a later Send.
        /// </summary>
        public void Send(Func<bool, bool> onDone)
        {
            List<BaseRequest> batch = m_Queue;
            m_Queue = new List<BaseRequest>();
            FBook facebook = GetComponent<FBook>();
            StringBuilder xml = new StringBuilder();
            xml.Append("<request facebookId=\"" + SecurityElement.Escape(BaseData.playerConfig.FacebookID ?? "") + "\"");
            xml.Append(" name=\"" + SecurityElement.Escape(facebook != null && facebook.Username != null ? facebook.Username : "") + "\"");
            xml.Append(" highScore=\"" + BaseData.playerConfig.HighScore + "\">");
            foreach (BaseRequest request in batch)
            {
                xml.Append(request.GetXmlRequest());
            }
            xml.Append("</request>");
            StartCoroutine(Post(batch, xml.ToString(), onDone));
        }

        private IEnumerator Post(List<BaseRequest> batch, string xml, Func<bool, bool> onDone)
        {
            WWW www = new WWW(Constants.GAME_SERVER_URL, Encoding.UTF8.GetBytes(xml));
            yield return www;
            bool success = string.IsNullOrEmpty(www.error) && Answer(batch, www.text);
            onDone(success);
        }

        /// <summary>
        /// A request whose package is missing, holds an error or cannot be read makes the batch fail.
        /// </summary>
        private bool Answer(List<BaseRequest> batch, string text)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(text);
            }
            catch (XmlException e)
            {
                Debug.Log("Game server answer: " + e.Message);
                return false;
            }
            bool success = doc.DocumentElement["error"] == null;
            foreach (BaseRequest request in batch)
            {
                XmlNode node = doc.DocumentElement.SelectSingleNode("package[@requestId='" + request.requestId + "']");
                try
                {
                    if (node == null || !request.OnResponse(node))
                    {
                        success = false;
                    }
                }
                catch (Exception e)
                {
                    Debug.Log("Game server answer: " + e.Message);
                    success = false;
                }
            }
            return success;
        }
    }
}
