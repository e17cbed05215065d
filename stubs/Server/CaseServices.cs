// Stand-in operations for what DalvaTec and the sending pipeline call: update and news
// (ClientUpdateService), case checks (ComCheckService, MemberCheckService), case receipt
// (ReceiveCaseService, the S060DMZ upload servlet, ReceiveCaseCheckService), fee queries (S045FeeService),
// server time, file hash and the update log. Data folder layout:
//   ClientUpdateService/version.xml, <FLOW_TYPE>.xml   the server's <UPDATE> (VERSION_NO, MSG, URL...)
//   ClientUpdateService/NewsList.xml, Html2Pdf.xml     returned as they are
//   members.xml                                        <members><member id=".." name=".."/></members>
//   S045FeeService/<query>.xml                         <list><item uid="..">fields in wire form</item></list>
//   cases/<key>/case.xml, upload, receipt.xml          what ReceiveCaseService and the upload servlet received
//   logs/                                              update-version log
//   any other file                                     served by GET at its path (portal downloads)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace StubServer
{
    public static partial class Server
    {
        static int seq;
        const string S060Ns = "http://xsd.s060.model.tbhg.syvebex/xsd";

        static string NewKey() { return DateTime.Now.ToString("yyyyMMddHHmmss") + System.Threading.Interlocked.Increment(ref seq).ToString("0000"); }

        /// <summary>True when dotted version a is higher than b ("1.10" &gt; "1.9").</summary>
        static bool Newer(string a, string b)
        {
            var x = a.Split('.'); var y = b.Split('.');
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int p = 0, q = 0;
                if (i < x.Length) int.TryParse(x[i], out p);
                if (i < y.Length) int.TryParse(y[i], out q);
                if (p != q) return p > q;
            }
            return false;
        }

        /// <summary>
        /// The client's &lt;UPDATE&gt; (VERSION_NO, FLOW_TYPE) against the server's: a newer server version
        /// answers its VERSION_NO, MSG, URLs (made absolute on this server) and a new QUEUE_NO; otherwise
        /// VERSION_NO with MSG "OK". Base64 of UTF-8, as Util_Common.CheckVersionUpdate decodes it.
        /// </summary>
        [Op("ClientUpdateService/queryVersionHandler")]
        static object QueryVersion(Call c)
        {
            var local = Parse(c.Args.First().InnerText);
            string flow = local.SelectSingleNode("//FLOW_TYPE")?.InnerText ?? "";
            var server = (flow != "" ? Load("ClientUpdateService", Path.GetFileName(flow) + ".xml") : null) ?? Load("ClientUpdateService", "version.xml");
            var up = (XmlElement)server.SelectSingleNode("//UPDATE");
            string version = up.SelectSingleNode("VERSION_NO").InnerText;
            if (!Newer(version, local.SelectSingleNode("//VERSION_NO").InnerText))
            {
                up.RemoveAll();
                up.AppendChild(server.CreateElement("VERSION_NO")).InnerText = version;
                up.AppendChild(server.CreateElement("MSG")).InnerText = "OK";
            }
            else
            {
                foreach (XmlNode url in up.SelectNodes("URL"))
                    if (!url.InnerText.StartsWith("http")) url.InnerText = c.Root + url.InnerText;
                up.AppendChild(server.CreateElement("QUEUE_NO")).InnerText = NewKey();
            }
            up.AppendChild(server.CreateElement("FLOW_TYPE")).InnerText = flow;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(up.OuterXml));
        }

        [Op("ClientUpdateService/queryCheck045NewsList", Ns = "http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/")]
        static object NewsList(Call c) { return Load("ClientUpdateService", "NewsList.xml")?.DocumentElement.OuterXml; }

        [Op("ClientUpdateService/queryUpdateXMLHtml2Pdf", Ns = "http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/")]
        static object Html2Pdf(Call c) { return Load("ClientUpdateService", "Html2Pdf.xml")?.DocumentElement.OuterXml; }

        /// <summary>The case XML (Base64) a check receives: parsed with an application element, or a FAIL reason.</summary>
        static XmlDocument CaseXml(string base64, out string[] fail)
        {
            var doc = Parse(FromBase64(base64));
            fail = doc == null ? new[] { "FAIL", "案件資料不是XML或為空" }
                : doc.SelectSingleNode("//application") == null ? new[] { "FAIL", "案件資料缺少application" } : null;
            return fail == null ? doc : null;
        }

        [Op("ComCheckService/check")]
        [Op("MemberCheckService/check")]
        static object CheckCase(Call c)
        {
            string[] fail;
            CaseXml(c.Args.First().InnerText, out fail);
            return fail ?? new[] { "SUCCESS" };
        }

        /// <summary>
        /// The agents of the JSON {Login_ID, Agents:[{AgentName, AgentID}]} looked up by name in members.xml:
        /// SUCCESS with their member ids, or FAIL naming the first agent that is not a member.
        /// </summary>
        [Op("ComCheckService/getAgentID")]
        static object GetAgentID(Call c)
        {
            string json = FromBase64(c.Args.First().InnerText);
            var members = Load("members.xml");
            var ids = new List<string>();
            foreach (Match m in Regex.Matches(json, "\"AgentName\"\\s*:\\s*\"([^\"]*)\""))
            {
                var member = members?.SelectSingleNode("//member[@name='" + m.Groups[1].Value.Replace("'", "") + "']") as XmlElement;
                if (member == null)
                    return new[] { "FAIL", "{\"rtnMsg\":\"查無代理人會員資料：" + m.Groups[1].Value + "\",\"rtnResult\":\"N\"}" };
                ids.Add(member.GetAttribute("id"));
            }
            return new[] { "SUCCESS", "{\"rtnMsg\":\"\",\"rtnResult\":\"" + string.Join(",", ids) + "\"}" };
        }

        /// <summary>Keeps the case XML under cases/&lt;key&gt;/ and answers SUCCESS with the key, which the upload then carries as session_id.</summary>
        [Op("ReceiveCaseService/receiveInfoXML")]
        static object ReceiveInfoXML(Call c)
        {
            string[] fail;
            var doc = CaseXml(c.Args.First().InnerText, out fail);
            if (fail != null) return fail;
            string key = NewKey();
            Directory.CreateDirectory(Local("cases", key));
            doc.Save(Local("cases", key, "case.xml"));
            return new[] { "SUCCESS", key };
        }

        /// <summary>
        /// I060_AP01Servlet045: appends each posted part to cases/&lt;session_id&gt;/upload; the part with
        /// file_order=Complete closes it under final_name and writes receipt.xml. Replies key=value|+key=value.
        /// </summary>
        [Op("syvebex.s060.connector.I060_AP01Servlet045")]
        static object Upload(Call c)
        {
            string key = Path.GetFileName(c["session_id"] ?? "");
            if (key == "" || !File.Exists(Local("cases", key, "case.xml")))
                return "result=FAIL|+failReason=查無送件編號" + key;
            File.AppendAllText(Local("cases", key, "parts.txt"), c["file_order"] + " " + c["file_name"] + " " + c.Body.Length + "\n");
            using (var f = new FileStream(Local("cases", key, "upload"), FileMode.Append)) f.Write(c.Body, 0, c.Body.Length);
            if (c["file_order"] != "Complete")
                return "result=SUCCESS|+session_id=" + key + "|+date_folder=" + DateTime.Now.ToString("yyyyMMdd");
            File.Move(Local("cases", key, "upload"), Local("cases", key, Path.GetFileName(c["final_name"] ?? "case.zip")));
            var receipt = new XmlDocument();
            var r = receipt.AppendChild(receipt.CreateElement("receipt"));
            string applyCaseNo = Load("cases", key, "case.xml").SelectSingleNode("//applyCaseNo")?.InnerText ?? "";
            string[] fields = { "rdcDocId", "1" + key, "ReceiveTime", DateTime.Now.ToString("yyyyMMddHHmmss"), "receiveNo", key, "applyCaseNo", applyCaseNo };
            var reply = new List<string> { "result=SUCCESS" };
            for (int i = 0; i < fields.Length; i += 2)
            {
                r.AppendChild(receipt.CreateElement(fields[i])).InnerText = fields[i + 1];
                reply.Add(fields[i] + "=" + fields[i + 1]);
            }
            receipt.Save(Local("cases", key, "receipt.xml"));
            return string.Join("|+", reply);
        }

        /// <summary>
        /// The received cases (those with a receipt) whose case XML holds, for every non-empty argument,
        /// one of its "|+"-separated values as an element's text; both the 4- and the 5-argument form.
        /// </summary>
        [Op("ReceiveCaseCheckService/queryReceiveCaseCheck")]
        static object QueryReceiveCaseCheck(Call c)
        {
            var rows = new List<XmlElement>();
            if (!Directory.Exists(Local("cases"))) return rows;
            foreach (string dir in Directory.GetDirectories(Local("cases")).OrderBy(d => d))
            {
                string key = Path.GetFileName(dir);
                var receipt = Load("cases", key, "receipt.xml");
                if (receipt == null) continue;
                var doc = Load("cases", key, "case.xml");
                var texts = new HashSet<string>(doc.SelectNodes("//*[not(*)]").Cast<XmlNode>().Select(n => n.InnerText.Trim()));
                var found = c.Args.ToDictionary(a => a.LocalName, a => a.InnerText.Split(new[] { "|+" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(texts.Contains));
                if (c.Args.Any(a => a.InnerText != "" && found[a.LocalName] == null)) continue;
                var row = new XmlDocument().CreateElement("row");
                Action<string, string> add = (n, v) => row.AppendChild(row.OwnerDocument.CreateElement(n, S060Ns)).InnerText = v;
                add("applyCaseNo", Found(found, "apply_case_no"));
                add("caseName", Found(found, "case_name"));
                add("caseReasonNo", Found(found, "case_reason_no"));
                add("applicantId", Found(found, "applicant_id"));
                add("caseinfoXml", doc.OuterXml);
                add("rdcDocId", receipt.SelectSingleNode("//rdcDocId").InnerText);
                add("receiveDateTime", receipt.SelectSingleNode("//ReceiveTime").InnerText);
                add("receiveNo", receipt.SelectSingleNode("//receiveNo").InnerText);
                rows.Add(row);
            }
            return rows;
        }

        static string Found(Dictionary<string, string> found, string arg) { string v; return found.TryGetValue(arg, out v) && v != null ? v : ""; }

        /// <summary>
        /// Every S045FeeService query over S045FeeService/&lt;query&gt;.xml (the query's name without Amt or
        /// RowCount): the items whose uid attribute is the uid argument and whose fields named like an
        /// argument (kind, busiTp, receiptPk) hold its value. The list op pages them (pageSize, pageNum
        /// from 1), RowCount counts them, Amt sums their amount field, ...ByReceiptPk gives the first.
        /// Paid lists hold only what was put in their files.
        /// </summary>
        [Op("S045FeeService/*")]
        static object FeeQuery(Call c)
        {
            string op = c.OpName, list = Regex.Replace(op, "(Amt|RowCount)$", "");
            var doc = Load("S045FeeService", list + ".xml");
            var items = (doc == null ? new List<XmlElement>() : doc.DocumentElement.ChildNodes.OfType<XmlElement>().ToList())
                .Where(i => c["uid"] == null || i.GetAttribute("uid") == c["uid"])
                .Where(i => c.Args.All(a => a.LocalName == "uid" || i[a.LocalName, i.NamespaceURI] == null || i[a.LocalName, i.NamespaceURI].InnerText == a.InnerText))
                .ToList();
            if (op.EndsWith("RowCount")) return items.Count;
            if (op.EndsWith("Amt"))
                return items.Sum(i => i.ChildNodes.OfType<XmlElement>().Where(f => Regex.IsMatch(f.LocalName, "^(srBalance|chargeAmt|allRegFee)$")).Select(f => long.Parse(f.InnerText)).FirstOrDefault());
            if (op.EndsWith("ByReceiptPk")) return items.FirstOrDefault();
            int size, num;
            if (int.TryParse(c["pageSize"], out size) && size > 0)
                items = items.Skip((int.TryParse(c["pageNum"], out num) && num > 1 ? num - 1 : 0) * size).Take(size).ToList();
            return items;
        }

        /// <summary>S045UtilServert: the server's time as &lt;ServerTimetamp&gt;yyyyMMddHHmmss&lt;/ServerTimetamp&gt;.</summary>
        [Op("S045UtilServert")]
        static object ServerTime(Call c)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Server><ServerTimetamp>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</ServerTimetamp></Server>";
        }

        /// <summary>Download045File?func=checkOne&amp;path=p: lowercase hex SHA-256 of the served file p, or ERROR.</summary>
        [Op("Download045File")]
        static object FileHash(Call c)
        {
            if (c["func"] != "checkOne") return "ERROR: func " + c["func"];
            string file = Local(c["path"] ?? "");
            if (!File.Exists(file)) return "ERROR: no file " + c["path"];
            using (var sha = SHA256.Create())
            using (var s = File.OpenRead(file))
                return string.Concat(sha.ComputeHash(s).Select(b => b.ToString("x2")));
        }

        /// <summary>UpdateVersionLogServlet?func=updateStart|updateFinish&amp;appname&amp;byhand&amp;identifyId: logs the line.</summary>
        [Op("UpdateVersionLogServlet")]
        static object UpdateVersionLog(Call c)
        {
            if (c["func"] != "updateStart" && c["func"] != "updateFinish") return "fail";
            Log("UpdateVersionLog.txt", string.Join(" ", new[] { "func", "appname", "byhand", "identifyId" }.Select(k => k + "=" + c[k])));
            return "success";
        }
    }
}
