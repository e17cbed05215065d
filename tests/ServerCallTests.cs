using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DalvaTec.Service;
using DalvaTec.Util;
using Xunit;

namespace ESET.Tests
{
    /// <summary>DalvaTec's calls to the e-filing servers, answered by the stand-in (stubs/Server) that test.sh runs.</summary>
    public class ServerCallTests
    {
        static ServerCallTests() { TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default); }

        static XmlDocument Xml(string text)
        {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        [Fact]
        public void VersionCheckOffersTheUpdateOnlyToAnOlderClient()
        {
            var older = Xml(Util_Common.CheckVersionUpdate(UpdateCheck.getUpdateXml("1.9.9", new List<string>(), "", "UpdateByHand", "", "")));
            Assert.Equal("2.0.0", older.SelectSingleNode("//VERSION_NO").InnerText);
            Assert.EndsWith("/downloads/module045/E-SET/E-SET_2.0.0.zip", older.SelectSingleNode("//URL").InnerText);

            var same = Xml(Util_Common.CheckVersionUpdate(UpdateCheck.getUpdateXml("2.0.0", new List<string>(), "", "UpdateByHand", "", "")));
            Assert.Equal("OK", same.SelectSingleNode("//MSG").InnerText);
            Assert.Null(same.SelectSingleNode("//URL"));
        }

        [Fact]
        public void NewsListAndServerTimeComeFromTheServer()
        {
            var news = Xml(ConnectionUtil.UpdateService("CheckNewsList", ""));
            Assert.NotEmpty(news.SelectSingleNode("//News[@sn]/TITLE").InnerText);

            Assert.InRange(Util_Common.GetServerDateTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ServerFileHashMatchesTheClientHashOfTheSameFile()
        {
            string portal = DalvaTec.Properties.Settings.Default.DalvaTec_Portal;
            string hash = Util_Common.GetServerFileHashCode(portal + "downloads/module045/E-SET/E-SET_2.0.0.zip");
            Assert.Equal(64, hash.Length);
            Assert.Equal(Util_Common.GetClientFileHashCode(Path.Combine("ServerData", "downloads", "module045", "E-SET", "E-SET_2.0.0.zip")), hash);
            Assert.Equal("", Util_Common.GetServerFileHashCode(portal + "downloads/none.zip"));
        }

        [Fact]
        public void ReceiveCaseServiceKeepsTheCaseAndGivesItsKeyButFailsAnEmptyCase()
        {
            string path = Path.GetFullPath("receive-case.xml");
            File.WriteAllText(path, "<Syvebex><application><case-code>T-001</case-code></application></Syvebex>");
            string[] result = ConnectionUtil.ReceiveCaseService(path);
            Assert.Equal("SUCCESS", result[0]);
            Assert.True(File.Exists(Path.Combine("ServerData", "cases", result[1], "case.xml")));

            File.WriteAllText(path, "");
            Assert.Equal("FAIL", ConnectionUtil.ReceiveCaseService(path)[0]);
        }
    }
}
