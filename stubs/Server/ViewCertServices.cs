// Stand-in operations for what ViewCert calls: the member data service (MemberInfoService), the mobile
// certificate login (ApiAth01/03/02, CreateQRcode; the stand-in plays the phone app, which accepts every push)
// and the S020 name lookup, and the S050 case server (SendCaseServlet). Data folder layout:
//   members.xml                    <member id name [Type AttorneyNumber Mail ...]/>: the member data, one
//                                  attribute per queryInfo key (Type 1 person, 2 company)
//   mobile/<ticket>                the ID an ApiAth01 (QR code) or ApiAth03 (push) ticket was given for
//   S050/mail/<id>.zip             the delivered mail waiting for a member, downloaded with ?id=<id>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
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
        static XmlElement Member(string id)
        {
            return Load("members.xml")?.SelectSingleNode("//member[@id='" + (id ?? "").Replace("'", "") + "']") as XmlElement;
        }

        static readonly string[] MemberKeys = { "Type", "AttorneyNumber", "Mail", "FullNameEN", "CompanyNameCH", "CompanyNameEN", "RpsNameCH",
            "RpsNameEN", "OfficeID", "OfficeName", "TelephoneNumber1", "Mobile1", "FaxNumber", "LocalConAddrCH", "LocalConAddrEN",
            "NationalAddrAllO", "OfficeAddrCH", "OfficeAddrEN", "CertificateNumber", "SerialNumber", "Status" };

        /// <summary>queryInfo(id): Result=0|Uid=..|FullNameCH=..|&lt;key&gt;=&lt;attribute&gt;... of the member (Type 1 when not given), or Result=1.</summary>
        [Op("MemberInfoService/queryInfo")]
        static object QueryInfo(Call c)
        {
            var m = Member(c["id"]);
            if (m == null) return "Result=1";
            return "Result=0|Uid=" + m.GetAttribute("id") + "|FullNameCH=" + m.GetAttribute("name") + "|" +
                string.Join("|", MemberKeys.Select(k => k + "=" + (k == "Type" && !m.HasAttribute(k) ? "1" : m.GetAttribute(k))));
        }

        /// <summary>IntranetCallS020Servlet?userId=: Result=0|FullNameCH=&lt;name&gt;| of the member, or Result=1.</summary>
        [Op("IntranetCallS020Servlet")]
        static object S020Name(Call c)
        {
            var m = Member(c["userId"]);
            return m == null ? "Result=1|" : "Result=0|FullNameCH=" + m.GetAttribute("name") + "|";
        }

        /// <summary>A JSON body's string values by name.</summary>
        static Dictionary<string, string> Json(Call c)
        {
            return Regex.Matches(Encoding.UTF8.GetString(c.Body), "\"(\\w+)\"\\s*:\\s*\"([^\"]*)\"").Cast<System.Text.RegularExpressions.Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        }

        static string Ticket(string idNo)
        {
            string t = NewKey();
            Directory.CreateDirectory(Local("mobile"));
            File.WriteAllText(Local("mobile", t), idNo);
            return t;
        }

        static string TicketId(string ticket)
        {
            return ticket != null && File.Exists(Local("mobile", ticket)) ? File.ReadAllText(Local("mobile", ticket)) : null;
        }

        /// <summary>A national ID: one capital letter and nine digits.</summary>
        static bool WellFormedId(string id)
        {
            return Regex.IsMatch(id ?? "", "^[A-Z][0-9]{9}$");
        }

        /// <summary>
        /// ApiAth01 {"idNo"}: a QR-code ticket {"spTicket"} for a well-formed ID, else {"spTicket":""}. The mobile
        /// certificate service does not know the portal's members: the S020 name lookup tells a non-member.
        /// </summary>
        [Op("ApiAth01")]
        static object Ath01(Call c)
        {
            string id = Json(c)["idNo"];
            return "{\"spTicket\":\"" + (WellFormedId(id) ? Ticket(id) : "") + "\"}";
        }

        /// <summary>ApiAth03 {"idNo"}: the push to the phone of a well-formed ID, accepted at once; its ticket {"spTicket"}.</summary>
        [Op("ApiAth03")]
        static object Ath03(Call c)
        {
            string id = Json(c)["idNo"];
            return "{\"spTicket\":\"" + (WellFormedId(id) ? Ticket(id) : "") + "\"}";
        }

        /// <summary>CreateQRcode {"spTicket"}: a PNG that shows the ticket.</summary>
        [Op("CreateQRcode")]
        static object QRcode(Call c)
        {
            using (var bmp = new Bitmap(200, 200))
            using (var g = Graphics.FromImage(bmp))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(Json(c)["spTicket"], SystemFonts.DefaultFont, Brushes.Black, new RectangleF(10, 90, 180, 40));
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// ApiAth02 {"spTicket1", "spTicket2"}: when both tickets were given for one ID, the signature
        /// {"signature"} (Base64 SHA-256 of the tickets and the ID); else {"signature":""}.
        /// </summary>
        [Op("ApiAth02")]
        static object Ath02(Call c)
        {
            var j = Json(c);
            string t1, t2, id = j.TryGetValue("spTicket1", out t1) ? TicketId(t1) : null;
            string signature = id != null && j.TryGetValue("spTicket2", out t2) && TicketId(t2) == id && t1 != t2
                ? Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(t1 + t2 + id))) : "";
            return "{\"signature\":\"" + signature + "\"}";
        }

        /// <summary>
        /// The S050 case server. POST form method=isAlive, or testMethod = check (Result, Name),
        /// checkIdNew / checkElecDelivery (Result, Name, Number of mails), checkName4Mail (Type when the name
        /// is the member's), mailCount (Number), delServerZip (deletes the mail); GET ?id=: the mail zip.
        /// </summary>
        [Op("SendCaseServlet")]
        static object SendCase(Call c)
        {
            var form = System.Web.HttpUtility.ParseQueryString(Encoding.UTF8.GetString(c.Body));
            string id = form["id"] ?? form["user_id"] ?? c["id"];
            string mail = Local("S050", "mail", Path.GetFileName(id ?? "") + ".zip");
            var m = Member(id);
            string number = "Number=" + (File.Exists(mail) ? 1 : 0);
            switch (form["testMethod"] ?? (form["method"] == "isAlive" ? "isAlive" : null))
            {
                case "isAlive": return "Result=0";
                case "check": return m == null ? "Result=1" : "Result=0|Name=" + m.GetAttribute("name");
                case "checkIdNew":
                case "checkElecDelivery": return m == null ? "Result=1" : "Result=0|Name=" + m.GetAttribute("name") + "|" + number;
                case "checkName4Mail": return m == null || m.GetAttribute("name") != System.Web.HttpUtility.UrlDecode(form["name"] ?? "") ? "Result=1" : "Result=0|Type=" + (m.HasAttribute("Type") ? m.GetAttribute("Type") : "1");
                case "mailCount": return number;
                case "delServerZip": File.Delete(mail); return "Result=0";
                case null: return File.Exists(mail) ? File.ReadAllBytes(mail) : new byte[0];
                default: return "Result=1|Error=testMethod " + form["testMethod"];
            }
        }
    }
}
