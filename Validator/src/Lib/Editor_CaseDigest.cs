/*
 * Builds one combined case XML file and then checks it. Edit puts s050.xml from the case's SAVE
 * folder and the application form XML under a new <Syvebex> root, writes the result as
 * <AppCode><DestID>.xml in that folder, and then deletes s050.xml. ComCheck reads back that same
 * file, so Edit must run first. When offline, ComCheck only inspects attorney ids locally. When
 * online, it may set with-contact to "I", ask the remote side about agent ids, and then send the
 * file to the remote check service. Progress, warnings and errors go out through the events, and
 * ComCheck's bool gives the overall result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;


namespace Validator.Lib
{
    using DalvaTec.Json;
    using DalvaTec.Service;
    using DalvaTec.Validator;
    using syvebex.s050.common.vo;
    using syvebex.s050.source.vo;
    using Validator.Properties;
    using JsonConvert = Newtonsoft.Json.JsonConvert;

    public class Editor_CaseDigest
    {
        /// <summary>
        /// One static logger named "AppLogger" is shared by every instance.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("AppLogger");

        private ManagerTrans m_Manager;
        private Case045 m_Case;
        public Editor_CaseDigest(ManagerTrans manager)
        {
            this.m_Manager = manager;
            // The case is read once here, so this editor keeps working on whichever case was
            // current at construction, even if the manager's m_NowCase changes later.
            this.m_Case = manager.m_NowCase;
        }

        public event ValidStartedEventHandler validStarted;
        public event ValidEndedEventHandler validEnded;
        /// <summary>
        /// valiWarn is raised only on the offline path of ComCheck.
        /// </summary>
        public event ValidWarnEventHandler valiWarn;
        public void Edit()
        {
            if (validStarted != null)
            {
                // The start message joins the step name and the started status. The matching
                // validEnded at the end carries only the step name.
                this.validStarted(this, new Args_ValidEvent(Resources.STEP_DIGEST_EDIT + Resources.STATUS_STARTED)); //開始摘要成案號
            }

            // The output root is <Syvebex>. The summary's root becomes its first child and the form
            // sits under <app-form>, so later XPath such as //Syvebex/application depends on this
            // shape.
            XmlDocument doc = new XmlDocument();
            // LoadXml gives an empty <Syvebex/> element that becomes the document root, and the
            // declaration is placed in front of it.
            doc.LoadXml("<Syvebex/>");
            XmlDeclaration xd = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.InsertBefore(xd, doc.DocumentElement);

            // ComCheck rebuilds this same folder from the base directory and m_DestID to find the
            // file written below.
            string SavePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + m_Case.m_DestID);
            string PathS050 = Path.Combine(SavePath, "s050.xml");
            if (File.Exists(PathS050))
            {
                XmlDocument xml_050 = new XmlDocument();
                xml_050.Load(PathS050);
                // A node from another XmlDocument cannot be appended directly; ImportNode makes a
                // deep copy owned by doc.
                XmlNode XmlN = doc.ImportNode(xml_050.DocumentElement, true);
                xml_050 = null;

                doc.DocumentElement.AppendChild(XmlN);
            }

            // The form file comes from the case's own m_Path0 XML folder, not from the SAVE
            // folder, and is named only by the application code.
            string Pathxml = Path.Combine(this.m_Case.m_Path0, @"XML\" + this.m_Case.m_App.m_AppCode + ".xml");
            if (File.Exists(Pathxml))
            {
                // <app-form> is created only when the form file exists, and the relative
                // SelectSingleNode("app-form") below then finds it as a direct child of the root.
                XMLUtil.AddElement(doc, doc.DocumentElement, "app-form", "");
                XmlDocument xml = new XmlDocument();
                xml.Load(Pathxml);
                XmlNode newXmlN = doc.ImportNode(xml.DocumentElement, true);
                xml = null;
                doc.DocumentElement.SelectSingleNode("app-form").AppendChild(newXmlN);
            }

            // SavePath is already absolute, so Path.Combine returns the joined string itself; for
            // AppCode "A1" and DestID "7" the file is SAVE\7\A17.xml. append:false overwrites any
            // earlier output, and UTF8Encoding(false) writes no byte order mark.
            using (StreamWriter writer = new StreamWriter(path: Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @SavePath + @"\" + this.m_Case.m_App.m_AppCode + m_Case.m_DestID + ".xml"), append: false, encoding: new UTF8Encoding(false)))
            {
                doc.Save(writer);
            }
            doc = null;

            // s050.xml is removed only after the combined file has been saved, so its content now
            // lives only inside <AppCode><DestID>.xml.
            if (File.Exists(PathS050))
            {
                //s054應為s050為了減少COPY行為，完成後刪除s050.xml檔
                File.Delete(PathS050);
            }

            if (validEnded != null)
            {
                this.validEnded(this, new Args_ValidEvent(Resources.STEP_DIGEST_EDIT));
            }
        }
        public event ValidErrorEventHandler validError;
        public string SingerAgentID = "";
        /// <summary>
        /// Returns true only when the remote check did not answer FAIL, or, offline, when
        /// validAgentID reported no empty attorney id. A false from getPantentAgentID or any
        /// exception also ends in false.
        /// </summary>
        public bool ComCheck()
        {
            if (validStarted != null)
            {
                this.validStarted(this, new Args_ValidEvent(Resources.STEP_COM_CHECK + Resources.STATUS_STARTED));
            }

            string SavePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + m_Case.m_DestID);
            string m_PathXML = Path.Combine(SavePath, this.m_Case.m_App.m_AppCode + m_Case.m_DestID + ".xml");
            bool offline = false;
            try
            {
                //判斷是否為離線狀態
                if (Validator.Global.GetisOffLine())
                {
                    // Offline, validAgentID may still rewrite the file with with-contact="I". The
                    // warning is always raised, because the remote consistency checks are skipped.
                    offline = validAgentID(m_PathXML);
                    this.valiWarn(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040127", new string[0]).getMsgText()));

                    logger.Warn("=====因網路連線異常，無法檢核「填寫的申請案號、註冊號、商標或標章種類是否正確」、「未附送基本資料表時，申請書填寫的申請人及代理人姓名或名稱、數量是否與原案相符(若新案為紙本申請或曾送過變更基本資料，需待本局完成資料建檔後始可採用不附送基本資料表功能)」，請您務必確認資料無誤再行送件，若本局上傳資料時檢核不一致，將視為未送件！=====");
                    if (validEnded != null)
                    {
                        this.validEnded(this, new Args_ValidEvent(Resources.STEP_COM_CHECK));
                    }
                    // validAgentID returns true when it found an empty attorney id, so that case
                    // turns into false here.
                    return offline == true ? false : true;
                }

                // When this returns false, FailMsg or the catch inside it has already reported the
                // errors. The service call is skipped and control falls through to the final
                // return false.
                if (getPantentAgentID(m_PathXML))
                {
                    string[] comCheckResult = DalvaTec.Service.ConnectionUtil.ComCheckService(m_PathXML);
                    Result(comCheckResult);

                    if (validEnded != null)
                    {
                        this.validEnded(this, new Args_ValidEvent(Resources.STEP_COM_CHECK));
                    }
                    // Only "FAIL" in the first element fails the check; "WARN" passes, although
                    // Result has already raised its messages.
                    return comCheckResult[0].Equals("FAIL") ? false : true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised from the helpers, is reported as ER20040126
                // with the exception text, and ComCheck then returns false.
                this.validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040126", new string[] { ex.Message }).getMsgText()));
            }
            return false;
        }

        /// <summary>
        /// 回傳的結果處理
        /// </summary>
        /// <param name="checkResults"></param>
        private void Result(string[] checkResults)
        {
            if (checkResults[0].Equals("FAIL"))
            {
                foreach (string i in checkResults)
                {
                    this.validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040126", new string[] { i }).getMsgText()));
                }
            }
            if (checkResults[0].Equals("WARN"))
            {
                foreach (string i in checkResults)
                {
                    this.validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040126", new string[] { i }).getMsgText()));
                }
            }
        }

        /// <summary>
        /// id為空時將，with-contact值改成I，表示要清這個id
        /// </summary>
        /// <param name="m_050"></param>
        /// <param name="m_PathXML"></param>
        private void checkAPPid(XmlDocument m_050, string m_PathXML)
        {
            if (m_050.InnerXml.IndexOf("with-contact") > 0)
            {
                string temp = m_050.InnerXml;
                m_050.InnerXml = m_050.InnerXml.Replace("with-contact=\"y\"", "with-contact=\"I\"");
                using (StreamWriter writer = new StreamWriter(path: m_PathXML, append: false, encoding: new UTF8Encoding(false)))
                {
                    m_050.Save(writer);
                }
            }
            else
            {
                XmlNode root = m_050.SelectSingleNode("//app-form");
                // The name of app-form's last child, that is the imported form root, becomes a
                // //name query, which takes the first element with that name in document order.
                string nodename = "//" + root.LastChild.Name;
                XmlNode query = m_050.SelectSingleNode(nodename);
                XmlAttribute newAtt = m_050.CreateAttribute("with-contact");
                newAtt.Value = "I";
                query.Attributes.Append(newAtt);
                using (StreamWriter writer = new StreamWriter(path: m_PathXML, append: false, encoding: new UTF8Encoding(false)))
                {
                    m_050.Save(writer);
                }
            }
        }

        /// <summary>
        /// Loads the combined file and applies the same marking rule as getPantentAgentID. It
        /// returns true after reporting ER20040125 for the first empty attorney id.
        /// </summary>
        private bool validAgentID(string m_PathXML)
        {
            XmlDocument m_050 = new XmlDocument();
            m_050.Load(m_PathXML);

            bool hasEmptyIID = false;
            bool hasEmptyAgentid = false;

            hasEmptyIID = checkIDisEmpty(m_050);
            hasEmptyAgentid = checkAgentIDisEmpty(m_050);
            //當code2 or agent 有一個為空則，清除這個id
            if ((hasEmptyIID == true && hasEmptyAgentid == false))
            {
                checkAPPid(m_050, m_PathXML);
            }

            // 申請人id為空，申請書的代理人代碼不得為空
            if (m_050.SelectNodes("//Syvebex/application/attornies/attorney/id").Count > 1)
            {
                foreach (XmlNode node in m_050.SelectNodes("//Syvebex/application/attornies/attorney/id"))
                {
                     if (node.InnerText == "")
                     {
                        this.validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040125", new string[0]).getMsgText()));
                        return true;
                     }
                }
            }
            return false;

        }
        /// <summary>
        /// 進入070或060查詢代理人ID(customer/agent)
        /// </summary>
        private bool getPantentAgentID(string m_PathXML)
        {
            XmlDocument m_050 = new XmlDocument();
            string json_str = "";
            bool hasEmptyIID = false;
            bool hasEmptyAgentid = false;

            m_050.Load(m_PathXML);
            string[] resultJsons = null;
            AgentIDs descJsonStu = new AgentIDs();

            hasEmptyIID = checkIDisEmpty(m_050);
            hasEmptyAgentid = checkAgentIDisEmpty(m_050);
            if ((hasEmptyIID == true && hasEmptyAgentid == false))
            {
                checkAPPid(m_050, m_PathXML);
                //申請人ID搜尋
                try
                {
                    json_str = getLoginIDAndAgents(m_050);

                    if (json_str != "")
                    {
                        //回傳參數message
                        resultJsons = DalvaTec.Service.ConnectionUtil.CheckAgentID(json_str);

                        // This text is checked before the status in element 0, so a reply
                        // containing it counts as passing even when that status is FAIL.
                        if (resultJsons[1].IndexOf("登入者資訊與基本資料資訊比對不符") > -1)
                        {
                            return true;
                        }
                        else
                        {
                            if (resultJsons[0].Equals("FAIL"))
                            {
                                // FailMsg raises validEnded itself, because ComCheck skips its own
                                // validEnded when this method returns false.
                                FailMsg(resultJsons, descJsonStu);
                                return false;
                            }
                            else
                            {
                                string test = resultJsons[1];
                                descJsonStu = JsonConvert.DeserializeObject<AgentIDs>(test);
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Info("遠端連線發生錯誤：" + ex.Message);
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040128", new string[] { "遠端連線發生錯誤：檢查ID時發生連線異常。" }).getMsgText()));
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Raises the status word first and then the detail. A detail containing "rtnMsg" is read
        /// as JSON and shown as rtnMsg(rtnResult); any other detail is shown as raw text.
        /// </summary>
        private void FailMsg(string[] resultJsons, AgentIDs descJsonStu)
        {
            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040128", new string[] { resultJsons[0] }).getMsgText()));

            if (resultJsons[1].IndexOf("rtnMsg") > -1)  //回傳error結果是json格式
            {
                descJsonStu = JsonConvert.DeserializeObject<AgentIDs>(resultJsons[1]);
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040128", new string[] { descJsonStu.rtnMsg + "(" + descJsonStu.rtnResult + ")" }).getMsgText()));
            }
            else
            {
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040128", new string[] { resultJsons[1] }).getMsgText()));
            }
            if (validEnded != null)
            {
                this.validEnded(this, new Args_ValidEvent(Resources.STEP_COM_CHECK));
            }
        }

        /// <summary>
        /// 取得登入者訊息與代理人ID
        /// </summary>
        /// <param name="m_050"></param>
        /// <returns>json字串</returns>
        private string getLoginIDAndAgents(XmlDocument m_050)
        {
            //application/parties/agents/agent
            string json_str = "";
            List<string> Customers = new List<string>();
            List<Agents> Agents = new List<Agents>(); //爪申請人區塊的集合(動態陣列

            if (m_050.SelectNodes("//parties/agents/agent").Count > 0)
            {
                foreach (XmlNode validagent in m_050.SelectNodes("//parties/agents/agent"))
                {
                    // A missing addressbook/iid, customer-number or name node raises an exception
                    // here, which getPantentAgentID's catch reports as a connection error.
                    string code2 = validagent.SelectSingleNode("./addressbook/iid").InnerXml; //070規格

                    if (code2 == "")
                    {
                        // The name sent is last-name followed directly by first-name, with no
                        // separator.
                        Agents.Add(new Agents
                        {
                            AgentID = validagent.SelectSingleNode("customer-number").InnerText,
                            AgentName = validagent.SelectSingleNode("./addressbook/last-name").InnerText + validagent.SelectSingleNode("./addressbook/first-name").InnerText
                        });
                    }
                }
                checkAgentIDsAndSinger obj = new checkAgentIDsAndSinger();
                // The login id comes from the signer currently signed in, not from the XML.
                obj.Login_ID = Signer.LoginSigner.Id;
                obj.Agents = Agents;
                json_str = JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented);
                logger.Info("送至060查詢id：" + json_str);

            }
            return json_str;
        }

        /// <summary>
        /// 判斷是否有id為空
        /// </summary>
        private bool checkIDisEmpty(XmlDocument m_050)
        {
            bool IDempty = false;
            if (m_050.SelectNodes("//parties").Count > 0)
            {
                XmlNode app = m_050.SelectSingleNode("//parties");
                foreach (XmlNode node in app.SelectNodes("//agents/agent/addressbook/iid"))
                {
                    if (node.InnerText == "")
                    {
                        IDempty = true;
                        break;
                    }
                }
            }
            return IDempty;
        }
        /// <summary>
        /// Returns true at the first empty attorney customerNumber, and false when there are none
        /// or all are filled.
        /// </summary>
        private bool checkAgentIDisEmpty(XmlDocument m_050)
        {
            bool IDempty = false;
            if (m_050.SelectNodes("//Syvebex/application/attornies/attorney/customerNumber").Count > 0)
            {
                foreach (XmlNode node in m_050.SelectNodes("//Syvebex/application/attornies/attorney/customerNumber"))
                {
                    if (node.InnerText == "")
                    {
                        IDempty = true;
                        break;
                    }
                }
            }
            return IDempty;
        }

    }
}
