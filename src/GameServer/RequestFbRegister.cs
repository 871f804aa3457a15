/*
 * Sends a Facebook registration request that carries the access token as an extra tag. When the
 * base class accepts the response, it reads the integer "success" element and passes true to the
 * optional callback only when that value equals 1.
 */
using System;

namespace GameServer
{
    public class RequestFbRegister : BaseRequest
    {
        private Func<bool, bool> callbackFunc;
        private int installationId;
        private string accessToken;

        public RequestFbRegister(string facebookId, string accessToken, Func<bool, bool> callbackFunc) 
			:base((int) RequestTypes.FB_REGISTER)
        {
            this.callbackFunc = callbackFunc;
            this.accessToken = accessToken;
        }
            
        public override string GetXmlRequest ()
        {
            AddFakeXmlTag ("accessToken", accessToken); 
            return base.GetXmlRequest();
        }

            
        public override bool OnResponse (System.Xml.XmlNode node)
        {
            if (base.OnResponse (node)) 
            {
                // The callback may be null; the response is still accepted and true is returned.
                if(callbackFunc != null)
                {
                    callbackFunc(int.Parse(node["success"].InnerText) == 1);
                }
                return true;
            }
            return false;
        }
    }
}
