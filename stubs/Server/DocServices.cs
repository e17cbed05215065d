// Stand-in operations for what BoxDoc and CaseReview call: the issued documents (SCNEC0901Service) and the
// received documents (SCNEC1001Service) of a case, and their files. Data folder layout:
//   SCNEC0901Service/<caseNo>.xml                     <list> of <issueDoc> in wire form (issueNo, issueTypeC, enclosures)
//   SCNEC0901Service/<caseNo>/<issueNo>/<fileType>.pdf  an issued document's file of that type
//   SCNEC1001Service/<caseNo>.xml                     <list> of <rdcDocList> in wire form (applicationDoc, ...DocList)
//   SCNEC1001Service/<rdcDocId>/<objectId>             a received document's file
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace StubServer
{
    public static partial class Server
    {
        const string ScnecNs = "http://xsd.model.scnec.syvebex/xsd";

        [Op("SCNEC0901Service/test")]
        static object DocTest(Call c) { return null; }

        /// <summary>queryPagingIssueDoc / queryPagingRdcDoc: the case's (docNo's) list from offset, at most maxCount, and the count of all.</summary>
        [Op("SCNEC0901Service/queryPagingIssueDoc")]
        [Op("SCNEC1001Service/queryPagingRdcDoc")]
        static object QueryPagingDoc(Call c)
        {
            var doc = Load(c.Req.Url.Segments.Last(), Path.GetFileName(c["docNo"] ?? "") + ".xml");
            var items = doc == null ? new XmlElement[0] : doc.DocumentElement.ChildNodes.OfType<XmlElement>().ToArray();
            int offset, max;
            int.TryParse(c["offset"], out offset);
            if (!int.TryParse(c["maxCount"], out max) || max <= 0) max = items.Length;
            var result = new XmlDocument().CreateElement("return");
            foreach (var i in items.Skip(offset).Take(max)) result.AppendChild(result.OwnerDocument.ImportNode(i, true));
            result.AppendChild(result.OwnerDocument.CreateElement("queryRowCount", ScnecNs)).InnerText = items.Length.ToString();
            return result;
        }

        [Op("SCNEC0901Service/downloadIssueDoc")]
        static object DownloadIssueDoc(Call c) { return DMDoc(Local("SCNEC0901Service", c["applyCaseNo"], c["issueNo"], c["fileType"] + ".pdf")); }

        [Op("SCNEC1001Service/downloadRdcDoc")]
        static object DownloadRdcDoc(Call c) { return DMDoc(Local("SCNEC1001Service", c["rdcDocId"], c["objectId"])); }

        /// <summary>DMDoc: success and the file's Base64 content, or success false when the file is not held.</summary>
        static XmlElement DMDoc(string file)
        {
            var result = new XmlDocument().CreateElement("return");
            bool held = File.Exists(file);
            if (held) result.AppendChild(result.OwnerDocument.CreateElement("fileContent", ScnecNs)).InnerText = Convert.ToBase64String(File.ReadAllBytes(file));
            result.AppendChild(result.OwnerDocument.CreateElement("success", ScnecNs)).InnerText = held ? "true" : "false";
            return result;
        }
    }
}
