/*
 * A WebClient whose Timeout, in milliseconds and 120000 (two minutes) by default, is copied onto
 * each WebRequest it creates, so it must be set before a request starts.
 */
using System;
using System.Net;
using System.Xml.Serialization;

namespace GalriTo.WebManager
{
    public class cWebClient : WebClient
    {
        private int timeout;
        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
            }
        }

        public cWebClient() : this(120000) { }

        public cWebClient(int timeout)
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest objWebRequest = base.GetWebRequest(address);
            // A null request is returned unchanged, with no timeout applied.
            if (objWebRequest != null)
            {
                objWebRequest.Timeout = this.Timeout;
            }
            return objWebRequest;
        }
    }
}
