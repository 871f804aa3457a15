namespace GameServer
{
    public class RequestFBRanking : BaseRequest
    {
        private string accessToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="GameServer.RequestFBRanking"/> class.
        /// </summary>
        /// <param name="facebookId">Facebook identifier.</param>
        /// <param name="accessToken">Access token.</param>
        public RequestFBRanking(string facebookId, string accessToken) :
        base((int) RequestTypes.FRIENDS_SCORES)
        {
            this.accessToken = accessToken;
        }

        /// <returns>The xml request.</returns>
        public override string GetXmlRequest()
        {
            // The access token is sent as an extra tag alongside whatever the base request writes;
            // the Facebook id passed to the constructor is not sent.
            AddFakeXmlTag("accessToken", accessToken);
            return base.GetXmlRequest();
        }

        /// <summary>
        ///Manages response.
        /// </summary>
        /// <param name="node">Node.</param>
        public override bool OnResponse(System.Xml.XmlNode node)
        {
            // An error answer leaves the stored ranking as it is.
            if (!base.OnResponse(node))
            {
                return false;
            }
            // The stored ranking is replaced, not merged, so friends missing from this response
            // disappear from it.
            BaseData.FBRanking.Clear();
            foreach (System.Xml.XmlNode xmlNode in node.SelectNodes("friend"))
            {
                // Each friend node must carry facebook_id, name and score children; a missing one
                // throws here.
                BaseData.FBRanking.Add(new Database.Objects.FBFriend(xmlNode["facebook_id"].InnerText, xmlNode["name"].InnerText, xmlNode["score"].InnerText));
            }

            BaseData.FBRanking.Save();
            return true;
        }
    }
}
