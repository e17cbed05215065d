/*
 * Signs an application XML document stored in a per-ID folder under the application's SAVE
 * directory, and checks member eligibility through a remote call. FillSignature drives signing:
 * one attorney if any exist, otherwise every applicant, then the payer. Each path matches the
 * logged-in Signer.LoginSigner against a node's id or name, and otherwise asks for a certificate
 * through a dialog unless running in batch mode. FillXML receives every successful match, stamps
 * signature data, a timestamp and certificate fields into the node, and rewrites the whole XML
 * file. Progress, warnings and errors go out only through four events, which callers subscribe to
 * before calling FillSignature or CheckMember.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.Json;
using DalvaTec.Service;
using DalvaTec.Validator;
using ViewCert;
using log4net;
using Validator.Properties;
using syvebex.s050.common.vo;
using Validator;

namespace Validator.Lib
{
    public class Broker_Signature : IDisposable
    {
        /// <summary>
        /// Folder BaseDirectory\SAVE\&lt;iD&gt;, which holds both the XML file and the zip file
        /// that is signed.
        /// </summary>
        private string m_PathID;
        /// <summary>
        /// In-memory copy of the XML loaded by the constructor; all signing edits go here, and
        /// FillXML writes it back to m_PathXML after each signature.
        /// </summary>
        private XmlDocument m_050 = new XmlDocument();
        /// <summary>
        /// Zip file passed to Signer.FileSignature, so its contents are what each signature covers.
        /// </summary>
        public string m_PathZip;
        public string m_PathXML;
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");


        /// <summary>
        /// Backing delegates for the public events at the end of the class; the class raises them
        /// directly through these fields.
        /// </summary>
        private ValidStartedEventHandler 
validStartedEvent;
        private ValidErrorEventHandler 
validErrorEvent;
        private ValidWarnEventHandler 
validWarnEvent;
        private ValidEndedEventHandler 
validEndedEvent;
        
        /// <summary>
        /// Loads the XML at once, so a missing or malformed file throws from this constructor; the
        /// zip path is only built here, never checked.
        /// </summary>
        public Broker_Signature(string iD, string apType)
        {
            // Example: iD "123" and apType "A" give SAVE\123, then SAVE\123\A123.xml and
            // SAVE\123\A123.zip.
            m_PathID = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + iD);
            m_PathXML = Path.Combine(m_PathID, apType + iD + ".xml");
            m_050.Load(m_PathXML);
            m_PathZip = Path.Combine(m_PathID, apType + iD + ".zip");
            
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops references; XmlDocument.Load closes its file when done, so there is no handle
        /// to release. After disposal m_050 is null, and any signing call throws
        /// NullReferenceException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_050 != null)
                {
                    m_050 = null;
                }
                if (m_PathID != null)
                {
                    m_PathID = null;
                }
                if (m_PathXML != null)
                {
                    m_PathXML = null;
                }
                if (m_PathZip != null)
                {
                    m_PathZip = null;
                }


            }
        }

        public void FillSignature()
        {
            if (validStartedEvent != null)
                validStartedEvent(this, new Args_ValidEvent("簽章" + 
Resources.STATUS_STARTED));

            // When at least one attorney node exists, a single attorney signature is used and
            // applicants are not signed at all.
            if (m_050.SelectNodes("//Syvebex/application/attornies/attorney").Count > 0)
                this.SignOneAttorney();
            else
                this.SignAllApplicants();

            if (m_050.SelectNodes("//Syvebex/application/payers/payer").Count > 0)
            {
                // When Case045 Global reports GetisExpSend, payer signing is refused, and the
                // early return skips the ended event.
                if (!DalvaTec.Validator.Case045.Global.GetisExpSend())
                    this.SignPayer(); 
                else
                {
                    validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040119").getMsgText()));
                    return;
                }
                    
            }

            if (validEndedEvent != null)
                validEndedEvent(this, new Args_ValidEvent("簽章"));
        }

        /// <summary>
        /// Only the first payer node is used, because every lookup goes through SelectSingleNode.
        /// The loop runs until that payer's status reads "success".
        /// </summary>
        private void SignPayer()
        {
            using (FmUCNEC0301_SCN04 fm4 = new FmUCNEC0301_SCN04())
            {
                while (!m_050.SelectSingleNode("//Syvebex/application/payers/payer/signature/status").InnerText.Equals("success"))
                {
                    if (Signer.LoginSigner.Id.Equals(m_050.SelectSingleNode("//Syvebex/application/payers/payer/id").InnerText))
                    {
                        // The logged-in signer matches by id alone and keeps the existing payer
                        // name (isOverwrite false).
                        this.FillXML(m_050.SelectSingleNode("//Syvebex/application/payers/payer"), Signer.LoginSigner, false);
                        // FillXML sets the status only when signing succeeds, so an unchanged
                        // status means it failed; breaking avoids retrying the same login signer
                        // endlessly.
                        if (!m_050.SelectSingleNode("//Syvebex/application/payers/payer/signature/status").InnerText.Equals("success")) break;
                    }
                    else
                    {
                        fm4.Msg = "請登錄扣款帳戶用戶的憑證";
                        // In batch mode the dialog is never shown, so control drops to the cancel
                        // branch and the loop ends.
                        if (!DalvaTec.Validator.Case045.Global.GetisBatch() && fm4.ShowDialog() == DialogResult.OK)
                        {
                            if (fm4.Signer.Id.Equals(m_050.SelectSingleNode("//Syvebex/application/payers/payer/id").InnerText))
                            {
                                // A signer chosen in the dialog signs with isOverwrite true, so
                                // the payer's name is replaced by the certificate holder's name.
                                this.FillXML(m_050.SelectSingleNode("//Syvebex/application/payers/payer"), fm4.Signer, true);
                            }
                            else
                            {
                                // A dialog certificate whose id differs is reported, and the loop
                                // shows the dialog again.
                                this.validStartedEvent(this, new 
Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040117", "扣款帳戶用戶").getMsgText()));
                            }
                        }
                        else
                        {
                            this.validErrorEvent(this, new Args_ValidEvent("\x4f7f\x7528\x8005\x53d6\x6d88\x7c3d\x7ae0!"));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every applicant node must reach status "success". The logged-in signer can match by id,
        /// exact name, or the certificate-type rule. Otherwise the dialog asks for that applicant's
        /// certificate until it matches, the user cancels or batch mode applies.
        /// </summary>
        private void SignAllApplicants()
        {
            using (FmUCNEC0301_SCN04 fmSigleton4 = new FmUCNEC0301_SCN04())
            {
                foreach (XmlNode xmlNode in m_050.SelectNodes("//Syvebex/application/applicants/applicant"))
                {
                    while (!xmlNode.SelectSingleNode("./signature/status").InnerText.Equals("success"))
                    {

                        if (Signer.LoginSigner.Id.Equals(xmlNode.SelectSingleNode("./id").InnerText))
                        {
                            // Msg is cleared at the end of every pass, so here it is non-empty
                            // only when an earlier applicant's loop ended through a break that
                            // left its text in place. In that case the logged-in signer skips this
                            // applicant.
                            if (fmSigleton4.Msg.Length != 0)
                            {
                                //如果是選過的ID，也略過
                                break;
                            }

                            FillXML(xmlNode, Signer.LoginSigner, false);
                            if (!xmlNode.SelectSingleNode("./signature/status").InnerText.Equals("success")) break;
                            // This Msg value is overwritten by the clear at the end of the pass,
                            // because the status is now "success" and the loop exits after it.
                            fmSigleton4.Msg = "申請人ID：" + xmlNode.SelectSingleNode("./id").InnerText;
                        }
                        else if (Signer.LoginSigner.name.Equals(xmlNode.SelectSingleNode("./name").InnerText))
                        {
                            if (fmSigleton4.Msg.Length != 0)
                            {
                                //如果是選過的ID，也略過
                                break;
                            }
                            FillXML(xmlNode, Signer.LoginSigner, false);
                            if (!xmlNode.SelectSingleNode("./signature/status").InnerText.Equals("success")) break;

                            fmSigleton4.Msg = "申請人姓名：" + xmlNode.SelectSingleNode("./name").InnerText;
                        }
                        else if (Signer.LoginSigner.certTypeName.Equals("智慧局專屬憑證") && xmlNode.SelectSingleNode("./name").InnerText.StartsWith(Signer.LoginSigner.name.Substring(0, 1)))
                        {
                            if (fmSigleton4.Msg.Length != 0)
                            {
                                //如果是選過的ID，也略過
                                break;
                            }
                            FillXML(xmlNode, Signer.LoginSigner, false);
                            if (!xmlNode.SelectSingleNode("./signature/status").InnerText.Equals("success")) break;
                            fmSigleton4.Msg = "申請人姓名：" + xmlNode.SelectSingleNode("./name").InnerText;
                        }
                        else
                        {
                            // The dialog result is matched by the same three rules as the
                            // logged-in signer, and always with isOverwrite false.
                            fmSigleton4.Msg = "請登錄申請人(" + xmlNode.SelectSingleNode("./name").InnerText + ")的憑證";
                            if (!DalvaTec.Validator.Case045.Global.GetisBatch() && fmSigleton4.ShowDialog() == DialogResult.OK)
                            {
                                if (fmSigleton4.Signer.Id.Equals(xmlNode.SelectSingleNode("./id").InnerText))
                                {
                                    FillXML(xmlNode, fmSigleton4.Signer, false);
                                }
                                else if (fmSigleton4.Signer.name.Equals(xmlNode.SelectSingleNode("./name").InnerText))
                                {
                                    FillXML(xmlNode, fmSigleton4.Signer, false);
                                }
                                else if (fmSigleton4.Signer.certTypeName.Equals("智慧局專屬憑證") && xmlNode.SelectSingleNode("./name").InnerText.StartsWith(fmSigleton4.Signer.name.Substring(0, 1)))
                                {
                                    FillXML(xmlNode, fmSigleton4.Signer, false);
                                }
                                else
                                {
                                    // A certificate matching none of the rules is reported, the
                                    // pass ends, and the dialog is shown again for the same
                                    // applicant.
                                    validStartedEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040117", "申請人").getMsgText()));
                                }
                            }
                            else
                            {
                                validErrorEvent(this, new Args_ValidEvent("使用者取消簽章!"));
                                break;
                            }
                        }
                        // Reached after every pass that does not break, including a successful
                        // sign, so the next pass or applicant starts with an empty Msg.
                        fmSigleton4.Msg = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Signs at most one attorney. The first attorney that matches the logged-in signer is
        /// signed and the method returns. Otherwise the dialog loop runs until a dialog certificate
        /// matches some attorney or the user cancels.
        /// </summary>
        private void SignOneAttorney()
        {
            string displayNames = "";

            foreach (XmlNode xmlNode in m_050.SelectNodes("//Syvebex/application/attornies/attorney/name"))
            {
                // Builds the prompt list; attorneys "Lee" and "Chen" give "Lee Chen " with a
                // trailing space.
                displayNames = displayNames + xmlNode.InnerText + " ";
            }
            foreach (XmlNode xmlNode in m_050.SelectNodes("//Syvebex/application/attornies/attorney"))
            {
                if (Signer.LoginSigner.Id.Equals(xmlNode.SelectSingleNode("./id").InnerText))
                {
                    this.FillXML(xmlNode, Signer.LoginSigner, false);

                    // Returns whether or not FillXML succeeded, so FillSignature goes on to the
                    // payer even after a reported signing error.
                    return;
                }
                else if (Signer.LoginSigner.name.Equals(xmlNode.SelectSingleNode("./name").InnerText))
                {
                    this.FillXML(xmlNode, Signer.LoginSigner, false);
                    return;
                }
                else if (validSinger(xmlNode))
                {
                    FillXML(xmlNode, Signer.LoginSigner, false);
                    return;
                }
            }


            using (FmUCNEC0301_SCN04 fm4 = new FmUCNEC0301_SCN04())
            {
                while (true)
                {
                    fm4.Msg = "請登錄一位代理人(" + displayNames + ")的憑證";
                    // Batch mode takes the cancel branch, so an unmatched login signer ends
                    // attorney signing with an error event.
                    if (!DalvaTec.Validator.Case045.Global.GetisBatch() && fm4.ShowDialog() == DialogResult.OK)
                    {
                        foreach (XmlNode xmlNode in m_050.SelectNodes("//Syvebex/application/attornies/attorney"))
                        {
                            // The dialog signer matches by id or by the certificate-type and
                            // customerNumber rule; exact name equality is not checked here.
                            if (fm4.Signer.Id.Equals(xmlNode.SelectSingleNode("./id").InnerText))
                            {
                                FillXML(xmlNode, fm4.Signer, false);
                                return;
                            }
                            else if (fm4.Signer.certTypeName.Equals("智慧局專屬憑證") && xmlNode.SelectSingleNode("./name").InnerText.StartsWith(fm4.Signer.name.Substring(0, 1))
                                && (xmlNode.SelectSingleNode("./customerNumber").InnerText == "" || xmlNode.SelectSingleNode("./customerNumber").InnerText == new AgentIDs().rtnMsg))
                            {
                                FillXML(xmlNode, fm4.Signer, false);
                                return;
                            }
                            else
                            {
                                // Raised for each non-matching attorney before a match. With three
                                // attorneys and a match on the third, two error messages appear
                                // before signing.
                                validStartedEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040117", "代理人").getMsgText()));
                            }
                        }
                    }
                    else
                    {
                        validErrorEvent(this, new Args_ValidEvent("使用者取消簽章!"));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the logged-in signer for an attorney only with the specific certificate type, a
        /// matching first name character, and a customerNumber that is empty or equal to a new
        /// AgentIDs instance's rtnMsg.
        /// </summary>
        private bool validSinger(XmlNode nodeAttorney)
        {
            if (Signer.LoginSigner.certTypeName.Equals("智慧局專屬憑證") && nodeAttorney.SelectSingleNode("./name").InnerText.StartsWith(Signer.LoginSigner.name.Substring(0, 1)))
            {
                AgentIDs validateAgentId = new AgentIDs();

                if (nodeAttorney.SelectSingleNode("./customerNumber").InnerText == "")
                {
                    return true;
                }
                if (nodeAttorney.SelectSingleNode("./customerNumber").InnerText == validateAgentId.rtnMsg)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    
        /// <summary>
        /// Fills a signer node and persists the document. Any exception from signing, the timestamp
        /// fetch or saving is turned into an error event instead of propagating. If the signature
        /// or time step throws, the status line is never reached, so callers see the node as
        /// unsigned.
        /// </summary>
        private void FillXML(XmlNode node, Signer pSigner, bool isOverwrite)
        {
            try
            {
                // Only the payer dialog path passes isOverwrite true, replacing the stored name
                // with the certificate's.
                if (isOverwrite) node.SelectSingleNode("./name").InnerXml = pSigner.Name;
                // An existing id is kept; only an empty id is filled from the certificate.
                if (node.SelectSingleNode("./id").InnerXml == "") node.SelectSingleNode("./id").InnerXml = pSigner.id;
                node.SelectSingleNode("./signature/data").InnerXml = Signer.FileSignature(pSigner, m_PathZip);
                node.SelectSingleNode("./signature/time").InnerXml = getServerdate();
                node.SelectSingleNode("./signature/status").InnerXml = "success";

                node.SelectSingleNode("./serialNumber").InnerXml = pSigner.serialNumber;
                node.SelectSingleNode("./issuerDER").InnerXml = pSigner.issuerDER;
                // Optional elements are written only when both the node exists and the certificate
                // supplies a value.
                if (node.SelectSingleNode("./cardLevel") != null && pSigner.cardLevel != null) node.SelectSingleNode("./cardLevel").InnerXml = pSigner.cardLevel;
                if (node.SelectSingleNode("./holderId") != null && pSigner.holderId != null) node.SelectSingleNode("./holderId").InnerXml = pSigner.holderId;

                // The whole file is overwritten on each call, without a byte order mark
                // (UTF8Encoding(false)), so every signature is saved as soon as it is made.
                using (StreamWriter writer = new StreamWriter(m_PathXML, false, 
 new UTF8Encoding(false)))
                {
                    m_050.Save(writer);
                }
            }
            catch (Exception vEx)
            {
                // IndexOf > 0 needs "CLSID" after the first character; at position 0 the message
                // falls to the generic branch.
                if (vEx.Message.IndexOf("CLSID") > 0)
                    validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040120", "請點選E-SET左下角(?)的問號圖示>>[憑證元件下載]，下載安裝新的憑證元件後再執行簽章送件").getMsgText()));
                else if (vEx.Message.IndexOf("Error_GetCertEndDayLessTwoWeeks") > -1)
                {
                    string strMsg = vEx.Message.ToString();
                    // The text after the first '>' is split on commas, and the first two parts go
                    // into the message. Example: "...Error_GetCertEndDayLessTwoWeeks>X,Y" gives
                    // ["X","Y"]. With no '>', IndexOf returns -1, so idxStar is 0 and the whole
                    // message is split.
                    int idxStar = strMsg.IndexOf(">") + 1;

                    strMsg = strMsg.Substring(idxStar, strMsg.Length - idxStar);
                    string[] strMsgArray = strMsg.Split(',');
                    validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040120", "使用電子傳達替代方式時，使用人應確認使用憑證有效期間應距書面申請時至少2週以上！檢查您的簽章憑證有效期間小於2週，" + strMsgArray[0] + "，" + strMsgArray[1] + "。").getMsgText()));

                }
                else
                validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040120", vEx.Message + "\n" + "請重新啟動E-set，並「匯入檔案」後執行「簽章並送件」。\n").getMsgText()));
            }
        }

        /// <summary>
        /// Offline, this uses local time from DateTimeUtil.Now. Online, it downloads XML from the
        /// configured Validator_S045UtilServert URL and formats its ServerTimetamp element. Any
        /// failure is logged with the stack trace and rethrown with a fixed message, which FillXML
        /// reports through its generic branch.
        /// </summary>
        private string getServerdate()
        {
            string time = "";
            using (MyWebClient client = new MyWebClient())
            {
                try
                {
                    if (Global.GetisOffLine())
                    {
                        time = DateTimeUtil.Now();
                    }
                    else
                    {
                        XmlDocument xml = new XmlDocument();

                        // The element name ServerTimetamp must match the server's response
                        // exactly; if the element is missing, SelectSingleNode returns null and
                        // the lookup ends in the catch.
                        xml.LoadXml(client.DownloadString(Settings.Default.Validator_S045UtilServert));

                        string serverDateTimeString = 
 xml.SelectSingleNode("//ServerTimetamp").InnerText;

                        time = DateTimeUtil.ShowDateTime(serverDateTimeString);

                    }
                }
                catch (Exception ex)
                {
                    _logger.Error("紀錄憑證簽章時間階段:無法連線至045DMZ" + 
"，無法取得現在時間，請稍後再試!" + ex.StackTrace);

                    throw new Exception("紀錄憑證簽章時間階段:無法連線至045DMZ，無法取得現在時間，請稍後再試!");
                }
            }

            return time;
        }

        /// <summary>
        /// Returns true when membership checks pass or are skipped. Offline mode skips the remote
        /// check, warns, and reports success. Online, element 0 of ConnectionUtil.CheckMember's
        /// result is treated as the status ("FAIL", "WARN" or other) and the remaining elements as
        /// messages.
        /// </summary>
        public bool CheckMember()
        {
            string[] checkResults;
            try
            {
                if (validStartedEvent != null)
                    validStartedEvent(this, new Args_ValidEvent(Resources.STEP_CHECK_MEMBER + Resources.STATUS_STARTED));

                if (Global.GetisOffLine())
                {
                    validWarnEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("IN20040121").getMsgText()));

                    _logger.Warn("=====因網路連線異常，無法檢核「申請人或代理人之ｅ網通網站會員資格及服務項目是否正確」、「申請人或代理人姓名或名稱、專利代理人證書號、憑證序號是否與e網通入口網站會員資料相符」，請您務必確認資料一致再行匯出及送件，若本局上傳資料時檢核不一致，將視為未送件！=====");


                    validEndedEvent(this, new Args_ValidEvent(Resources.STEP_CHECK_MEMBER + Resources.RESULT_SUCCESS));
                    return true;
                }
                else
                {
                    // The check is sent the XML path, so it sees the file as last saved by
                    // FillXML.
                    checkResults = ConnectionUtil.CheckMember(m_PathXML);
                }


                if (checkResults[0].Equals("FAIL"))
                {
                    // FailResults can rewrite checkResults[0], so the final return reads the
                    // possibly updated status.
                    if (!FailResults(checkResults))
                        return false;
                }
                else
                if (checkResults[0].Equals("WARN"))
                {
                    // The loop starts at index 0, so the status word "WARN" is reported too,
                    // alongside each message.
                    foreach (string strMessage in checkResults)
                    {
                        validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040118", strMessage).getMsgText()));
                    }
                }


                if (validEndedEvent != null)
                    validEndedEvent(this, new Args_ValidEvent(Resources.STEP_CHECK_MEMBER));

                // Example: ["FAIL","A_WARN"] where the user declines to abort has its status
                // rewritten to "Success", so this returns true.
                return !checkResults[0].Equals("FAIL");
            }
            catch (Exception ex)
            {
                // After an exception the ended event is not raised, and the method returns false.
                validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040118", ex.Message).getMsgText()));

            }
            return false;
        }


        /// <summary>
        /// Skips element 0 and sorts each entry. An entry containing "_WARN" at index 2 or later is
        /// a soft warning; any other entry is a hard failure. Returns false only when the user
        /// chooses to abort.
        /// </summary>
        private 
bool FailResults(string[] checkResults)
        {
            int i = 0;
            bool hardFail = false;
            foreach (string strResult in checkResults)
            {
                if (i == 0)
                    i = i + 1;
                else
                {
                    // IndexOf > 1 means "_WARN" at index 0 or 1 counts as a hard failure.
                    if (strResult.IndexOf("_WARN") > 1)
                    {
                        string strMessage = strResult.Replace("_WARN", "");
                        validWarnEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040118", strMessage).getMsgText()));
                        // Batch mode answers Yes automatically, so any soft warning aborts the
                        // send there.
                        DialogResult dlgResult = DalvaTec.Validator.Case045.Global.GetisBatch() ? DialogResult.Yes : MessageBox.Show(strMessage + " 是否中斷送件?", "是否中斷送件", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                        if (dlgResult == DialogResult.Yes)
                        {
                            checkResults[0] = "FAIL";
                            validErrorEvent(this, new Args_ValidEvent("使用者中斷送件!"));
                            return false;
                        }
                        else checkResults[0] = hardFail ? "FAIL" : "Success";
                    }
                    else
                    {
                        hardFail = true;
                        checkResults[0] = "FAIL";
                        validErrorEvent(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040118", strResult).getMsgText()));
                    }
                    i = i + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Each event accessor only adds or removes handlers on its private delegate field, which
        /// the methods above invoke.
        /// </summary>
        public event ValidStartedEventHandler validStarted
        {
            add
            {
                validStartedEvent += value;
            }
            remove
            {
                validStartedEvent -= value;
            }
        }

        public event ValidErrorEventHandler validError
        {
            add
            {
                validErrorEvent += value;
            }
            remove
            {
                validErrorEvent -= value;
            }
        }

        public event ValidWarnEventHandler validWarn
        {
            add
            {
                validWarnEvent += value;
            }
            remove
            {
                validWarnEvent -= value;
            }
        }

        public event ValidEndedEventHandler validEnded
        {
            add
            {
                validEndedEvent += value;
            }
            remove
            {
                validEndedEvent -= value;
            }

        }

    }
}
