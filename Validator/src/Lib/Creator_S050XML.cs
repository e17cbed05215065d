/*
 * Builds an XML manifest for the current case from the case's application form and an optional
 * contact form, writes it to a per-case folder under the program's base directory, and can later
 * reload that file to add signature placeholders. The constructor captures the case, its
 * application file, its file list and its contact file, and picks a representative-type string
 * that decides which party paths become applicants and attorneys. Create appends the root's
 * children in a fixed order: metadata, applicants, attorneys, payers, attachment digests,
 * edit-type codes, environment info and validation hashes; it then saves and rewrites the file.
 * InsertSignTag reads the file at the same path Create writes, so Create must run first. Every
 * method shares m_050, and CreateValidHashcodeNode also carries app_1 from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DalvaTec.Validator;
using System.IO;
using System.Text;
using DalvaTec.Service;
using DalvaTec.CLS;
using DalvaTec.Dictionary;
using Newtonsoft.Json;
using System.Security.Cryptography;
namespace Validator.Lib
{
    public class Creator_S050XML
    {
        /// <summary>
        /// Manager whose m_NowCase supplies the case; it is also handed to Importer_Folder in
        /// Create to gather validation hashes.
        /// </summary>
        private ManagerTrans m_Manager;
        private Case045 m_Case;
        /// <summary>
        /// Application file of the case; its m_Doc is the main source of metadata, and it is the
        /// party source when no contact file exists.
        /// </summary>
        private File045 m_App;
        /// <summary>
        /// Contact file found by form code, or null. A null value switches every party lookup to
        /// the simpleapplicant and simpleagent paths in the application document, and it also
        /// suppresses the payers block.
        /// </summary>
        private File045 m_Contact;
        /// <summary>
        /// The case's file list, scanned twice in Create: once for spec edit codes and once for
        /// description environment info.
        /// </summary>
        private List<File045> m_att;
        /// <summary>
        /// Last "app" element created by CreateValidHashcodeNode; a later call with only a hash
        /// appends under it, so a name call must come before its hash.
        /// </summary>
        private XmlElement app_1;
        /// <summary>
        /// Output document, rebuilt from scratch by Create and reloaded from disk by InsertSignTag.
        /// </summary>
        XmlDocument m_050 = new XmlDocument();

        /// <summary>
        /// Stays empty unless the application code matches one of the codes below. An empty value
        /// falls to the default branch of the switch in Create.
        /// </summary>
        private string m_RepType = string.Empty;
        public Creator_S050XML(ManagerTrans manager)
        {
            m_Manager = manager;
            m_Case = manager.m_NowCase;
            m_App = m_Case.m_App;
            m_att = m_Case.m_Files;
            // The two ifs cover both values of m_isPatent, so exactly one contact code is
            // searched.
            if (m_Case.m_isPatent)
                m_Contact = m_Case.FindFile045viaCode("A9801");
            if (!m_Case.m_isPatent)
                m_Contact = m_Case.FindFile045viaCode("B9801");

            // Only the codes listed here set m_RepType. For example, "T0507" reads
            // //type-of-apply, while an unlisted code keeps the empty default.
            if (m_App.m_AppCode.Equals("P0801"))
            {
                m_RepType = XMLUtil.GetOptionValue(m_App.m_Doc, "//applicant-rep-type", "");
            }
            else if (m_App.m_AppCode.Equals("T0506") || m_App.m_AppCode.Equals("T0507") || m_App.m_AppCode.Equals("T0508") || m_App.m_AppCode.Equals("T0509")|| m_App.m_AppCode.Equals("T0504"))
            {
                m_RepType = XMLUtil.GetOptionValue(m_App.m_Doc, "//type-of-apply", "");
            }
            else if (m_App.m_AppCode.Equals("P0004"))
            {
                m_RepType = XMLUtil.GetOptionValue(m_App.m_Doc, "//applicant-rep-type2", "");
            }
        }
        /// <summary>
        /// Raised only from Create's catch block; with no subscriber, the error is dropped, because
        /// Create never rethrows.
        /// </summary>
        public event ValidErrorEventHandler validError;
        public void Create()
        {
            try
            {
                // LoadXml replaces the document's whole content, so repeated calls start again
                // from a bare root instead of appending to an earlier result.
                m_050.LoadXml("<application/>");

                //<?xml version="1.0" encoding="UTF-8"? >
                XmlDeclaration xmldecl;
                // The declaration is placed before the root so it is the first node in the saved
                // file.
                xmldecl = m_050.CreateXmlDeclaration("1.0", "UTF-8", null);
                m_050.InsertBefore(xmldecl, m_050.DocumentElement);

                //<userVersion >早安</userVersion >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "userVersion", XMLUtil.GetOptionValue(m_App.m_Doc, "//file-reference-id", ""));

                //<userCaseName >新的case</userCaseName >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "userCaseName", m_Case.m_Name);

                //<signMethod >pki</signMethod >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "signMethod", "pki");

                //<signFileName ></signFileName >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "signFileName", "");

                XmlDocument xd = new XmlDocument();
                // Version numbers come from version.xml next to the executable. A missing module
                // entry makes SelectSingleNode return null, and the resulting exception is
                // reported through the catch below.
                xd.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.xml"));
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "editorVersion", xd.SelectSingleNode("//module040[@Name='tipoedit']").Attributes["Version"].Value);
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "dtdVersion", xd.SelectSingleNode("//module040[@Name='dtd']").Attributes["Version"].Value);
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "feeVersion", xd.SelectSingleNode("//module080[@Name='fee']").Attributes["Version"].Value);
                // Unlike most fields, feePrice falls back to "0" when the fee sheet has no amount.
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "feePrice", XMLUtil.GetOptionValue(m_App.m_Doc, "//fee-sheet/fee-dtext", "0"));
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "formVersion", xd.SelectSingleNode("//module040[@Name='form']").Attributes["Version"].Value);
                xd = null;

                //<type >新申請 </type >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "type", m_App.m_TwName_long);

                //<formID >P0001</formID >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "formID", m_App.m_AppCode);

                //<encoding >UTF-8</encoding >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "encoding", "UTF-8");

                //<case-code >1041</case-code >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "case-code", XMLUtil.GetOptionValue(m_App.m_Doc, "//case-code", ""));


                //<applyCaseNo >10423849960</applyCaseNo >
                if (XMLUtil.GetOptionValue(m_App.m_Doc, "//report-application-num", "") != "")
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "applyCaseNo", XMLUtil.GetOptionValue(m_App.m_Doc, "//report-application-num"));
                }
                else if (XMLUtil.GetOptionValue(m_App.m_Doc, "//application-num", "") != "")
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "applyCaseNo", XMLUtil.GetOptionValue(m_App.m_Doc, "//application-num"));
                }
                else if (XMLUtil.GetOptionValue(m_App.m_Doc, "//original-application-num", "") != "")
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "applyCaseNo", XMLUtil.GetOptionValue(m_App.m_Doc, "//original-application-num"));
                }
                else if (XMLUtil.GetOptionValue(m_App.m_Doc, "//case-no", "") != "")
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "applyCaseNo", XMLUtil.GetOptionValue(m_App.m_Doc, "//case-no"));
                }
                else
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "applyCaseNo", XMLUtil.GetOptionValue(m_App.m_Doc, "//design-application-num", ""));
                }
                //<name >本申請案的名稱 </name >
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "name", XMLUtil.GetOptionValue(m_App.m_Doc, "//" + Comm.FindAppName(m_App.m_AppCode, m_App.m_TwName_short), ""));

                //<applicants/>
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "applicants", "");
                // Parallel arrays: xp_ holds party XPaths and tag_ holds the element-name prefix
                // used under each match at the same index. For example, the first assignee path
                // pairs with "as-", so the ID is read from ./as-tw-iid.
                string[] xp_apid = null;
                string[] tag_apid = null;
                string[] xp_agid = null;
                string[] tag_agid = null;

                // Several labels share one branch. Any unlisted or empty label uses the default
                // branch, which walks ten applicant paths and four agent paths, so output parties
                // are grouped in that path order.
                switch (m_RepType)
                {
                    case "受讓人":
                        xp_apid = new string[] { "//parties/assignee" };
                        tag_apid = new string[] { "as-" };
                        xp_agid = new string[] { "//parties/agent-assignee" };
                        tag_agid = new string[] { "agas-" };
                        break;
                    case "讓與人":
                        xp_apid = new string[] { "//parties/assignor" };
                        tag_apid = new string[] { "ass-" };
                        xp_agid = new string[] { "//parties/agent-assignor" };
                        tag_agid = new string[] { "agass-" };
                        break;
                    case "授權人":
                    case "授權人(商標權人)":
                    case "授權人(原授權登記案之被授權人)":
                    case "授權人(原再授權登記案之授權人)":
                        xp_apid = new string[] { "//parties/authorized" };
                        tag_apid = new string[] { "au-" };
                        xp_agid = new string[] { "//parties/agent-authorized" };
                        tag_agid = new string[] { "agau-" };
                        break;
                    case "被授權人":
                    case "被授權人(再授權使用人)":
                        xp_apid = new string[] { "//parties/toauthorized" };
                        tag_apid = new string[] { "toau-" };
                        xp_agid = new string[] { "//parties/agent-toauthorized" };
                        tag_agid = new string[] { "agtoau-" };
                        break;
                    case "意見提交人":
                        xp_apid = new string[] { "//parties/submitter" };
                        tag_apid = new string[] { "sub-" };
                        xp_agid = new string[] { "//parties/agent" };
                        tag_agid = new string[] { "ag-" };
                        break;
                    case "原被授權人":
                        xp_apid = new string[] { "//parties/otoauthorized" };
                        tag_apid = new string[] { "otoau-" };
                        xp_agid = new string[] { "//parties/agent-otoauthorized" };
                        tag_agid = new string[] { "agotoau-" };
                        break;
                    case "再被授權人":
                        xp_apid = new string[] { "//parties/atoauthorized" };
                        tag_apid = new string[] { "atoau-" };
                        xp_agid = new string[] { "//parties/agent-atoauthorized" };
                        tag_agid = new string[] { "agatoau-" };
                        break;
                    case "受託人":
                        xp_apid = new string[] { "//parties/trustee" };
                        tag_apid = new string[] { "tr-" };
                        xp_agid = new string[] { "//parties/agent-trustee" };
                        tag_agid = new string[] { "agtr-" };
                        break;
                    case "委託人":
                        xp_apid = new string[] { "//parties/appointor" };
                        tag_apid = new string[] { "appo-" };
                        xp_agid = new string[] { "//parties/agent-appointor" };
                        tag_agid = new string[] { "agappo-" };
                        break;
                    case "質權人":
                        xp_apid = new string[] { "//parties/pledgee" };
                        tag_apid = new string[] { "ple-" };
                        xp_agid = new string[] { "//parties/agent-pledgee" };
                        tag_agid = new string[] { "agple-" };
                        break;
                    case "出質人":
                        xp_apid = new string[] { "//parties/pledgor" };
                        tag_apid = new string[] { "pledo-" };
                        xp_agid = new string[] { "//parties/agent-pledgor" };
                        tag_agid = new string[] { "agpledo-" };
                        break;
                    default:
                        xp_apid = new string[] { "//parties/applicant", "//parties/changeapplicant", "//parties/assignee", "//parties/assignor", "//parties/inheritor", "//parties/opposer", "//parties/raters", "//parties/canceler", "//parties/submitter", "//parties/pledgee" };
                        tag_apid = new string[] { "ap-", "chap-", "as-", "ass-", "inh-", "op-", "ra-", "ca-", "sub-", "ple-" };
                        xp_agid = new string[] { "//parties/agent", "//parties/agent-assignee", "//parties/agent-assignor", "//parties/agent-pledgee" };
                        tag_agid = new string[] { "ag-", "agas-", "agass-", "agple-" };
                        break;
                }
                // With no contact file, the choice made by the switch is discarded and the simple
                // party elements of the application document are used instead.
                if (m_Contact == null)
                {
                    xp_apid = new string[] { "//simpleapplicant" };
                    tag_apid = new string[] { "simpleap-" };
                    xp_agid = new string[] { "//simpleagent" };
                    tag_agid = new string[] { "simpleag-" };
                }
                // Runs once per applicant path; each node matching that path adds one applicant
                // element.
                for (int i = 0; i < xp_apid.Length; i++)
                {
                    if (m_Contact != null)
                    {
                        foreach (XmlNode nd in m_Contact.m_Doc.SelectNodes(xp_apid[i]))
                        {
                            // The //applicants lookup returns the container appended just above,
                            // because it is the only element with that name in m_050.
                            XmlNode newApplicant = XMLUtil.AddElement(m_050, m_050.SelectSingleNode("//applicants"), "applicant", "");

                            //<id >A123456789</id >
                            XMLUtil.AddElement(m_050, newApplicant, "id", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-iid", ""));

                            //<name >王小明</name >
                            if (nd.SelectSingleNode("./" + tag_apid[i] + "tw-name") != null)
                            {
                                XMLUtil.AddElement(m_050, newApplicant, "name", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-name", "").Replace(",", ""));
                                var temp = XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-name", "");
                                // Split always returns at least one element, even for an empty
                                // string, so tempArray[0] exists; GivenNameC is written only when
                                // a comma was present.
                                string[] tempArray = temp.Split(',');

                                //<FamilyNameC >Wang</FamilyNameC >
                                XMLUtil.AddElement(m_050, newApplicant, "FamilyNameC", tempArray[0]);

                                //<GivenNameC >小明</GivenNameC >
                                if (tempArray.Length > 1)
                                    XMLUtil.AddElement(m_050, newApplicant, "GivenNameC", tempArray[1]);
                            }
                            else
                            {
                                // Without tw-name, the entry is treated as an organisation, and
                                // the company name fills both name and CompanyNameC.
                                XMLUtil.AddElement(m_050, newApplicant, "name", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-comname", ""));
                                XMLUtil.AddElement(m_050, newApplicant, "CompanyNameC", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-comname", ""));
                            }
                            // isReceiver is "True" only when designated-receiver equals "是"
                            // exactly; any other or missing value stays "False".
                            var vGE = "False";
                            if (XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "designated-receiver", "").Equals("是"))
                            {
                                vGE = "True";
                            }
                            //<isReceiver>False</isReceiver>
                            XMLUtil.AddElement(m_050, newApplicant, "isReceiver", vGE);

                            //<signature>
                            //<data/>
                            //<time/>
                            //<status/>
                            //</signature>
                            //<serialNumber/>
                            //<issuerDER/>
                            InsertSignatureEtc(newApplicant);
                        }
                    }
                    else
                    {

                        // The simple-party branch has no ID or receiver flag to read, so id stays
                        // empty and isReceiver is always "False".
                        foreach (XmlNode nd in m_App.m_Doc.SelectNodes(xp_apid[i]))
                        {
                            XmlNode newApplicant = XMLUtil.AddElement(m_050, m_050.SelectSingleNode("//applicants"), "applicant", "");

                            //<id >A123456789</id >
                            XMLUtil.AddElement(m_050, newApplicant, "id", "");

                            //<name >王小明</name >
                            if (nd.SelectSingleNode("./" + tag_apid[i] + "tw-name") != null)
                            {
                                XMLUtil.AddElement(m_050, newApplicant, "name", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-name", "").Replace(",", ""));
                                var temp = XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-name", "");
                                string[] tempArray = temp.Split(',');

                                //<FamilyNameC >Wang</FamilyNameC >
                                XMLUtil.AddElement(m_050, newApplicant, "FamilyNameC", tempArray[0]);

                                //<GivenNameC >小明</GivenNameC >
                                if (tempArray.Length > 1)
                                    XMLUtil.AddElement(m_050, newApplicant, "GivenNameC", tempArray[1]);
                            }
                            else
                            {
                                XMLUtil.AddElement(m_050, newApplicant, "name", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-comname", ""));
                                XMLUtil.AddElement(m_050, newApplicant, "CompanyNameC", XMLUtil.GetOptionValue(nd, "./" + tag_apid[i] + "tw-comname", ""));
                            }
                            var vGE = "False";
                            //<isReceiver>False</isReceiver>
                            XMLUtil.AddElement(m_050, newApplicant, "isReceiver", vGE);

                            //<signature>
                            //<data/>
                            //<time/>
                            //<status/>
                            //</signature>
                            //<serialNumber/>
                            //<issuerDER/>
                            InsertSignatureEtc(newApplicant);
                        }
                    }
                }
                //<attornies/>
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "attornies", "");
                // Attorneys follow the applicant pattern, except the name is only stripped of
                // commas and never split into family and given parts.
                for (int i = 0; i < xp_agid.Length; i++)
                {
                    if (m_Contact != null)
                    {
                        foreach (XmlNode nd in m_Contact.m_Doc.SelectNodes(xp_agid[i]))
                        {
                            // Each matched agent node becomes one attorney under the single
                            // //attornies container.
                            XmlNode newAttorney = XMLUtil.AddElement(m_050, m_050.SelectSingleNode("//attornies"), "attorney", "");

                            //<id >A123456789</id >
                            XMLUtil.AddElement(m_050, newAttorney, "id", XMLUtil.GetOptionValue(nd, "./" + tag_agid[i] + "tw-iid", ""));

                            //<name >王小明</name >
                            XMLUtil.AddElement(m_050, newAttorney, "name", XMLUtil.GetOptionValue(nd, "./" + tag_agid[i] + "tw-name", "").Replace(",", ""));

                            //<isReceiver>False</isReceiver>
                            XMLUtil.AddElement(m_050, newAttorney, "isReceiver", "False");

                            //<signature>
                            //<data/>
                            //<time/>
                            //<status/>
                            //</signature>
                            //<serialNumber/>
                            //<issuerDER/>
                            InsertSignatureEtc(newAttorney);

                            //<cardLevel/>
                            XMLUtil.AddElement(m_050, newAttorney, "cardLevel", "");

                            //<holderId/>
                            XMLUtil.AddElement(m_050, newAttorney, "holderId", "");

                            //<customerNumber >0000012345</customerNumber >
                            XMLUtil.AddElement(m_050, newAttorney, "customerNumber", XMLUtil.GetOptionValue(nd, "./" + tag_agid[i] + "customer-number", ""));
                        }
                    }
                    else
                    {
                        // The simple-agent branch leaves id and customerNumber empty because the
                        // application document supplies only a name.
                        foreach (XmlNode nd in m_App.m_Doc.SelectNodes(xp_agid[i]))
                        {
                            XmlNode newAttorney = XMLUtil.AddElement(m_050, m_050.SelectSingleNode("//attornies"), "attorney", "");

                            //<id >A123456789</id >
                            XMLUtil.AddElement(m_050, newAttorney, "id", "");

                            //<name >王小明</name >
                            XMLUtil.AddElement(m_050, newAttorney, "name", XMLUtil.GetOptionValue(nd, "./" + tag_agid[i] + "tw-name", "").Replace(",", ""));

                            //<isReceiver>False</isReceiver>
                            XMLUtil.AddElement(m_050, newAttorney, "isReceiver", "False");

                            //<signature>
                            //<data/>
                            //<time/>
                            //<status/>
                            //</signature>
                            //<serialNumber/>
                            //<issuerDER/>
                            InsertSignatureEtc(newAttorney);

                            //<cardLevel/>
                            XMLUtil.AddElement(m_050, newAttorney, "cardLevel", "");

                            //<holderId/>
                            XMLUtil.AddElement(m_050, newAttorney, "holderId", "");

                            //<customerNumber >0000012345</customerNumber >
                            XMLUtil.AddElement(m_050, newAttorney, "customerNumber", "");
                        }
                    }
                }

                if (m_Contact != null)
                {
                    // A payer is written only when the contact form has a deposit-account with an
                    // iid; the non-short-circuit & evaluates both counts. Because the paths start
                    // with //, they search the whole contact document.
                    if (m_Contact.m_Doc.DocumentElement.SelectNodes("//deposit-account").Count > 0 & m_Contact.m_Doc.DocumentElement.SelectNodes("//deposit-account/iid").Count > 0)
                    {
                        //<payers/>
                        XMLUtil.AddElement(m_050, m_050.DocumentElement, "payers", "");

                        XmlNode newPayer = XMLUtil.AddElement(m_050, m_050.SelectSingleNode("//payers"), "payer", "");

                        //<id>A123456789</id>
                        XMLUtil.AddElement(m_050, newPayer, "id", XMLUtil.GetOptionValue(m_Contact.m_Doc, "//deposit-account/iid", ""));

                        //<name></name>
                        XMLUtil.AddElement(m_050, newPayer, "name", "");

                        //<isReceiver>False</isReceiver>
                        XMLUtil.AddElement(m_050, newPayer, "isReceiver", "False");

                        //<signature>
                        //<data/>
                        //<time/>
                        //<status/>
                        //</signature>
                        //<serialNumber/>
                        //<issuerDER/>
                        InsertSignatureEtc(newPayer);

                        //<receiptname>費用項目帳單等名稱</receiptname>
                        XMLUtil.AddElement(m_050, newPayer, "receiptname", XMLUtil.GetOptionValue(m_App.m_Doc, "//fee-sheet/fee-name", ""));

                        //<account-no>10660</account-no>
                        XMLUtil.AddElement(m_050, newPayer, "account-no", XMLUtil.GetOptionValue(m_Contact.m_Doc, "//deposit-account/account-no", ""));

                        //<dtext>NTD50000</dtext>
                        XMLUtil.AddElement(m_050, newPayer, "dtext", XMLUtil.GetOptionValue(m_App.m_Doc, "//fee-sheet/fee-dtext", ""));

                        // receipt-type is optional and is added only when the contact form has it.
                        if (m_Contact.m_Doc.DocumentElement.SelectNodes("//deposit-account/receipt-type").Count > 0)
                        {
                            XMLUtil.AddElement(m_050, newPayer, "receipt-type", XMLUtil.GetOptionValue(m_Contact.m_Doc, "//deposit-account/receipt-type", ""));
                        }
                    }
                }
                //<attachments>
                XmlNode attachments = XMLUtil.AddElement(m_050, m_050.DocumentElement, "attachments", "");

                //<attachment>
                //<originalPath>rea/img/av_使用者介面.jpg</originalPath>
                //<digest>
                //fd509ecdfa70724b5928653d3e0faffd94c3b800a26324c8b1535dc8f595afbdbb81e3025161035f7d0ebdbb87acde02fe31db687a6235e52bd743ecfa1ac1ad
                //</digest>
                //</attachment>
                foreach (string x in System.IO.Directory.GetFiles(m_Case.m_Path0, "*.*", System.IO.SearchOption.AllDirectories))
                {
                    XmlNode attachment = XMLUtil.AddElement(m_050, attachments, "attachment", "");
                    // The prefix is the parent folder of m_Path0, including its trailing
                    // backslash. For example, with m_Path0 "C:\cases\A01" and the file
                    // "C:\cases\A01\XML\P0001.xml", originalPath becomes "A01/XML/P0001.xml".
                    var tmpPath = m_Case.m_Path0.Substring(0, m_Case.m_Path0.LastIndexOf("\\") + 1);
                    var xfile = x.Trim().Replace(tmpPath, "");
                    XMLUtil.AddElement(m_050, attachment, "originalPath", xfile.Replace("\\", "/"));

                    // The digest is taken from the full path of the file on disk, not from the
                    // relative path written above.
                    XMLUtil.AddElement(m_050, attachment, "digest", Importer_Folder.GetSHA512(x.Trim()));
                }

                //add app-edit-type, spec-edit-type
                //<app-edit-type type="Compact" version="1.1"/>
                //<spec-edit-type type="WordML" version="1.1"/>
                if (m_App.appEdiy_Tag != null && !m_App.appEdiy_Tag.Equals(""))
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "app-edit-type", m_App.appEdiy_Tag);
                }

                // The four slots are abstract, description, claims and drawing, in that order.
                // "xx" remains in any slot that has no matching file.
                string[] SpecTags = new string[] { "xx", "xx", "xx", "xx" };
                var cTag = "";

                // Every branch below assigns cTag, so no value carries over from the previous
                // file. Known markers map to two-digit codes, and any other non-empty tag is
                // copied as it stands.
                foreach (File045 f in m_att)
                {
                    if (string.IsNullOrEmpty(f.specEdiy_Tag))
                    {
                        cTag = "00";
                    }
                    else if (f.specEdiy_Tag.IndexOf("045Html") > -1)
                    {
                        cTag = "01";
                    }
                    else if (f.specEdiy_Tag.IndexOf("045Word") > -1)
                    {
                        cTag = "02";
                    }
                    else if (f.specEdiy_Tag.IndexOf("045MsWord") > -1)
                    {
                        cTag = "04";
                    }
                    else if(!f.specEdiy_Tag.Equals(""))
                    {
                        cTag = f.specEdiy_Tag;
                    }
                    // Tag codes are tested in this order, and a later file for the same part
                    // overwrites the earlier slot. A file that matches none of the four parts
                    // leaves every slot unchanged.
                    if (f.m_TagCode.IndexOf("abstract") > -1)
                    {
                        SpecTags[0] = cTag;
                    }
                    else if (f.m_TagCode.IndexOf("description") > -1)
                    {
                        SpecTags[1] = cTag;
                    }
                    else if (f.m_TagCode.IndexOf("claims") > -1)
                    {
                        SpecTags[2] = cTag;
                    }
                    else if (f.m_TagCode.IndexOf("drawing") > -1)
                    {
                        SpecTags[3] = cTag;
                    }
                }

                string newTag = "";
                // The slots are joined without separators. For example, an HTML abstract, a Word
                // description, Word claims and no drawing give "010202xx".
                for (int i = 0; i < SpecTags.Length; i++)
                {
                    newTag = newTag + SpecTags[i];
                }
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "spec-edit-type", newTag);
                // All three environment elements depend only on environment_Info being non-empty;
                // the last-update and version values are written even when they are empty.
                if (m_App.environment_Info != null && !m_App.environment_Info.Equals(""))
                {
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "environment_Info", m_App.environment_Info);
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "ap_lastupdate", m_App.ap_lastupdate_Tag);
                    XMLUtil.AddElement(m_050, m_050.DocumentElement, "ap_version", m_App.ap_version_Tag);

                }
                // Each description file with environment info adds its own trio, so several such
                // files produce repeated sp_ elements.
                foreach (File045 f in m_att)
                {
                    if (f.m_TagCode.IndexOf("description") > -1 && !string.IsNullOrEmpty(f.sp_environment_Info))
                    {
                        XMLUtil.AddElement(m_050, m_050.DocumentElement, "sp_environment_Info", f.sp_environment_Info);
                        XMLUtil.AddElement(m_050, m_050.DocumentElement, "sp_lastupdate", f.sp_lastupdate_Tag);
                        XMLUtil.AddElement(m_050, m_050.DocumentElement, "sp_version", f.sp_version_Tag);
                    }
                }

                /*
         * eset_version tag.
         */
                Importer_Folder ifr = new Importer_Folder(m_Manager);
                // getFilesHash must run before the eset tags and the file-name and hash fields
                // below are read from ifr.
                ifr.getFilesHash(m_Manager);
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "eset_version", ifr.eset_version_Tag);
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "eset_lastupdate", ifr.eset_lastupdate_Tag);
                /*
                 * post start
                 */
                XmlElement ValidHashcode = m_050.CreateElement("ValidHashcode");
                // The container is attached to the root first, so each app entry created below
                // lands inside the saved document.
                m_050.DocumentElement.AppendChild(ValidHashcode);
                // Each call with both a name and a hash creates one app element that holds its
                // hash; an empty name skips the element, and an empty hash skips the hash.
                CreateValidHashcodeNode(ValidHashcode, ifr.XML_FileName, ifr.XML_hash);
                CreateValidHashcodeNode(ValidHashcode, ifr.XSD_FileName, ifr.XSD_hash);
                CreateValidHashcodeNode(ValidHashcode, ifr.XSDSEQ_FileName, ifr.XSDSEQ_hash);
                CreateValidHashcodeNode(ValidHashcode, ifr.XSL_FileName, ifr.XSL_hash);
                CreateValidHashcodeNode(ValidHashcode, ifr.DTD_FileName, ifr.DTD_hash);
                // The spec lists hold names and hashes in alternating order; setSPECXmlXsd pairs
                // them into app entries.
                setSPECXmlXsd(ifr.SpecXml, ValidHashcode);
                setSPECXmlXsd(ifr.SpecXsd, ValidHashcode);
                setSPECXmlXsd(ifr.SpecXsdSeq, ValidHashcode);
                CreateValidHashcodeNode(ValidHashcode, ifr.SpecXsl, ifr.SpecXsl_hash);
                CreateValidHashcodeNode(ValidHashcode, ifr.SpecDtd, ifr.SpecDtd_hash);
                CreateValidHashcodeNode(ValidHashcode, ifr.SeqDtd, ifr.SeqDtd_hash);
                /*
                 * post end
                 */
                var ss = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + m_Case.m_DestID + "\\s050.xml");
                // The file is overwritten without a byte-order mark. StreamWriter does not create
                // the SAVE\<DestID> folder, so that folder must already exist, or the catch
                // reports the failure.
                using (StreamWriter outputFile = new StreamWriter(ss, false, new UTF8Encoding(false)))
                {

                    m_050.Save(outputFile);
                }
                //20180119_Please remove unicode tag.
                XmlDocument xmlDocument = new XmlDocument();
                // Save escaped any literal character reference in text, such as &#NNNN;, as
                // &amp;#NNNN;. This replace-and-reparse turns such references back into the
                // characters themselves before the file is rewritten.
                xmlDocument.Load(ss);
                string m_050_value = xmlDocument.OuterXml;
                m_050_value = m_050_value.Replace("&amp;#", "&#");
                xmlDocument.LoadXml(m_050_value);
                xmlDocument.Save(ss);

            }
            catch (Exception er)
            {
                //輸出檔案發生錯誤:[{0}]
                this.validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040124", er.ToString()).getMsgText()));
            }

        }

        /// <summary>
        /// Builds ValidHashcode entries from a name and a hash. A non-empty name starts a new app
        /// element with a name attribute and makes it app_1; a non-empty hash becomes a hash child
        /// of app_1, which is the new element when both are given. When both are empty, nothing is
        /// added.
        /// </summary>
        void CreateValidHashcodeNode(XmlElement ValidHashcode, string FileName, string Hash)
        {
            

            if (FileName != "" && FileName != null)
            {
                XmlElement app = m_050.CreateElement("app");
                app.SetAttribute("name", FileName);
                ValidHashcode.AppendChild(app);
                app_1 = app;
            }

            if (Hash != "" && Hash != null)
            {
                XmlElement hash = m_050.CreateElement("hash");
                hash.InnerText = Hash;
                app_1.AppendChild(hash);
            }
        }

        void setSPECXmlXsd(List<string> Value, XmlElement ValidHashcode)
        {
            // Even indexes are file names and odd indexes are their hashes. For example,
            // ["a.xml","h1","b.xml","h2"] yields app a.xml holding h1 and app b.xml holding h2;
            // with an odd count, the last name gets no hash.
            for (int i = 0; i < Value.Count; i++)
            {
                if (i % 2 == 1)
                    CreateValidHashcodeNode(ValidHashcode, "", Value[i]);
                else
                    CreateValidHashcodeNode(ValidHashcode, Value[i], "");
            }
        }

        /*
        '<serialNumber/>
        '<issuerDER/>
        '<signature>
        '<data/>
        '<time/>
        '<status/>
        '</signature>
        */
        private void InsertSignatureEtc(XmlNode node)
        {
            // The signature element holds empty data, time and status children, while serialNumber
            // and issuerDER are empty siblings of signature under the party node.
            XmlNode signature = XMLUtil.AddElement(m_050, node, "signature", "");

            XMLUtil.AddElement(m_050, signature, "data", "");
            XMLUtil.AddElement(m_050, signature, "time", "");
            XMLUtil.AddElement(m_050, signature, "status", "");
            XMLUtil.AddElement(m_050, node, "serialNumber", "");
            XMLUtil.AddElement(m_050, node, "issuerDER", "");
        }

        /// <summary>
        /// Maps a name-type label to a fixed placeholder ID string; any label not listed returns
        /// the empty string.
        /// </summary>
        private string GetNoId(string nameType)
        {
            //自然人 =P999999999
            //法人公司機關學校 =C999999999
            //商號行號工廠/非法人團體
            switch (nameType)
            {
                case "自然人":
                    return "P999999999";
                case "法人公司機關學校":
                    return "C999999999";
                case "商號行號工廠非法人團體":
                case "商號行號工廠":
                    return "S999999999";
                default:
                    return "";
            }
        }

        public void InsertSignTag()
        {
            // Reads the manifest from the same path Create writes, so it fails if Create has not
            // produced that file.
            string f = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + m_Case.m_DestID + "\\s050.xml");
            m_050.Load(f);
            XmlDocument doc = new XmlDocument();
            // The form XML is read from the case folder as XML\<form code>.xml, separate from the
            // in-memory application document used by Create.
            string f7 = Path.Combine(m_Case.m_Path0, @"XML\" + m_App.m_AppCode + ".xml");
            doc.Load(f7);
            // Patent forms keep case-code as an element, while other forms keep it as an
            // attribute. Either way, the value is appended as another child of the root.
            if (m_Case.m_isPatent)
            {
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "case-code", XMLUtil.GetOptionValue(doc, "//case-code", ""));
            }
            else if (!m_Case.m_isPatent)
            {
                XMLUtil.AddElement(m_050, m_050.DocumentElement, "case-code", XMLUtil.GetOptionValue(doc, "//@case-code", ""));
            }
            // Each existing applicant gets another set of signature placeholders appended after
            // its current children.
            foreach (XmlNode xn in m_050.SelectNodes("//applicants" + "/applicant"))
            {
                InsertSignatureEtc(xn);
            }
            // i counts attorneys from 1 so that each attorney is matched by position to an agent's
            // sequence attribute; the second attorney, for example, reads
            // //agent[@sequence='2']/customer-number.
            int i = 1;
            foreach (XmlNode xn in m_050.SelectNodes("//attornies" + "/attorney"))
            {

                InsertSignatureEtc(xn);

                //<cardLevel/>
                XMLUtil.AddElement(m_050, xn, "cardLevel", "");

                //<holderId/>
                XMLUtil.AddElement(m_050, xn, "holderId", "");

                //<customerNumber >0000012345</customerNumber >
                XMLUtil.AddElement(m_050, xn, "customerNumber", XMLUtil.GetOptionValue(doc, "//agent[@sequence='" + i + "']/customer-number", ""));
                i++;
            }
            // Each payer gets signature placeholders plus empty receipt name, account and amount
            // elements.
            foreach (XmlNode xn in m_050.SelectNodes("//payers" + "/payer"))
            {
                InsertSignatureEtc(xn);
                //<receiptname>費用項目帳單等名稱</receiptname>
                XMLUtil.AddElement(m_050, xn, "receiptname", "");

                //<account-no>10660</account-no>
                XMLUtil.AddElement(m_050, xn, "account-no", "");

                //<dtext>NTD50000</dtext>
                XMLUtil.AddElement(m_050, xn, "dtext", "");
            }
            // Overwrites the manifest in place, again without a byte-order mark.
            using (StreamWriter outputFile = new StreamWriter(f, false, new UTF8Encoding(false)))
            {
                m_050.Save(outputFile);
            }
        }
    }
}
