/*
 * Sends the device's vendor identifier and model as extra tags. When the base class accepts the
 * answer, it parses the "installationId" element as an integer and hands it to the callback.
 */
using System;

namespace GameServer
{
	public class RequestInstallation : BaseRequest
	{
		private Func<int, bool> callbackFunc;
        private string vendorDeviceId;
        private string deviceModel;

        public RequestInstallation(string vendorDeviceId, string deviceModel, Func<int, bool> callbackFunc)
			:base((int) RequestTypes.INSTALLATION_REQUEST)
		{
			this.callbackFunc = callbackFunc;
            this.vendorDeviceId = vendorDeviceId;
            this.deviceModel = deviceModel;
		}
			
        public override string GetXmlRequest ()
		{
            AddFakeXmlTag ("vendorDeviceId", vendorDeviceId); 
            AddFakeXmlTag ("deviceModel", deviceModel); 
			return base.GetXmlRequest();
		}
			
		public override bool OnResponse (System.Xml.XmlNode node)
		{
			if (base.OnResponse (node)) 
			{
				// The callback is invoked with no null check, so callers must supply one; a
				// missing element or non-integer text throws here before the callback runs.
				callbackFunc(int.Parse(node["installationId"].InnerText));
				return true;
			}
			return false;
		}
	}
}
