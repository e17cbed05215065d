/*
 * Extends WebClient so each request it creates carries a timeout in milliseconds. The timeout is
 * 60000 unless given to the constructor or set later.
 */
using System;
using System.Net;

namespace FeesReview.Util
{
    public class WebClientBox : WebClient
    {

        private int timeout;
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public WebClientBox()
        {
            this.timeout = 60000;
        }

        public WebClientBox(int timeout)
        {
            this.timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var w = base.GetWebRequest(address);
            // Read as each request is created, so changing Timeout affects only later requests.
            w.Timeout = timeout;
            return w;
        }
    }
}
