/*
 * Builds the static HTML detail pages for one case in the SAVE\<m_DestID>\HTM folder under the
 * application base directory. CreateInDetails and CreateSentDetails are the entry points. Each
 * first calls PrepareFolders to create that folder and copy the Config\HTM files into it, then
 * writes a basic-data page, an attachment-list page and a message-log page from rows read through
 * DB.edit table adapters keyed by m_DestID. WriteAtts does most of the work: it reads the
 * Attachments table once and passes that in-memory table and one StringBuilder through
 * WriteSEQ2SB, BuildAttachmentRow, GetAllAttachments and E_CreateDetial. Some of those helpers
 * rewrite dirname, FileName or description on the rows, so each later filter sees the rewritten
 * values. Values read from database rows are HTML-encoded before they go into markup.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Net;

namespace DalvaTec.Validator
{
    /// <summary>
    /// Holds only static members and keeps no state between calls. What the helpers share is the
    /// case folder on disk and the attachment table that WriteAtts passes along.
    /// </summary>
    public class Creator_Detial
    {
        /// <summary>
        /// HTML的檔頭
        /// </summary>
        private const string HTML_META = "<html><meta http-equiv='Content-Type' content='text/html;charset=utf-8' />";

        /// <summary>
        /// 簡易網頁的表格欄位
        /// </summary>
        private const string HEAD_STYLE = "<head> <style type='text/css'> table{font-size:10pt; border-collapse:collapse; width:70%; margin-left:15%; margin-right:15%; } table, td, th{ border:1px solid black; } th{ text-align:right; width:150px;} td{ text-align:left; } </style> </head> ";

        /// <summary>
        /// 收件新增網頁
        /// </summary>
        /// <param name="case045"></param>
        public static void CreateInDetails(Case045 case045)
        {
            //準備工作目錄
            PrepareFolders(case045.m_DestID);
            //寫基本資料
            WriteIn01BasicData(case045);
            //寫附件列網頁
            WriteAtts(case045, "web2.htm");
            //寫Msg網頁
            WriteIn03Log(case045);
        }

        /// <summary>
        /// 寄件新增網頁
        /// </summary>
        /// <param name="case045"></param>
        public static void CreateSentDetails(Case045 case045)
        {
            //準備工作目錄
            PrepareFolders(case045.m_DestID);
            //寫基本資料
            WriteSent01BasicData(case045);
            //寫NOTICE，須在WriteAtts前
            if (case045.m_Notice != null)
            {
                // In the sent flow the notice takes web2.htm, and WriteAtts writes the attachment
                // page to web3.htm. The null test here stops a null m_Notice; WriteNotice itself
                // returns early on an empty one.
                WriteNotice(case045);
            }
            //寫附件列網頁
            WriteAtts(case045, "web3.htm");
            //寫MSGLog網頁
            WriteSent04Log(case045);
        }

        /// <summary>
        /// 寫Notice
        /// </summary>
        /// <param name="case045"></param>
        private static void WriteNotice(Case045 case045)
        {
            // Any exception is swallowed, such as invalid Base64 in m_Notice or a failed write.
            // The sent flow then goes on to the attachment and log pages without rewriting
            // web2.htm.
            try
            {
                if (string.IsNullOrEmpty(case045.m_Notice))
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(HTML_META);
                sb.Append(HEAD_STYLE);
                sb.Append("<body><pre>");
                // m_Notice holds Base64 text that is decoded as UTF-8. An offset of 0 decodes the
                // whole byte array, and the pre element keeps the decoded line breaks.
                byte[] Base64Stream = Convert.FromBase64String(case045.m_Notice);
                int offset = 0;
                sb.Append(HtmlEncode(Encoding.UTF8.GetString(Base64Stream, offset, Base64Stream.Length - offset)));
                sb.Append("</pre></body></html>");
                // StreamWriter(string) overwrites any existing file and writes UTF-8 without a
                // BOM, which matches the charset declared in HTML_META.
                using (StreamWriter outfile = new
                    StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + case045.m_DestID + @"\HTM\" + "web2.htm")))
                {
                    outfile.Write(sb.ToString());
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// 寫寄件MSGLog.
        /// </summary>
        /// <param name="case045"></param>
        private static void WriteSent04Log(Case045 case045)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(HTML_META);
            sb.Append(HEAD_STYLE);
            sb.Append("<body> ");

            // One two-column table is emitted for each BoxSentView row returned for m_DestID. With
            // no rows the page has an empty body.
            using (DB.editTableAdapters.BoxSentViewTableAdapter adp = new DB.editTableAdapters.BoxSentViewTableAdapter())
            {
                DB.edit.BoxSentViewDataTable dtb = adp.GetDataBy(case045.m_DestID);
                foreach (DB.edit.BoxSentViewRow row in dtb.Rows)
                {
                    sb.Append("<table>");
                    // Encoding happens before the newline replacement. The reverse order would
                    // turn the inserted <br/> into visible text. Only Environment.NewLine
                    // sequences become breaks, so on Windows a bare "\n" stays a plain newline.
                    sb.Append("<tr><th>訊息內容</th><td>" + HtmlEncode(row.SentLog).Replace(Environment.NewLine, "<br/>") + "</td></tr>");
                    sb.Append("</table>");
                }
            }
            sb.Append("</body></html>");
            using (StreamWriter outfile = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + case045.m_DestID + @"\HTM\" + "web4.htm")))
            {
                outfile.Write(sb.ToString());
            }
        }

        /// <summary>
        /// 寫寄件01.
        /// </summary>
        /// <param name="case045"></param>
        private static void WriteSent01BasicData(Case045 case045)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(HTML_META);
            sb.Append(HEAD_STYLE);
            sb.Append("<body> ");

            // Reads the same BoxSentView rows as WriteSent04Log, one table for each row.
            using (DB.editTableAdapters.BoxSentViewTableAdapter adp = new DB.editTableAdapters.BoxSentViewTableAdapter())
            {
                DB.edit.BoxSentViewDataTable dtb = adp.GetDataBy(case045.m_DestID);
                foreach (DB.edit.BoxSentViewRow row in dtb.Rows)
                {
                    sb.Append("<table>");
                    sb.Append($"<tr><th>{"自訂案件名稱"}</th><td>{HtmlEncode(row.CaseNo)}</td></tr>");
                    sb.Append($"<tr><th>{"申請名稱"}</th><td>{HtmlEncode(row._application_name)}</td></tr>");
                    sb.Append($"<tr><th>{"申請種類"}</th><td>{HtmlEncode(row._application_type)}</td></tr>");
                    sb.Append($"<tr><th>{"申請案號"}</th><td>{HtmlEncode(row._application_num)}</td></tr>");

                    //臨櫃掛號送件才需要
                    if (!Case045.Global.GetisExpSend())
                    {
                        sb.Append($"<tr><th>{"收文文號"}</th><td>{HtmlEncode(row.RDC_DOC_ID)}</td></tr>");
                        sb.Append($"<tr><th>{"收件編號"}</th><td>{HtmlEncode(row.RECEIVE_NO)}</td></tr>");
                    }
                    sb.Append($"<tr><th>{"自訂案件編號"}</th><td>{HtmlEncode(row._file_reference_id)}</td></tr>");
                    sb.Append($"<tr><th>{"申請人"}</th><td>{HtmlEncode(row._app_names)}</td></tr>");
                    sb.Append($"<tr><th>{"代理人"}</th><td>{HtmlEncode(row._agent_names)}</td></tr>");
                    sb.Append($"<tr><th>{"匯入時間"}</th><td>{HtmlEncode(row.InTime)}</td></tr>");

                    // This second GetisExpSend() test keeps the time rows after the applicant,
                    // agent and import-time rows, so the table order matches across both modes.
                    if (!Case045.Global.GetisExpSend())
                    {
                        sb.Append($"<tr><th>{"送件時間"}</th><td>{HtmlEncode(row.SentTime)}</td></tr>");
                    } else
                    {//電子送件
                        sb.Append($"<tr><th>{	"匯出時間" }</th><td>{ HtmlEncode(row.SentTime) }</td></tr>");
                        sb.Append($"<tr><th>{	"案件來源路徑" }</th><td>{ HtmlEncode(row.InSource) }</td></tr>");
                    }
                    sb.Append("</table>");
                }
            }
            sb.Append("</body></html>");

            // The sent basic-data page is always web1.htm, the same name the received flow uses in
            // WriteIn01BasicData.
            using (StreamWriter outfile = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + case045.m_DestID + @"\HTM\" + "web1.htm")))
            {
                outfile.Write(sb.ToString());
            }
            sb = null;
        }

        /// <summary>
        /// 收件MSGLog
        /// </summary>
        /// <param name="case045"></param>
        private static void WriteIn03Log(Case045 case045)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(HTML_META);
            sb.Append(HEAD_STYLE);
            sb.Append("<body> ");

            using (DB.editTableAdapters.BoxInTableAdapter adp = new DB.editTableAdapters.BoxInTableAdapter())
            {
                // Received cases read BoxIn rows with GetData, not the BoxSentView adapter, and
                // take the message text from InLog.
                DB.edit.BoxInDataTable dtb = adp.GetData(case045.m_DestID);
                foreach (DB.edit.BoxInRow row in dtb.Rows)
                {
                    sb.Append($"<table>");
                    // As in WriteSent04Log, the text is encoded first and newlines are replaced
                    // with <br/> afterwards, so the tag survives.
                    sb.Append($"<tr><th>訊息內容</th><td>{HtmlEncode(row.InLog).Replace(Environment.NewLine, "<br/>")}</td></tr>");
                    sb.Append("</table>");
                }
            }

            sb.Append("</body></html>");

            // The received log goes to web3.htm. In the sent flow that name belongs to the
            // attachment page and the log goes to web4.htm.
            using (StreamWriter outfile = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + case045.m_DestID + @"\HTM\" + "web3.htm")))
            {
                outfile.Write(sb.ToString());
            }
        }

        /// <summary>
        /// 集合附件列
        /// </summary>
        /// <param name="case045"></param>
        /// <param name="fileName"></param>
        private static void WriteAtts(Case045 case045, string fileName)
        {
            // Links are relative to the HTM folder, so "..\0" reaches SAVE\<m_DestID>\0, the
            // folder whose XML subfolder is checked on disk at the SpecXml path below.
            string path0 = "..\\0";
            // {0} is an icon file under imgs/, {1} is the href and {2} is the link text. The
            // pattern is concatenated into the AppendFormat format strings below, so prefixes
            // joined to it must not contain literal braces.
            string cIMG_FORMAT = "<img src='imgs/{0}' width='16pt'/><a href=\"{1}\" target='_new'>{2}</a>";
            string DestID = case045.m_DestID;

            StringBuilder sb2 = new StringBuilder();
            sb2.Append(HTML_META);
            sb2.Append(HEAD_STYLE);
            sb2.Append("<body> ");
            sb2.Append("<table>");
            sb2.Append("<tr><th>申請書</th>");
            sb2.Append("<td>");
            sb2.Append("<table style='border:1px solid white; width: 100%; margin-left: 0%; margin-right: 0%;'>");
            sb2.Append("<tr>");
            // The application form always gets a PDF link and an XML link, both named by
            // m_AppCode. The two cells sit in a borderless inner table, with 70% width given to
            // the first.
            sb2.AppendFormat("<td style='border:1px solid white;'width='70%'>" + cIMG_FORMAT + "</td>", "pdf.png", HtmlEncode(path0 + @"\PDF\" + case045.m_App.m_AppCode + ".pdf"), "申請書.pdf");
            sb2.AppendFormat("<td style='border:1px solid white;'>" + cIMG_FORMAT + "</td>", "xml.png", HtmlEncode(path0 + @"\XML\" + case045.m_App.m_AppCode + ".xml"), "申請書.xml");
            sb2.Append("</tr>");
            sb2.Append("</table>");
            sb2.Append("</td></tr>");
            // The //cl-sound-mark XPath selects the first such element anywhere in m_Doc. A row
            // appears only when that element exists and has non-empty text, and its InnerXml is
            // used as a file name under ..\0\XML.
            if (case045.m_App.m_Doc.SelectSingleNode("//cl-sound-mark") != null && !string.IsNullOrEmpty(case045.m_App.m_Doc.SelectSingleNode("//cl-sound-mark").InnerText))
            {
                sb2.Append("<tr><th>聲音檔</th>");
                sb2.AppendFormat("<td>" + cIMG_FORMAT + "<br/></td>", "wav.png", HtmlEncode(Path.Combine(path0 + @"\XML", case045.m_App.m_Doc.SelectSingleNode("//cl-sound-mark").InnerXml)), "聲音檔");
                sb2.Append("</tr>");
            }
            // Same rule as the sound row, for the first //multimedia element, with a play.png
            // icon.
            if (case045.m_App.m_Doc.SelectSingleNode("//multimedia") != null && !string.IsNullOrEmpty(case045.m_App.m_Doc.SelectSingleNode("//multimedia").InnerText))
            {
                sb2.Append("<tr><th>影音檔</th>");
                sb2.AppendFormat("<td>" + cIMG_FORMAT + "<br/></td>", "play.png", HtmlEncode(Path.Combine(path0 + @"\XML", case045.m_App.m_Doc.SelectSingleNode("//multimedia").InnerXml)), "影音檔");
                sb2.Append("</tr>");
            }

            DB.edit.AttachmentsDataTable tableAttachments;
            using (DB.editTableAdapters.AttachmentsTableAdapter adp = new DB.editTableAdapters.AttachmentsTableAdapter())
            {
                // This table is read once and shared with WriteSEQ2SB, BuildAttachmentRow and
                // GetAllAttachments. Their in-memory edits to its rows are never saved back
                // through the adapter here.
                tableAttachments = adp.GetData(DestID);
            }

            // In a DataTable filter a trailing * acts as a prefix wildcard. This branch runs when
            // any attachment dirname starts with one of the five listed prefixes, and it is tested
            // before any helper rewrites dirname.
            if (tableAttachments.Select("(dirname Like 'A0101*') or (dirname Like 'A0202*') or(dirname Like 'A0102*')or (dirname Like 'A3202*') or (dirname Like 'A0302*')").GetLength(0) > 0)
            {
                sb2.Append("<tr><th>說明書</th><td>");
                // Each Spec045 gets its own inner table: file links in the left cell and an
                // optional specification XML link in the right cell.
                foreach (Spec045 spec in case045.m_Specs)
                {
                    sb2.Append("<table style='border:1px solid white; width: 100%; margin-left: 0%; margin-right: 0%;'>");
                    sb2.Append("<tr><td style='border:1px solid white;'width='70%'>");
                    string specType = "";
                    // Picks the file after which the sequence links will go. "_SPEC" wins over
                    // "_ABSTRACT" whatever the file order. For files [X_ABSTRACT, X_SPEC] the
                    // first sets "_ABSTRACT" and the second overrides it with "_SPEC".
                    foreach (File045 file in spec.m_Files)
                    {
                        if (file.m_AppCode.IndexOf("_SPEC") > -1)
                        {
                            specType = "_SPEC";
                        }
                        else if (file.m_AppCode.IndexOf("_ABSTRACT") > -1 && specType.Equals(""))
                        {
                            specType = "_ABSTRACT";
                        }
                    }

                    // WriteSEQ2SB output is placed once for each spec. If no file matched either
                    // marker it goes before the first file; otherwise it goes right after the
                    // first file of the chosen kind. "done" then sends every later file to the
                    // plain branch. For [A_ABSTRACT, A_SPEC, A_FIG] with "_SPEC": the abstract
                    // link, then the spec link, the sequence links and the figure link.
                    foreach (File045 file in spec.m_Files)
                        if (specType.Equals(""))
                        {

                            sb2.Append(WriteSEQ2SB(case045, tableAttachments, path0));
                            sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\PDF\" + file.m_AppCode + ".pdf"), HtmlEncode(file.m_TwName_long));
                            specType = "done";
                        }
                        else if ((specType.Equals("_ABSTRACT") && file.m_AppCode.IndexOf("_ABSTRACT") > -1)
                                 || (specType.Equals("_SPEC") && file.m_AppCode.IndexOf("_SPEC") > -1))
                        {
                            sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\PDF\" + file.m_AppCode + ".pdf"), HtmlEncode(file.m_TwName_long));
                            sb2.Append(WriteSEQ2SB(case045, tableAttachments, path0));
                            specType = "done";
                        }
                        else
                        {
                            sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\PDF\" + file.m_AppCode + ".pdf"), HtmlEncode(file.m_TwName_long));
                        }

                    sb2.Append("</td>");

                    sb2.Append("<td style='border:1px solid white;'>");
                    // The existence test uses the absolute SAVE\<m_DestID>\0\XML path, while the
                    // link written by CheckSpecXML uses the relative path0 form of the same file.
                    string SpecXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        @"SAVE\" + case045.m_DestID + @"\0\XML\" + spec.m_SpecCode + ".xml");
                    sb2 = CheckSpecXML(SpecXml, sb2, cIMG_FORMAT, path0, spec.m_SpecCode);
                    sb2.Append("</td></tr></table>");
                }

                sb2.Append("</td></tr>");
            }
            else if (tableAttachments.Select("(dirname ='') and (description Like '*序列表')").GetLength(0) > 0)
            {
                // Reached when no dirname has a spec prefix but some row with an empty dirname has
                // a description ending in 序列表. The section is shown only for the six exact
                // descriptions WriteSEQ2SB handles. For example, 修正部分劃線之序列表 ends in 序列表 but does
                // not set isShowSpec.
                bool isShowSpec = false;
                foreach (System.Data.DataRow dr in tableAttachments.Select("(dirname ='') and (description Like '*序列表')"))
                {
                    DB.edit.AttachmentsRow rowIn = (DB.edit.AttachmentsRow)dr;
                    if (rowIn.description.Equals("序列表") || rowIn.description.Equals("修正後之序列表") ||
                        rowIn.description.Equals("訂正後無劃線之序列表")||
                        rowIn.description.Equals("訂正後修正無劃線之序列表") || rowIn.description.Equals("更正後之序列表")
                        || rowIn.description.Equals("訂正後更正無劃線之序列表"))
                    {
                        isShowSpec = true;
                    }
                }

                if (isShowSpec)
                {
                    sb2.Append("<tr><th>說明書</th><td>");
                    sb2.Append("<table style='border:1px solid white; width: 100%; margin-left: 0%; margin-right: 0%;'>");

                    sb2.Append("<tr><td width='70%'>");

                    sb2.Append(WriteSEQ2SB(case045, tableAttachments, path0));
                    sb2.Append("</td></tr></table>");

                    sb2.Append("</td></tr>");
                }
            }
            // Runs after the sequence handling above. WriteSEQ2SB has already given processed
            // sequence rows dirnames such as "A0101_OR_PSEQ", which the prefix exclusions in
            // GetAllAttachments then leave out of the general attachment list.
            sb2 = BuildAttachmentRow(sb2, tableAttachments, case045, cIMG_FORMAT, path0);
            DB.edit.AttachmentOthersDataTable tableAttachmentOthers;
            using (DB.editTableAdapters.AttachmentOthersTableAdapter adp = new DB.editTableAdapters.AttachmentOthersTableAdapter())
            {
                tableAttachmentOthers = adp.GetData(DestID);
            }
            if (tableAttachmentOthers.Rows.Count > 0)
            {
                sb2.Append("<tr><th>其他附件</th><td>");

                // Applications whose m_AppCode starts with "P" use folder A9999; all others use
                // B9901.
                string importItemStr = "A9999";
                int seq = 0;
                int item = 0;
                string cFileName = " ";
                if (!case045.m_App.m_AppCode.StartsWith("P"))
                {
                    importItemStr = "B9901";
                }
                // seq is a 1-based folder number. Consecutive pipe-separated rows with the same
                // description share one seq, and item walks their names. Trace with two rows,
                // description D and FileName "a.pdf|b.pdf": row 1 sets seq=1, links \1\a.pdf,
                // item=1; row 2 keeps seq=1, links \1\b.pdf, item=2, which wraps to 0. Because
                // cFileName starts as " ", the first pipe row opens a new seq.
                foreach (DB.edit.AttachmentOthersRow row in tableAttachmentOthers.Rows)
                {
                    if (row.FileName.IndexOf("|") > -1)
                    {
                        if (!row.description.Equals(cFileName))
                        {
                            cFileName = row.description;
                            seq++;
                        }

                        String[] fileNames = row.FileName.Split('|');
                        sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\XML\IMG-1\" + importItemStr + "\\" + seq + "\\" + fileNames[item]), HtmlEncode(row.description));
                        item++;
                        if (item + 1 > fileNames.Length)
                        {
                            item = 0;
                        }
                    }
                    else
                    {
                        // A row with a single file always takes the next seq folder of its own.
                        seq++;
                        sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\XML\IMG-1\" + importItemStr + "\\" + seq + "\\" + row.FileName), HtmlEncode(row.description));
                    }
                }
                sb2.Append("</td></tr>");
            }

            // The export zip row, when GetisExpSend() is true, is appended inside the outer table
            // before it is closed.
            sb2 = E_CreateDetial(sb2, case045);

            sb2.Append("</table>");
            sb2.Append("</body></html>");

            // fileName is web2.htm for received cases and web3.htm for sent cases.
            using (StreamWriter outfile = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + case045.m_DestID + @"\HTM\" + fileName)))
            {
                outfile.Write(sb2.ToString());
            }
            sb2 = null;
        }
        /// <summary>
        /// 20200306 綜合使用一次表格
        /// </summary>
        /// <param name="sb2"></param>
        /// <param name="tableAttachments"></param>
        /// <param name="case045"></param>
        /// <param name="cIMG_FORMAT"></param>
        /// <param name="path0"></param>
        /// <returns></returns>
        private static StringBuilder BuildAttachmentRow(StringBuilder sb2, DB.edit.AttachmentsDataTable tableAttachments, Case045 case045, string cIMG_FORMAT, string path0)
        {
            // The 附件 section appears when there is more than one attachment row, or exactly one
            // whose FileName is not one of the two placeholders in ValidHasContact. With zero rows
            // it is omitted.
            if (tableAttachments.Rows.Count > 1 || ValidHasContact(tableAttachments))
            {
                sb2.Append("<tr><th>附件</th><td>");
                // Without metadata, a fixed contact.pdf link is added first, under A9801 for
                // patents and B9801 otherwise. Its path is built from constants and path0, with no
                // row data.
                if (!case045.m_HasMetadata)
                {
                    string importItemStr = "B9801";
                    if (case045.m_isPatent)
                    {
                        importItemStr = "A9801";
                    }
                    sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", path0 + @"\XML\IMG-1\" + importItemStr + @"\contact.pdf", "基本資料表");
                }
                // A filter of LIKE '' matches only empty dirnames, so this covers rows under the
                // A3203 and A0203 prefixes plus unfiled rows. reOrder maps their dirname from the
                // description, and descriptions it does not list keep their dirname.
                foreach (DataRow dr2 in tableAttachments.Select("(dirname Like 'A3203*') or (dirname Like 'A0203*') or (dirname Like '')"))
                {
                    DB.edit.AttachmentsRow rowIn = (DB.edit.AttachmentsRow)dr2;
                    rowIn.dirname = reOrder(rowIn.dirname, rowIn.description);
                }
                sb2 = GetAllAttachments(sb2, tableAttachments, case045, cIMG_FORMAT, path0);
                sb2.Append("</td></tr>");
            }

            return sb2;
        }
        /// <summary>
        /// 依申請類別(年份)，取得各附件
        /// </summary>
        /// <param name="sb2"></param>
        /// <param name="tableAttachments"></param>
        /// <param name="case045"></param>
        /// <param name="cIMG_FORMAT"></param>
        /// <param name="path0"></param>
        /// <returns></returns>
        private static StringBuilder GetAllAttachments(StringBuilder sb2, DB.edit.AttachmentsDataTable tableAttachments, Case045 case045, string cIMG_FORMAT, string path0)
        {
            // P0106 excludes only three prefixes, applies no sort and no dirname mapping, and
            // skips three placeholder FileNames. A FileName containing ".xml" anywhere gets an XML
            // icon.
            if (case045.m_App.m_AppCode.Equals("P0106"))
            {
                foreach (DataRow dr2 in tableAttachments.Select("(dirname Not Like 'A0101*') and (dirname Not Like 'A0202*') and (dirname Not Like 'A3202*')"))
                {
                    DB.edit.AttachmentsRow rowIn = (DB.edit.AttachmentsRow)dr2;
                    if (rowIn.FileName.IndexOf(".xml") > -1)
                    {
                        // Substring(0, 5) takes the first five characters as the folder name, so
                        // dirname needs at least five characters on this path.
                        sb2.AppendFormat(cIMG_FORMAT + "<br/>", "xml.png", HtmlEncode(path0 + @"\XML\IMG-1\" + rowIn.dirname.Substring(0, 5) + @"\" + rowIn.FileName), HtmlEncode(rowIn.description));
                    }
                    else if (!rowIn.FileName.Equals("NA") && !rowIn.FileName.Equals("後補") && !rowIn.FileName.Equals("未變更本案基本資料"))
                    {
                        sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\XML\IMG-1\" + rowIn.dirname.Substring(0, 5) + @"\" + rowIn.FileName), HtmlEncode(rowIn.description));
                    }
                }
            }
            else
            {
                // Other application codes exclude five prefixes and list rows in ascending dirname
                // order. item2 is never changed, so each ValidAttachLink call starts from the
                // first pipe-separated name.
                int item2 = 0;
                string orderBy = "dirname ASC";
                foreach (DataRow dr2 in tableAttachments.Select(
                    "(dirname Not Like 'A0101*') and (dirname Not Like 'A0202*')and (dirname Not Like 'A0102*') " +
                    "and (dirname Not Like 'A0302*') and (dirname Not Like 'A3202*')", orderBy))
                {
                    DB.edit.AttachmentsRow rowIn = (DB.edit.AttachmentsRow)dr2;
                    // seqAddDirname replaces dirname only for the nine sequence-listing
                    // descriptions it knows. Because the Select above has already returned its
                    // rows, the new name affects the link folder, not which rows are listed.
                    rowIn.dirname = seqAddDirname(rowIn.dirname, rowIn.description);
                    sb2 = ValidAttachLink(sb2, rowIn, case045, cIMG_FORMAT, path0, item2);
                }
            }
            return sb2;
        }
        /// <summary>
        /// 依附件檔名檢查附件是否有多檔
        /// </summary>
        /// <param name="sb2"></param>
        /// <param name="rowIn"></param>
        /// <param name="case045"></param>
        /// <param name="cIMG_FORMAT"></param>
        /// <param name="path0"></param>
        /// <param name="fileNumber"></param>
        /// <returns></returns>
        private static StringBuilder ValidAttachLink(StringBuilder sb2, DB.edit.AttachmentsRow rowIn, Case045 case045, string cIMG_FORMAT, string path0, int fileNumber)
        {
            // For a pipe-separated FileName the full dirname is the folder, not its first five
            // characters. Starting from fileNumber 0, each name is linked once in order, and the
            // counter wraps to 0 after the last. For "a.pdf|b.pdf" that gives a then b.
            if (rowIn.FileName.IndexOf("|") > -1)
            {
                String[] fileNames = rowIn.FileName.Split('|');
                for (int i = 0; i < fileNames.Length; i++)
                {
                    if (!rowIn.FileName.Equals("NA") && !rowIn.FileName.Equals("後補"))
                    {
                        sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\XML\IMG-1\" + rowIn.dirname + "\\" + fileNames[fileNumber]), HtmlEncode(rowIn.description));
                        fileNumber++;
                        if (fileNumber + 1 > fileNames.Length)
                        {
                            fileNumber = 0;
                        }
                    }
                }
            }
            else if (rowIn.FileName.IndexOf(".xml") > -1)
            {
                // An XML file gets the xml icon and the first five characters of dirname as its
                // folder.
                sb2.AppendFormat(cIMG_FORMAT + "<br/>", "xml.png", HtmlEncode(path0 + @"\XML\IMG-1\" + rowIn.dirname.Substring(0, 5) + @"\" + rowIn.FileName), HtmlEncode(rowIn.description));
            }
            else if (!rowIn.FileName.Equals("NA") && !rowIn.FileName.Equals("後補") && !rowIn.FileName.Equals("未變更本案基本資料") && !rowIn.FileName.Equals("外審無須附送"))
            {
                sb2.AppendFormat(cIMG_FORMAT + "<br/>", "pdf.png", HtmlEncode(path0 + @"\XML\IMG-1\" + rowIn.dirname.Substring(0, 5) + @"\" + rowIn.FileName), HtmlEncode(rowIn.description));
            }

            return sb2;
        }
        /// <summary>
        /// 將多附件，附檔名相同的
        /// </summary>
        /// <param name="tableAttachments"></param>
        /// <returns></returns>
        private static bool ValidHasContact(DB.edit.AttachmentsDataTable tableAttachments)
        {
            // Reads the single row through the FileName column by name. It returns true only when
            // the table has exactly one row and that FileName is neither placeholder; any other
            // row count returns false.
            if (tableAttachments.Rows.Count == 1 && tableAttachments.Rows[0]["FileName"].ToString() != "未變更本案基本資料" && tableAttachments.Rows[0]["FileName"].ToString() != "外審無須附送")
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 依說明書檔是否存在，加入說明書連結
        /// </summary>
        /// <param name="sb2"></param>
        /// <param name="cIMG_FORMAT"></param>
        /// <param name="path0"></param>
        /// <param name="SpecCode"></param>
        /// <returns></returns>
        private static StringBuilder CheckSpecXML(string SpecXml, StringBuilder sb2, string cIMG_FORMAT, string path0, string SpecCode)
        {
            // Assigning sb2 to sb3 discards the new builder, so the link is appended to the
            // caller's builder and the same instance is returned.
            StringBuilder sb3 = new StringBuilder();
            sb3 = sb2;
            if (File.Exists(SpecXml))
            {//說明書xml檔存在才顯示
                sb3.AppendFormat(cIMG_FORMAT + "<br/>", "xml.png", HtmlEncode(path0 + @"\XML\" + SpecCode + ".xml"), "說明書");
            }

            return sb3;
        }
        /// <summary>
        /// 電子送件，輸入入批號
        /// </summary>
        /// <param name="sb2"></param>
        /// <param name="case045"></param>
        /// <returns></returns>
        private static StringBuilder E_CreateDetial(StringBuilder sb2, Case045 case045)
        {
            // Only in export mode (GetisExpSend() true). The lookup uses m_SrcID rather than
            // m_DestID, the last row's zipName wins, and with no rows the cell is left empty.
            if (Case045.Global.GetisExpSend())
            {
                string zipName = "";
                sb2.Append("<tr><th>臨櫃送件zip檔檔名</th><td>");
                using (DB.editTableAdapters.BoxSentViewTableAdapter adp = new DB.editTableAdapters.BoxSentViewTableAdapter())
                {
                    DB.edit.BoxSentViewDataTable dtb = adp.GetDataByInID(case045.m_SrcID);
                    foreach (DB.edit.BoxSentViewRow row in dtb)
                    {
                        zipName = row.zipName;
                    }
                }
                sb2.Append(HtmlEncode(zipName));
                sb2.Append("</td></tr>");
            }
            return sb2;
        }

        /// <summary>
        /// 不論有沒有多檔與序列表個數無關，把F-NA替換掉檔名
        /// </summary>
        /// <param name="case045"></param>
        /// <param name="tableAttachments"></param>
        /// <param name="path0"></param>
        /// <returns></returns>
        private static string WriteSEQ2SB(Case045 case045, DB.edit.AttachmentsDataTable tableAttachments, string path0)
        {
            // Builds its own buffer and returns it as a string for the caller to place. Because
            // matched rows get a non-empty dirname, a later call on the same table finds them no
            // longer matching "dirname = ''".
            StringBuilder sb2 = new StringBuilder();
            bool cont = true;
            foreach (DataRow dr2 in tableAttachments.Select("dirname = '' "))
            {
                DB.edit.AttachmentsRow rowIn = (DB.edit.AttachmentsRow)dr2;

                if (rowIn.description.Equals("序列表") || rowIn.description.Equals("修正後之序列表") ||
                    rowIn.description.Equals("訂正後無劃線之序列表"
                    ) || rowIn.description.Equals("訂正後修正無劃線之序列表") || rowIn.description.Equals("更正後之序列表")
                    || rowIn.description.Equals("訂正後更正無劃線之序列表"))
                {
                    // cont is reset for each matching row, so only the P2401 rule below can
                    // suppress a link.
                    cont = true;
                    rowIn.dirname = seqAddDirname(rowIn.dirname, rowIn.description);
                    if (case045.m_App.m_AppCode.Equals("P2401"))
                    {
                        // For P2401 both 訂正 variants are relabelled 修正後之序列表. The 訂正後修正 variant is
                        // suppressed when the table also has a row described 訂正後無劃線之序列表 or
                        // 修正後之序列表. That test sees descriptions already relabelled earlier in this
                        // loop, and the new label itself is written before cont is checked.
                        if (rowIn.description.Equals("訂正後無劃線之序列表") ||
                            rowIn.description.Equals("訂正後修正無劃線之序列表"))
                        {
                            if (rowIn.description.Equals("訂正後修正無劃線之序列表") && tableAttachments.Select(
                                    "description = '訂正後無劃線之序列表' or description ='修正後之序列表'").Length > 0)
                            {
                                cont = false;
                            }

                            rowIn.description = "修正後之序列表";
                        }
                    }

                    if (rowIn.dirname.Equals(""))
                    {
                        continue;
                    }

                    if (cont)
                    {
                        // A FileName with no dot, such as a placeholder, produces no link. Otherwise
                        // it needs at least three characters after the dot, or Substring throws.
                        // Example: "seq.PDF" gives ".pdf", and "a.xlsx" gives ".xls".
                        if (rowIn.FileName.LastIndexOf(".") < 0)
                        {
                            continue;
                        }
                        // The extension is the dot plus the next three characters, lower-cased.
                        // Only .txt and .xml get the xml icon.
                        string FilenameExt = rowIn.FileName.Substring(rowIn.FileName.LastIndexOf("."), 4).ToLower();
                        string sPNG = "pdf.png";
                        if (FilenameExt.Equals(".txt") || FilenameExt.Equals(".xml"))
                        {
                            sPNG = "xml.png";
                        }

                        // The row's FileName is replaced in the shared table by the mapped dirname
                        // plus the extension, such as "A0101_OR_PSEQ.pdf".
                        rowIn.FileName = rowIn.dirname + FilenameExt;
                        getSeqInfo(sb2, FilenameExt, rowIn, sPNG, path0);
                    }
                }
            }

            return sb2.ToString();
        }
        /// <summary>
        /// 超連結儲存為70序列表路徑AXXX_XX_SPEC_FL_PSEQ或AXXX_XX_ABSTRACT_FL_PSEQ
        /// </summary>
        /// <param name="sb2"></param>
        /// <param name="FilenameExt"></param>
        /// <param name="rowIn"></param>
        /// <param name="sPNG"></param>
        /// <param name="path0"></param>
        private static void getSeqInfo(StringBuilder sb2, string FilenameExt, DB.edit.AttachmentsRow rowIn, string sPNG, string path0)
        {
            string cIMG_FORMAT = "<img src='imgs/{0}' width='16pt'/><a href=\"{1}\" target='_new'>{2}</a>";
            // Only ".xml" links go to ..\0\XML. A ".txt" file keeps the xml icon but is linked
            // under ..\0\PDF.
            if (FilenameExt.Equals(".xml"))
            {
                sb2.AppendFormat(cIMG_FORMAT + "<br/>", sPNG, HtmlEncode(path0 + @"\XML\" + rowIn.FileName), HtmlEncode(rowIn.description));
            }
            else
            {
                sb2.AppendFormat(cIMG_FORMAT + "<br/>", sPNG, HtmlEncode(path0 + @"\PDF\" + rowIn.FileName), HtmlEncode(rowIn.description));
            }
        }
        /// <summary>
        /// 此方法為寫收件基本資料表，寫入web1.htm
        /// </summary>
        /// <param name="case045"></param>
        private static void WriteIn01BasicData(Case045 case045)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(HTML_META);
            sb.Append(HEAD_STYLE);
            sb.Append("<body> ");

            using (DB.editTableAdapters.BoxInTableAdapter adp = new DB.editTableAdapters.BoxInTableAdapter())
            {
                DB.edit.BoxInDataTable dtb = adp.GetData(case045.m_DestID);
                foreach (DB.edit.BoxInRow row in dtb.Rows)
                {
                    sb.Append($"<table>");
                    sb.Append($"<tr><th>{"自訂案件名稱"}</th><td>{HtmlEncode(row.CaseNo)}</td></tr>");
                    sb.Append($"<tr><th>{"自訂案件編號"}</th><td>{HtmlEncode(row._file_reference_id)}</td></tr>");
                    sb.Append($"<tr><th>{"申請名稱"}</th><td>{HtmlEncode(row._application_name)}</td></tr>");
                    // An eight-character number is labelled 註冊號 and any other length 申請案號. Unlike
                    // the sent page, this table has no mode-dependent rows.
                    if (row._application_num.Length == 8)
                    {
                        sb.Append($"<tr><th>{"註冊號"}</th><td>{HtmlEncode(row._application_num)}</td></tr>");
                    }
                    else
                    {
                        sb.Append($"<tr><th>{"申請案號"}</th><td>{HtmlEncode(row._application_num)}</td></tr>");
                    }
                    sb.Append($"<tr><th>{"申請種類"}</th><td>{HtmlEncode(row._application_type)}</td></tr>");
                    sb.Append($"<tr><th>{"申請人"}</th><td>{HtmlEncode(row._app_names)}</td></tr>");
                    sb.Append($"<tr><th>{"代理人"}</th><td>{HtmlEncode(row._agent_names)}</td></tr>");
                    sb.Append($"<tr><th>{"匯入時間"}</th><td>{HtmlEncode(row.InTime)}</td></tr>");
                    sb.Append("</table>");
                }
            }
            sb.Append("</body></html>");

            using (StreamWriter outfile = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + case045.m_DestID + @"\HTM\" + "web1.htm")))
            {
                outfile.Write(sb.ToString());
            }
            sb = null;
        }
        /// <summary>
        /// 初始化,做HTML的檔案,依個案ID建目錄及子目錄,Copy智財局的HTML檔到個案目錄
        /// </summary>
        /// <param name="iD"></param>
        private static void PrepareFolders(string iD)
        {
            // Config\HTM is copied into the case's HTM folder on every call, after that folder is
            // created. CreateDirectory also creates the SAVE\<iD> parent when it is absent.
            string path1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\HTM");
            string path2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + iD);
            string path3 = Path.Combine(path2, @"HTM");
            if (!Directory.Exists(path3))
            {
                Directory.CreateDirectory(path3);
            }

            Service.FileUtil.CopyDirectory(path1, path3);
        }

        /// <summary>
        /// 將資料值轉為HTML文字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string HtmlEncode(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string, so missing values give
            // empty cells. WebUtility.HtmlEncode escapes the characters <, >, &, " and '.
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// 增加序列表檔名依說明書年份用
        /// </summary>
        /// <param name="dirname"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        private static string seqAddDirname(string dirname, string description)
        {
            // Nine descriptions map to fixed sequence-listing names. Any other description keeps
            // the given dirname, and a null or empty dirname comes back as "".
            string rString = "";
            switch (description)
            {
                case "序列表":
                    dirname = "A0101_OR_PSEQ";
                    break;
                case "修正後之序列表":
                    dirname = "A0202_WL_PSEQ";
                    break;
                case "訂正後修正無劃線之序列表":
                    dirname = "A0202_MA_PSEQ";
                    break;
                case "修正部分劃線之序列表":
                    dirname = "A0203_WA_PSEQ";
                    break;
                case "訂正後無劃線之序列表":
                    dirname = "A3202_MI_PSEQ";
                    break;
                case "訂正部分劃線之序列表":
                    dirname = "A3203_WM_PSEQ";
                    break;
                case "序列表劃線修正頁":
                    dirname = "A0201_WI_PSEQ";
                    break;
                case "更正後之序列表":
                    dirname = "A0302_CO_PSEQ";
                    break;
                case "訂正後更正無劃線之序列表":
                    dirname = "A0102_WF_PSEQ";
                    break;
            }

            if (!string.IsNullOrEmpty(dirname))
            {
                rString = dirname;
            }

            return rString;
        }

        /// <summary>
        /// 修正與訂正的附件，依IMAGE目錄規則做調整
        /// 要配合算超連結用
        /// </summary>
        /// <param name="dirname"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        private static string reOrder(string dirname, string description)
        {
            // Ten descriptions, the 修正 and 訂正 partially-struck documents, map to fixed folder
            // names. For any other description the incoming dirname is returned unchanged.
            string cFileName = description;
            switch (cFileName)
            {
                case "修正部分劃線之發明摘要":
                    dirname = "A0203_I01";
                    break;
                case "修正部分劃線之發明說明書":
                    dirname = "A0203_I02";
                    break;
                case "修正部分劃線之序列表":
                    dirname = "A0203_I03";
                    break;
                case "修正部分劃線之發明申請專利範圍":
                    dirname = "A0203_I04";
                    break;
                case "修正部分劃線之發明圖示":
                    dirname = "A0203_I05";
                    break;
                case "訂正部分劃線之發明摘要":
                    dirname = "A3203_I11";
                    break;
                case "訂正部分劃線之發明說明書":
                    dirname = "A3203_I12";
                    break;
                case "訂正部分劃線之序列表":
                    dirname = "A3203_I13";
                    break;
                case "訂正部分劃線之發明申請專利範圍":
                    dirname = "A3203_I14";
                    break;
                case "訂正部分劃線之發明圖示":
                    dirname = "A3203_I15";
                    break;
            }

            return dirname;
        }
    }

}
