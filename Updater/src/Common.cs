/*
 * Subclasses WebClient so every download uses the allowed TLS versions, an optional proxy taken
 * from config.xml, and a fixed request timeout. The constructor reads its proxy settings through
 * Config.GetConfigInfo, which reloads the file on each call, and GetWebRequest applies the timeout
 * to each request it creates.
 */
using System;
using System.Net;

namespace Updater
{
    public class Common
    {
        public Common(){}

        public class MyWebClient : WebClient
        {
            public MyWebClient()
            {
                // This setting is process-wide, so it also affects connections made outside this
                // client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                string useProxy = Config.GetConfigInfo("ProxySetting");
                string id = Config.GetConfigInfo("ProxySettingID");
                string pw = Config.GetConfigInfo("ProxySettingPassword");
                string domain = Config.GetConfigInfo("ProxySettingDomain");
                string proxyAddress = "http://" + Config.GetConfigInfo("ProxySettingAddresses")+":"+ Config.GetConfigInfo("ProxySettingPort");
                
                // A missing ProxySetting comes back as "", so only an explicit "1" turns the proxy
                // on.
                if (useProxy.Equals("1"))
                {
                    // The true argument bypasses the proxy for local addresses.
                    Proxy = new WebProxy(new Uri(proxyAddress), true);

                    // The same credentials go to both the target server and the proxy, with the
                    // domain added only when it is non-empty.
                    if (domain.Equals(""))
                    {
                        Credentials = new NetworkCredential(id, pw);
                        Proxy.Credentials = new NetworkCredential(id, pw);
                    }
                    else
                    {
                        Credentials = new NetworkCredential(id, pw, domain);
                        Proxy.Credentials = new NetworkCredential(id, pw, domain);
                    }
                }
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest w = base.GetWebRequest(address);
                // Each request created by this client gets the 20-second limit.
                w.Timeout = TIMEOUT;

                return w;
            }

            public static readonly int TIMEOUT = 20000; // 타임아웃 밀리초 값으로 적는다 20000밀리초 = 20초
        }
    }
}
