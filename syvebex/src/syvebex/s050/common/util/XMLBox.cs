/*
 * Converts between XML documents and the application's value objects. It loads XML from a file
 * path, a Java-style input stream or a byte array, and reads application, signer, attachment,
 * mail, user and status data into ApplyCase, Signer, Applicant, MailCase, AttachmentVO and
 * Hashtable objects. It also writes ApplyCase data back into new application and S050ApplyCase
 * documents. Every field read goes through getNodeText, which returns "" for a missing node when
 * the caller allows it and otherwise throws S050Exception naming the path. Element names written
 * by updateApplyCase and updateSignerInfo match the ones readApplyCase and readSignerInfo look up,
 * so a saved case can be read back.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;
using System.Xml.Schema;
using syvebex.s050.common.vo;
using syvebex.s050.common.exception;
using java.io;
using log4net;
using System.Xml.XPath;
namespace syvebex.s050.common.util
{
    /**
    * XML 操作工具
    */
    public class XMLBox
    {
         /// <summary>
         /// Shared by all methods; each caught exception logs only its stack trace here, before it
         /// is rethrown or wrapped.
         /// </summary>
         private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        /// <summary>
        /// Charset used to decode the stream in createDocument(InputStream); the byte-array and
        /// serialization paths use Encoding.UTF8 directly and ignore this field.
        /// </summary>
        static string encoding = "UTF-8";

        /// <summary>
        /// Loads and parses the file at filePath; parse errors from XmlDocument.Load reach the
        /// caller unwrapped. Setting XmlResolver to null before Load keeps external DTDs and
        /// entities from being fetched.
        /// </summary>
        public static XmlDocument createDocument(String filePath)
        {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
            return doc;
        }
        /// <summary>
        /// Reads the whole stream as text line by line, drops a leading byte-order mark and parses
        /// the rebuilt string; the reader, and through it the stream, is closed in the finally
        /// block.
        /// </summary>
        public static XmlDocument createDocument(InputStream input)
        {
            
                BufferedReader r = new BufferedReader(new InputStreamReader(input, encoding));
                StringBuilder str = new StringBuilder();
                try
                {

                
                // The read-ahead limit of 2 covers the single character read next, so reset
                // returns to the start when that character is not U+FEFF; when it is, the mark
                // character is consumed and never reaches LoadXml.
                r.mark(2);
                if (r.read() == 0xFEFF)
                {
                }
                else
                {
                    r.reset();

                }
                string line = "";
                // readLine strips each line terminator and AppendLine adds Environment.NewLine
                // back, so line endings in the parsed text follow the platform, not the source.
                while ((line = r.readLine()) != null)
                {

                    str.AppendLine(line);
                }
                }
                catch (Exception e)
                {
                    // A read failure is only logged; the text gathered so far is still parsed
                    // below, so the caller may see an XmlException from LoadXml instead of the
                    // read error.
                    _logger.Error(e.StackTrace);
                }
                finally
                {
                    if (r != null)
                    {
                        r.close();
                    }
                }
                string s = str.ToString();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(s);
                return doc;
        }
         
        /// <summary>
        /// Parses a UTF-8 byte array after discarding any bytes in front of the first '&lt;'. Only
        /// XmlException is converted into S050Exception with Error_XML_Doc_Parse_Fail, and the
        /// array must hold at least one byte because bytes[0] is read unguarded.
        /// </summary>
        public XmlDocument getDocument(byte[] bytes)
        {
            try
            {
                // Example with a UTF-8 byte-order mark EF BB BF in front of "<a/>": the loop
                // post-increments past the '<' and stops with i = 4, i-- sets it back to 3, and
                // the copy of Length - 3 bytes starts at the '<'.
                if (bytes[0] != '<')
                {
                    int i = 0;
                    while (i < bytes.Length)
                        if (bytes[i++] == '<')
                            break;
                    i--;
                    byte[] newBytes = new byte[bytes.Length - i];
                    Array.Copy(bytes, i, newBytes, 0, newBytes.Length);
                    bytes = newBytes;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(System.Text.Encoding.UTF8.GetString(bytes));
                return doc;
            }
            catch (XmlException e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception(Message.Error_XML_Doc_Parse_Fail, e);
             
            }

        }

        /// <summary>
        /// Serializes with OuterXml and encodes as UTF-8 without a byte-order mark. No indentation
        /// is added, and an XML declaration, if the document has one, is kept as is, including
        /// whatever encoding it names.
        /// </summary>
        public Byte[] getXmlBytes(XmlDocument document)
        {
            String context = document.OuterXml;
            return System.Text.Encoding.UTF8.GetBytes(context);

        }

        /// <summary>
        /// Builds a Hashtable with keys card_type, user_id and user_name, plus user_file_path when
        /// is_card is false. Each value is taken from the first matching user element anywhere in
        /// the document, and missing elements become "" rather than errors.
        /// </summary>
        public Hashtable readUserInfo(XmlDocument doc, String user_info_folder, bool is_card)
        {
            Hashtable info = new Hashtable();
            XmlNode root = doc.DocumentElement;
            try
            {
                if (is_card)
                {
                    info.Add("card_type", getNodeText(root, "//user/card_type", true));
                    info.Add("user_id", getNodeText(root, "//user/user_id", true));
                    info.Add("user_name", getNodeText(root, "//user/user_name", true));
                }
                else
                {
                    info.Add("card_type", getNodeText(root, "//user/card_type", true));
                    info.Add("user_id", getNodeText(root, "//user/user_id", true));
                    info.Add("user_name", getNodeText(root, "//user/user_name", true));
                    info.Add("user_file_path", getNodeText(root, "//user/user_file_path", true));
                }
                    
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                // A non-blank user_info_folder rethrows the original exception; a blank one wraps
                // it in S050Exception with Error_XML_WrongFormat_Info, passing the blank value as
                // the message argument.
                if (user_info_folder.Trim().Length > 0)
                {
                    throw e;
                }
                else
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_Info, user_info_folder, e);
                }
            }
            return info;
        }

        /// <summary>
        /// Same pattern as readUserInfo, for the single file_name value under pfxinfo; s only
        /// chooses between rethrowing (non-blank) and wrapping (blank).
        /// </summary>
        public Hashtable readPfxInfo(XmlDocument doc, String s)
        {
            Hashtable info = new Hashtable();
            XmlNode root = doc.DocumentElement;
            try
            {
                info.Add("file_name", getNodeText(root, "//pfxinfo/file_name", true));
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                if (s.Trim().Length > 0)
                {
                    throw e;
                }
                else
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_Info, s, e);
                }
            }
            return info;
        }
        /// <summary>
        /// Fills a MailCase from the first email element. All eight fields are optional, so a
        /// document without them yields a MailCase of empty strings; Email_content comes from the
        /// mail_content element. Unlike the ApplyCase readers, the catch here takes every exception
        /// type.
        /// </summary>
        public MailCase readMailCase(XmlDocument doc, String s)
        {
            try
            {
                MailCase mailCase = new MailCase();
                XmlNode root = doc.DocumentElement;
                mailCase.Receive_date = getNodeText(root, "//email/receive_date", true);
                mailCase.Email_no = getNodeText(root, "//email/email_no", true);
                mailCase.Rdc_doc_id = getNodeText(root, "//email/rdc_doc_id", true);
                mailCase.Apply_case_no = getNodeText(root, "//email/apply_case_no", true);
                mailCase.Gist = getNodeText(root, "//email/gist", true);
                mailCase.Receiver = getNodeText(root, "//email/receiver", true);
                mailCase.Receiver_code = getNodeText(root, "//email/receiver_code", true);
                mailCase.Email_content = getNodeText(root, "//email/mail_content", true);
                return mailCase;
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                if (s.Trim().Length > 0)
                {
                    throw e;
                }
                else
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_Info, s, e);
                }

            }
        }

        /// <summary>
        /// Same reader as readApplyCase(doc, s), except that Port is fixed to "443" instead of
        /// being read from a port element, so a document without one still loads here.
        /// </summary>
        public ApplyCase readApplyCase443(XmlDocument doc, String s)
        {
            try
            {
                ApplyCase applyCase = new ApplyCase();
                XmlNode root = doc.DocumentElement;
                applyCase.ApplyCaseNo = getNodeText(root, "//application/applyCaseNo", true);
                applyCase.UserVersion = getNodeText(root, "//application/userVersion",true);
                applyCase.UserCaseName = getNodeText(root, "//application/userCaseName", true);
                applyCase.EditorVersion = getNodeText(root, "//application/editorVersion",false);
                applyCase.DtdVersion = getNodeText(root, "//application/dtdVersion",false);
                applyCase.FormVersion = getNodeText(root, "//application/formVersion",false);
                applyCase.FormType = getNodeText(root, "//application/type",false);
                applyCase.FormID = getNodeText(root, "//application/formID",false);
                applyCase.FormEncoding = getNodeText(root, "//application/encoding",false);
                applyCase.FeeVersion = getNodeText(root, "//application/feeVersion",false);
                applyCase.FeePrice = getNodeText(root, "//application/feePrice",false);
                applyCase.Port = "443";
                applyCase.CaseName = getNodeText(root, "//application/name",false);
                // Each readSingerInfo call yields one Signer per matching node. Every selected
                // nationality, applicant and attorney element must therefore contain id and name
                // children, or getNodeText throws S050Exception.
                applyCase.Nationality = readSingerInfo(doc, "//application/applicants/applicant/nationality");
                applyCase.ApplicantVOs = readSingerInfo(doc, "//application/applicants/applicant");
                applyCase.AttorneyVOs = readSingerInfo(doc, "//application/attornies/attorney");
                applyCase.UpdateSignersString();
                applyCase.Attachments = readAttachments(doc, "//application/attachments/attachment");
                return applyCase;
            }
            catch (S050Exception e)
            {
                _logger.Error(e.StackTrace);
                // Only S050Exception is caught, so other exceptions, such as the
                // NullReferenceException from a document without a root element, pass through
                // unlogged. A blank s wraps the exception with Error_XML_WrongFormat_ApplyCase; a
                // non-blank s rethrows it.
                if (s.Trim().Length <= 0)
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_ApplyCase ,s, e);
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Fills App and Att on an existing ApplyCase, choosing from the form code s which party
        /// list becomes App, and sets ChkFormTag; the same object is returned.
        /// </summary>
        public ApplyCase readAllXmlCase(XmlDocument doc, String s, ApplyCase applyCase)
        {
            try
            {                
                // Examples: "P0801" reads assignee nodes, "P0802" inheritor nodes, "P00031"
                // submitter nodes, and any other code reads applicant nodes. Equals is
                // case-sensitive, and s must be non-null.
                if (s.Equals("P0801"))
                {
                    applyCase.App = readAppInfo(doc, "//parties//assignees//assignee", s);
                }
                else if (s.Equals("P0802"))
                {
                    applyCase.App = readAppInfo(doc, "//parties//inheritors//inheritor", s);
                }
                else if (s.Equals("P00031"))
                {
                    applyCase.App = readAppInfo(doc, "//parties//submitters//submitter", s);
                }
                else
                { 
                    applyCase.App = readAppInfo(doc, "//parties//applicants//applicant", s);
                }

                // Agents are read for every code; each Applicant also gets the first character of
                // s as its type, e.g. "P" for "P0801".
                applyCase.Att = readAppInfo(doc, "//parties//agents//agent", s);
                try
                {
                    // For "P1202" the flag is false when no total-page element under page-number
                    // exists; every other code sets it true without looking. A failure here is
                    // logged and leaves ChkFormTag as it was, so it never aborts the read.
                    if (s.Equals("P1202"))
                    {
                        applyCase.ChkFormTag = chkPageInfo(doc, "//page-number//total-page", s);
                    }
                    else
                    {
                        applyCase.ChkFormTag = true;
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e.StackTrace);
                }
                return applyCase;
            }
            catch (S050Exception e)
            {
                _logger.Error(e.StackTrace);
                if (s.Trim().Length <= 0)
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_ApplyCase, s, e);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Same as readAllXmlCase applied to a new ApplyCase, except that "P00031" falls into the
        /// applicant branch and ChkFormTag is not set.
        /// </summary>
        public ApplyCase readXmlCase(XmlDocument doc, String s)
        {
            try
            {                
                ApplyCase applyCase = new ApplyCase();
                if (s.Equals("P0801"))
                {
                    applyCase.App = readAppInfo(doc, "//parties//assignees//assignee", s);
                }
                else if (s.Equals("P0802"))
                {
                    applyCase.App = readAppInfo(doc, "//parties//inheritors//inheritor", s);
                }
                else
                {
                    applyCase.App = readAppInfo(doc, "//parties//applicants//applicant", s);
                    
                }
                applyCase.Att = readAppInfo(doc, "//parties//agents//agent", s);

                return applyCase;
            }
            catch (S050Exception e)
            {
                _logger.Error(e.StackTrace);
                if (s.Trim().Length <= 0)
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_ApplyCase, s, e);
                }
                else
                {
                    throw e;
                }
            }
        }



        /// <summary>
        /// Reads the application header fields, signers and attachments into a new ApplyCase. The
        /// boolean passed to getNodeText is isAllowNull: applyCaseNo, userVersion, userCaseName and
        /// port may be missing and become "". Each field passed false is required, and a missing
        /// one throws S050Exception naming its path.
        /// </summary>
        public ApplyCase readApplyCase(XmlDocument doc, String s)
        {
            try
            {
                ApplyCase applyCase = new ApplyCase();
                XmlNode root = doc.DocumentElement;
                applyCase.ApplyCaseNo = getNodeText(root, "//application/applyCaseNo", true);
                applyCase.UserVersion = getNodeText(root, "//application/userVersion",true);
                applyCase.UserCaseName = getNodeText(root, "//application/userCaseName", true);
                applyCase.EditorVersion = getNodeText(root, "//application/editorVersion",false);
                applyCase.DtdVersion = getNodeText(root, "//application/dtdVersion",false);
                applyCase.FormVersion = getNodeText(root, "//application/formVersion",false);
                applyCase.FormType = getNodeText(root, "//application/type",false);
                applyCase.FormID = getNodeText(root, "//application/formID",false);
                applyCase.FormEncoding = getNodeText(root, "//application/encoding",false);
                applyCase.FeeVersion = getNodeText(root, "//application/feeVersion",false);
                applyCase.FeePrice = getNodeText(root, "//application/feePrice",false);
                applyCase.Port = getNodeText(root, "//application/port",true);
                applyCase.CaseName = getNodeText(root, "//application/name",false);
                applyCase.Nationality = readSingerInfo(doc, "//application/applicants/applicant/nationality");
                applyCase.ApplicantVOs = readSingerInfo(doc, "//application/applicants/applicant");
                applyCase.AttorneyVOs =readSingerInfo(doc, "//application/attornies/attorney");
                applyCase.UpdateSignersString();
                applyCase.Attachments = readAttachments(doc, "//application/attachments/attachment");
                return applyCase;
            }
            catch (S050Exception e)
            {
                _logger.Error(e.StackTrace);
                if (s.Trim().Length <= 0)
                {
                    throw new S050Exception(Message.Error_XML_WrongFormat_ApplyCase ,s, e);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Passes a blank context, so a missing required element always surfaces as S050Exception
        /// with Error_XML_WrongFormat_ApplyCase wrapping the detailed one.
        /// </summary>
        public ApplyCase readApplyCase(XmlDocument doc)
        {
            return readApplyCase(doc, "");
        }

        /// <summary>
        /// Maps each node matched by the XPath, in document order, to a Signer; no match gives an
        /// empty list, never null.
        /// </summary>
        private ArrayList readSingerInfo(XmlDocument doc, String path)
        {            
            XmlNodeList nodes = doc.SelectNodes(path);
            ArrayList voes = new ArrayList();
            foreach (XmlNode node in nodes)
            {
                voes.Add(readSignerInfo(node));
            }
            return voes;
        }


        /// <summary>
        /// Maps each matched party node to an Applicant tagged with s; no match gives an empty
        /// list.
        /// </summary>
        private ArrayList readAppInfo(XmlDocument doc, String path, String s)
        {
            XmlNodeList nodes = doc.SelectNodes(path);
            ArrayList voes = new ArrayList();
            foreach (XmlNode node in nodes)
            {
                voes.Add(readAppInfo(node, s));
            }
            return voes;
        }

        /// <summary>
        /// Returns false only when the XPath matches no node, e.g. a document with no total-page
        /// inside page-number; s is not consulted.
        /// </summary>
        private bool chkPageInfo(XmlDocument doc, String path, String s)
        {
            int a = 0;
            bool ChkFormTag = true;

            XmlNodeList nodes = doc.SelectNodes(path);
            a = nodes.Count;
            if (a == 0)
                ChkFormTag = false;
            return ChkFormTag;
        }
        /// <summary>
        /// Reads one signer element using paths relative to node. id and name are required and
        /// throw S050Exception when absent; the other fields default to "".
        /// </summary>
        private Signer readSignerInfo(XmlNode node)
        {
            Signer signer = new Signer();
            signer.Id = getNodeText(node, "id", false);
            signer.Name = getNodeText(node, "name", false);

            String istr = getNodeText(node, "isReceiver", true);
            // The comparison is case-insensitive, so "true" and the "True" written by
            // updateSignerInfo both give true; a missing element gives "" and so false.
            if (istr != null && istr.ToUpper().Equals("TRUE"))
            {
                signer.isReceiver = true;
            }
            else
            {
                signer.isReceiver = false;
            }
            signer.familyName = getNodeText(node, "FamilyNameC", true);
            signer.givenName = getNodeText(node, "GivenNameC", true);
            signer.companyName = getNodeText(node, "CompanyNameC", true);
            // A nested attorney child is read recursively into signer.attorney, which stays unset
            // when there is none; that nested element also needs id and name.
            XmlNode sn = node.SelectSingleNode("attorney");
            if (sn != null)
            {
                signer.attorney = readSignerInfo(sn);
            }

            // data, time and status come from the signature child; missing ones become "".
            signer.signature = getNodeText(node, "signature/data", true);
            signer.time = getNodeText(node, "signature/time", true);
            signer.status = getNodeText(node, "signature/status", true);
            signer.serialNumber = getNodeText(node, "serialNumber", true);
            signer.issuerDER = getNodeText(node, "issuerDER", true);
            signer.holderId = getNodeText(node, "holderId", true);
            signer.cardLevel = getNodeText(node, "cardLevel", true);
            

            return signer;
        }


        /// <summary>
        /// "addressbook//iid" takes the first iid at any depth under the addressbook child, and the
        /// same holds for email; all three fields are optional.
        /// </summary>
        private Applicant readAppInfo(XmlNode node, String s)
        {
            Applicant app = new Applicant();
            app.id = getNodeText(node, "addressbook//iid", true);
            app.email = getNodeText(node, "addressbook//email", true);
            app.customer = getNodeText(node, "customer-number", true);            
                // s must be non-empty here; an empty s makes Substring throw
                // ArgumentOutOfRangeException, which is not an S050Exception.
                app.type = s.Substring(0, 1); 
            return app;
        }



        /// <summary>
        /// Builds one AttachmentVO per matched node, with optional originalPath and digest that are
        /// both "" when missing.
        /// </summary>
        private ArrayList readAttachments(XmlDocument doc, String path)
        {
            XmlNodeList nodes = doc.SelectNodes(path);
            ArrayList voes = new ArrayList();
            AttachmentVO vo;
            foreach (XmlNode node in nodes)
            {
                vo = new AttachmentVO();
                vo.OriginalPath = getNodeText(node, "originalPath", true);
                vo.Digest = getNodeText(node, "digest", true);
                voes.Add(vo);
            }
            return voes;
        }

        // 儲存為電子檔前先更新 XML
        public XmlDocument updateApplyCase(ApplyCase applyCase)
        {
            // Builds a fresh document whose root is application, with children in a fixed order.
            // getStr turns null fields into "" and trims the rest, so every header element is
            // written even when it is empty.
            XmlDocument document = new XmlDocument();
            XmlNode root = document.CreateElement("application");
            document.AppendChild(root);
                        
            XmlElement row;

            row = document.CreateElement ("applyCaseNo");
            row.InnerText = getStr(applyCase.ApplyCaseNo);
            root.AppendChild(row);

            row = document.CreateElement ("userVersion");
            row.InnerText = (getStr(applyCase.UserVersion));
            root.AppendChild(row);

            row = document.CreateElement ("userCaseName");
            row.InnerText = (getStr(applyCase.UserCaseName));
            root.AppendChild(row);

            // 目前預設為 pki
            row = document.CreateElement ("signMethod");
            row.InnerText = ("pki");
            root.AppendChild(row);

            row = document.CreateElement ("editorVersion");
            row.InnerText = (getStr(applyCase.EditorVersion));
            root.AppendChild(row);

            row = document.CreateElement ("dtdVersion");
            row.InnerText = (getStr(applyCase.DtdVersion));
            root.AppendChild(row);

            row = document.CreateElement ("formVersion");
            row.InnerText = (getStr(applyCase.FormVersion));
            root.AppendChild(row);

            row = document.CreateElement ("type");
            row.InnerText = (getStr(applyCase.FormType));
            root.AppendChild(row);

            row = document.CreateElement ("formID");
            row.InnerText = (getStr(applyCase.FormID));
            root.AppendChild(row);

            row = document.CreateElement ("encoding");
            row.InnerText = (getStr(applyCase.FormEncoding));
            root.AppendChild(row);


            row = document.CreateElement ("feeVersion");
            row.InnerText = (getStr(applyCase.FeeVersion));
            root.AppendChild(row);

            row = document.CreateElement ("feePrice");
            row.InnerText = (getStr(applyCase.FeePrice));
            root.AppendChild(row);

            row = document.CreateElement ("name");
            row.InnerText = (getStr(applyCase.CaseName));
            root.AppendChild(row);

            row = document.CreateElement ("port");
            row.InnerText = (getStr(applyCase.Port));
            root.AppendChild(row);

            // The three containers are appended empty here and filled afterwards by the helpers,
            // which look them up by name under the root.
            row = document.CreateElement ("applicants");            
            root.AppendChild(row);

            row = document.CreateElement ("attornies");            
            root.AppendChild(row);

            row = document.CreateElement ("attachments");
            root.AppendChild(row);

            // The element names applicant and attorney match the paths readApplyCase uses, so the
            // written document can be read back by it.
            updateSignerInfo(document, "applicants", "applicant", applyCase.ApplicantVOs);
            updateSignerInfo(document, "attornies", "attorney", applyCase.AttorneyVOs);

            updateAttachments(document, applyCase.Attachments);

            return document;
        }

        /// <summary>
        /// Empties the named container under the root, then writes one targetPath element into it
        /// per Signer; a null list leaves the container empty.
        /// </summary>
        private void updateSignerInfo(XmlDocument doc, String parentPath, String targetPath, ArrayList list)
        {
            // FirstChild is the application root because it is the only node appended to the document.
            // When parentPath is missing, nothing is written.
            XmlNode signers = doc.FirstChild.SelectSingleNode(parentPath);
            if (signers == null) return;
            XmlNodeList childNodes = signers.ChildNodes;
            foreach(XmlNode childNode in childNodes){
                signers.RemoveChild(childNode);
            }
            // Each entry is cast to Signer, so the list may hold only Signer objects; any other
            // object throws InvalidCastException.
            for (int i = 0; list != null && i < list.Count; i++)
            {
                Signer signer = (Signer)list[i];
                XmlElement row = doc.CreateElement(targetPath);
                updateSignerInfo(signer, row);
                signers.AppendChild(row);
            }
        }

        /// <summary>
        /// Writes one signer's fields as children of node, creating them through node's owner
        /// document so they can be appended. Optional values are written only when non-empty, and
        /// are trimmed. isReceiver, signature, cardLevel and holderId are always written.
        /// </summary>
        private void updateSignerInfo(Signer signer, XmlNode node)
        {
            if (!String.IsNullOrEmpty(signer.Id))
            {
                XmlElement _id = node.OwnerDocument.CreateElement("id");
                _id.InnerText = signer.Id.Trim();
                node.AppendChild(_id);
            }
         
            if (!String.IsNullOrEmpty(signer.Name))
            {
                XmlElement _name = node.OwnerDocument.CreateElement("name");
                _name.InnerText = signer.Name.Trim();
                node.AppendChild(_name);
            }

            // bool.ToString gives "True" or "False", which readSignerInfo accepts because it
            // upper-cases before comparing.
            XmlElement _ir = node.OwnerDocument.CreateElement("isReceiver");
            _ir.InnerText = (signer.isReceiver.ToString());
            node.AppendChild(_ir);

            // These three names are trimmed before the check, so they must be non-null. A value of
            // spaces only is skipped, while a written value keeps its surrounding spaces.
            if (!String.IsNullOrEmpty(signer.familyName.Trim()))
            {
                XmlElement _familyName = node.OwnerDocument.CreateElement("FamilyNameC");
                _familyName.InnerText = signer.familyName.ToString();
                node.AppendChild(_familyName);
            }
            if (!String.IsNullOrEmpty(signer.givenName.Trim()))
            {
                XmlElement _givenName = node.OwnerDocument.CreateElement("GivenNameC");
                _givenName.InnerText = signer.givenName.ToString();
                node.AppendChild(_givenName);
            }

            if (!String.IsNullOrEmpty(signer.companyName.Trim()))
            {
                XmlElement _companyName = node.OwnerDocument.CreateElement("CompanyNameC");
                _companyName.InnerText = signer.companyName.ToString();
                node.AppendChild(_companyName);
            }

            // A nested attorney is written recursively under its own attorney element, mirroring
            // the recursive read in readSignerInfo.
            if (signer.attorney != null)
            {
                XmlElement _attorney = node.OwnerDocument.CreateElement("attorney");
                updateSignerInfo(signer.attorney, _attorney);
                node.AppendChild(_attorney);
            }
            //Update<signature>info
            XmlElement signature = node.OwnerDocument.CreateElement("signature");
            if(!String.IsNullOrEmpty(signer.signature)){
                XmlElement _data = node.OwnerDocument.CreateElement("data");
                _data.InnerText = (signer.signature.Trim());
                signature.AppendChild(_data);
            }

            if(!String.IsNullOrEmpty(signer.time)){
                XmlElement _time = node.OwnerDocument.CreateElement("time");
                _time.InnerText = (signer.time.Trim());
                signature.AppendChild(_time);
            }

            if(!String.IsNullOrEmpty(signer.status)){
                XmlElement _status = node.OwnerDocument.CreateElement("status");
                _status.InnerText = (signer.status.Trim());
                signature.AppendChild(_status);
            }

            // The signature element is appended even when data, time and status are all empty,
            // which gives an empty signature element.
            node.AppendChild(signature);

            if (!String.IsNullOrEmpty(signer.serialNumber))
            {
                XmlElement _serialNumber = node.OwnerDocument.CreateElement("serialNumber");
                _serialNumber.InnerText = (signer.serialNumber.Trim());
                node.AppendChild(_serialNumber);
            }

            if (!String.IsNullOrEmpty(signer.issuerDER))
            {
                XmlElement _issuerDER = node.OwnerDocument.CreateElement("issuerDER");
                _issuerDER.InnerText = (signer.issuerDER.Trim());
                node.AppendChild(_issuerDER);
            }

            // cardLevel and holderId are written as empty elements when unset, so both are present
            // in every signer element.
            if (!String.IsNullOrEmpty(signer.cardLevel))
            {
                XmlElement _cardLevel = node.OwnerDocument.CreateElement("cardLevel");
                _cardLevel.InnerText = (signer.cardLevel.Trim());
                node.AppendChild(_cardLevel);
            }
            else
            {
                XmlElement _cardLevel = node.OwnerDocument.CreateElement("cardLevel");
                _cardLevel.InnerText = string.Empty;
                node.AppendChild(_cardLevel);
            }

            if (!String.IsNullOrEmpty(signer.holderId))
            {
                XmlElement _holderID = node.OwnerDocument.CreateElement("holderId");
                _holderID.InnerText = (signer.holderId.Trim());
                node.AppendChild(_holderID);
            }
            else
            {
                XmlElement _holderID = node.OwnerDocument.CreateElement("holderId");
                _holderID.InnerText = string.Empty;
                node.AppendChild(_holderID);
            }   
          
          
        }

        /// <summary>
        /// Appends one attachment element per AttachmentVO to the attachments container that
        /// updateApplyCase created, which must already exist under the root.
        /// </summary>
        private void updateAttachments(XmlDocument document, ArrayList list)
        {
            XmlNode atts = document.FirstChild.SelectSingleNode("attachments");
            for (int i = 0; list != null && i < list.Count; i++)
            {
                AttachmentVO vo = (AttachmentVO)list[i];
                XmlElement row = document.CreateElement("attachment");
                // Only null skips a child; an empty string still produces an empty originalPath or
                // digest element.
                if (vo.OriginalPath != null)
                {                    
                        XmlElement _path = document.CreateElement("originalPath");
                        _path.InnerText = (vo.OriginalPath.Trim());
                        row.AppendChild(_path);                                        
                }

                if (vo.Digest != null)
                {
                    XmlElement _digest = document.CreateElement("digest");
                    _digest.InnerText = (vo.Digest.Trim());
                    row.AppendChild(_digest);
                }

                atts.AppendChild(row);
            }
        }

        /// <summary>
        /// Copies the status fields of an S050ApplyCase document into applyCase. All fields are
        /// optional and become "" when missing, and any exception is wrapped with
        /// Error_XML_WrongFormat_S050Info and the case's SavedPath.
        /// </summary>
        public void readS050Xml(XmlDocument doc, ApplyCase applyCase)
        {
            try
            {
                applyCase.SendDate = getNodeText(doc, "//S050ApplyCase/sendDate", true);
                applyCase.DeliverDate = getNodeText(doc, "//S050ApplyCase/deliverDate", true);
                applyCase.FailReason = getNodeText(doc, "//S050ApplyCase/failReason", true);
                applyCase.ReceiveNo = getNodeText(doc, "//S050ApplyCase/receiveNo", true);
                applyCase.ReceiveDocNo = getNodeText(doc, "//S050ApplyCase/receiveDocNo", true);
                applyCase.ApplyCaseNo = getNodeText(doc, "//S050ApplyCase/applyCaseNo", true);
                applyCase.DeletedFromMark = getNodeText(doc, "//S050ApplyCase/deletedFromMark", true);
                applyCase.SendDateEnd = getNodeText(doc, "//S050ApplyCase/sendDateEnd", true);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception(Message.Error_XML_WrongFormat_S050Info, applyCase.SavedPath, e);
            }
        }

        /// <summary>
        /// Builds an S050ApplyCase document from applyCase, writing each field only when it is
        /// non-empty after trimming, in a fixed order ending with totalSendTime.
        /// </summary>
        public XmlDocument genS050Xml(ApplyCase applyCase)
        {
            XmlDocument document = new XmlDocument();

            XmlElement root = document.CreateElement("S050ApplyCase");
            document.AppendChild(root);

            // Trim is called before the emptiness check on every field except DeletedFromMark, so
            // those fields must be non-null; a value of spaces only is skipped.
            if (!string.IsNullOrEmpty(applyCase.SendDate.Trim()))
            {
                XmlElement E_S050_SendDate = document.CreateElement("sendDate");
                E_S050_SendDate.InnerText = (applyCase.SendDate.Trim());

                root.AppendChild(E_S050_SendDate);
            }

            if (!string.IsNullOrEmpty(applyCase.DeliverDate.Trim()))
            {

                XmlElement E_S050_DeliverDate = document.CreateElement("deliverDate");
                E_S050_DeliverDate.InnerText = (applyCase.DeliverDate.Trim());

                root.AppendChild(E_S050_DeliverDate);
            }

            if (!string.IsNullOrEmpty(applyCase.FailReason.Trim()))
            {
                XmlElement E_S050_FailReason = document.CreateElement("failReason");
                E_S050_FailReason.InnerText = (applyCase.FailReason.Trim());

                root.AppendChild(E_S050_FailReason);
            }

            if (!string.IsNullOrEmpty(applyCase.ReceiveNo.Trim()))
            {
                XmlElement E_S050_ReceiveNo = document.CreateElement("receiveNo");
                E_S050_ReceiveNo.InnerText = (applyCase.ReceiveNo.Trim());

                root.AppendChild(E_S050_ReceiveNo);
            }

            if (!string.IsNullOrEmpty(applyCase.ReceiveDocNo.Trim()))
            {
                XmlElement E_S050_ReceiveDocNo = document.CreateElement("receiveDocNo");
                E_S050_ReceiveDocNo.InnerText = (applyCase.ReceiveDocNo.Trim());

                root.AppendChild(E_S050_ReceiveDocNo);
            }

            if (!string.IsNullOrEmpty(applyCase.ApplyCaseNo.Trim()))
            {
                XmlElement E_S050_ApplyCaseNo = document.CreateElement("applyCaseNo");
                E_S050_ApplyCaseNo.InnerText = (applyCase.ApplyCaseNo.Trim());

                root.AppendChild(E_S050_ApplyCaseNo);
            }

            // DeletedFromMark is tested without trimming, so null is allowed, but a value of
            // spaces only is still written, as an empty element.
            if (!string.IsNullOrEmpty(applyCase.DeletedFromMark))
            {
                XmlElement E_DeletedFromMark = document.CreateElement("deletedFromMark");
                E_DeletedFromMark.InnerText = (applyCase.DeletedFromMark.Trim());

                root.AppendChild(E_DeletedFromMark);
            }

            if (!string.IsNullOrEmpty(applyCase.SendDateEnd.Trim()))
            {
                XmlElement E_S050_SendDate_End = document.CreateElement("sendDateEnd");
                E_S050_SendDate_End.InnerText = (applyCase.SendDateEnd.Trim());

                root.AppendChild(E_S050_SendDate_End);
            }

            if (!string.IsNullOrEmpty(applyCase.TotalSendTime.Trim()))
            {
                XmlElement E_S050_TotalSendTime = document.CreateElement("totalSendTime");
                E_S050_TotalSendTime.InnerText = (applyCase.TotalSendTime.Trim());

                root.AppendChild(E_S050_TotalSendTime); 
            }

            return document;
        }
        
        /// <summary>
        /// Null-safe trim, used for every header element that updateApplyCase writes.
        /// </summary>
        private String getStr(String str)
        {
            if (str == null) return "";
            return str.Trim();
        }

        /// <summary>
        /// Maps each direct child's name to its InnerText, including text or comment nodes under
        /// names such as "#text". Two children with the same name make Hashtable.Add throw
        /// ArgumentException.
        /// </summary>
        public Hashtable getHashtable(XmlNode node)
        {
            Hashtable table = new Hashtable();
            XmlNodeList nodes = node.ChildNodes;
            foreach (XmlNode child in nodes)
            {
                table.Add(child.Name, child.InnerText);
            }
            return table;
        }

        /// <summary>
        /// Central field reader. nodePath is an XPath relative to parentNode, but a path starting
        /// with "//" searches the whole document. Only the first match is used, and its InnerText
        /// joins the text of all its descendants.
        /// </summary>
        private String getNodeText(XmlNode parentNode, String nodePath, bool isAllowNull)
        {
            XmlNode xn = parentNode.SelectSingleNode(nodePath);
            if (xn == null)
            {
                // With isAllowNull a missing node reads as "", so callers cannot tell a missing
                // element from an empty one.
                if (isAllowNull)
                {
                    return "";
                }
                else
                {
                    // The thrown S050Exception carries the failing path, and callers wrap or
                    // rethrow it depending on their context string.
                    throw new S050Exception(Message.Error_XML_WrongFormat, nodePath);
                }
            }
            return xn.InnerText;
        }

        /// <summary>
        /// Returns the root element, or null when the document has none.
        /// </summary>
        public XmlNode getXmlDocumentRoot(XmlDocument doc)
        {
            XmlNode root = doc.DocumentElement;
            return root;
        }

            }
}
