/*
 * Base for server requests that build an XML package from simple tags and record whether a reply
 * came back. Subclasses append tags with AddFakeXmlTag, GetXmlRequest wraps them in a package
 * element carrying packageId and requestId, and OnResponse marks success unless the reply holds an
 * error child.
 */
using System.Xml;
using System;

namespace GameServer
{

    public abstract class BaseRequest
    {
        public int requestId;
        public int packageId;
        private String xml;
        private bool scheduled;
        public bool responseReceived;

        public BaseRequest(int packageId)
        {
            this.packageId = packageId;
            scheduled = false;
            responseReceived = false;
        }

        protected void AddFakeXmlTag(string name, string value)
        {
            // For example, name "level" and value "3" append <level>3</level> to the body.
            xml += ("<" + name + ">" + value + "</" + name + ">");
        }
        public virtual String GetXmlRequest()
        {
            // The XML is handed out only on the first call; every later call returns an empty
            // string.
            if (scheduled)
            {
                return "";
            }
            scheduled = true;
            return "<package id=\"" + packageId + "\" requestId=\"" + requestId + "\">" + xml + "</package>";
        }
        public virtual bool OnResponse(XmlNode node)
        {
            if (node["error"] != null)
            {
                return false;
            }
            responseReceived = true;
            return true;
        }
    }
}
