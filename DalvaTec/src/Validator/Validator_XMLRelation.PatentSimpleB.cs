/*
 * Validates the party (relation) fields of a simple-translation filing. It reads the case code
 * from m_Doc and applies two independent if/else chains to it. The first chain flags party
 * elements that may not appear for that case type. The second enforces the rule for the stance
 * element, applicant-rep-type2. Each violation raises db with an Args_ValidEvent whose text
 * SyvebexMessageHandler builds from an error code and a bracketed field label, so one document can
 * produce many messages. The private method reads m_Doc and invokes db, so both must be set on the
 * partial class before it runs.
 */
using System.Web.Services;
using System.Xml.XPath;

using log4net;

using DalvaTec;
using DalvaTec.Service;

namespace DalvaTec.Validator
{
    /// <summary>
    /// 評鑑元件--關係人
    /// </summary>
    public partial class Validator_XMLRelation
    { /// <summary>
        /// 檢查簡式譯本案件類型提出申請時於國籍申請人／關係人欄位填寫內容
        /// </summary>
        private void ValidPatentSimpleB()
        {
            // case-code:
            // 申請專利讓與登記申請書 (22320)
            // 專利商標權讓與登記申請書 (22104)
            // 商標讓與登記申請書 (22210)
            // 01-申請專利授權登記申請書 (18000)
            // 01-商標授權登記申請書 (18002)
            // 專利商標申請書裡的委任書 (專利) 19300, (商標) 19302, (專&商) 19304
            // 撤回最早優先權聲明 (專利) 19306, 撤回優先權證明文件聲明 (商標) 19308, 撤回優先權證明文件聲明書 (專&商) 19310
            // 專利商標繼承登記申請書 (專利) 17004, 專利繼承登記申請書 (商標) 17006, 專利繼承登記申請書 (專&商) 17008

            string caseCode = XMLUtil.GetOptionValue(m_Doc, "//case-code", "");
            // Case codes are matched as exact strings, and a code that matches no branch skips
            // this whole chain. If the lookup returns the empty default passed in when case-code
            // is absent, neither chain matches and no message is raised. This branch reports
            // ER20040076 for each forbidden element. It leaves simpleapplicant and plain
            // simpleagent unchecked, so those are the fields left open for these three codes.
            if (caseCode == "22320" || caseCode == "22104" || caseCode == "22210")
            {
                // 「申請專利讓與登記」與「商標讓與登記」者：受讓人、讓與人、授權人、被授權人、
                // 委託人、繼承人、受讓人之代理人、讓與人之代理人、授權人之代理人、被授權人之代理人、
                // 委託人之代理人、被繼承人等欄位處不須填寫

                if (m_Doc.SelectSingleNode("//simpleassignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【受讓人】" }).getMsgText())); }
                // The checks are separate ifs with no else, so each forbidden element present adds
                // its own message. For example, a document holding both simpleassignee and
                // simpleassignor yields two ER20040076 messages. A //name path searches the whole
                // document, so a match at any depth counts. Only presence is tested, so an empty
                // element also triggers the message.
                if (m_Doc.SelectSingleNode("//simpleassignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【讓與人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleotoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【原被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleatoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【再被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletrustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【受託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleappointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【委託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleinheritor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【繼承人】" }).getMsgText())); }
                // XPath name tests are exact. //simpleagent-assignee does not match a plain
                // simpleagent element, and //simpleagent does not match simpleagent-assignee, so
                // each agent role needs its own check.
                if (m_Doc.SelectSingleNode("//simpleagent-assignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【受讓人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【讓與人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-authorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-toauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-otoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【原被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-atoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【再被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-trustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【受託人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-appointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【委託人之代理人】" }).getMsgText())); }
                // This is the last check for the transfer codes. Control then falls to the stance
                // chain below, whatever was reported here, because none of these checks returns.
                if (m_Doc.SelectSingleNode("//simpleancestor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040076", new string[] { "【被繼承人】" }).getMsgText())); }
            }
            else if (caseCode == "18000")
            {
                // 「授權登記申請書」填寫專利權類別者：申請人、授權人、被授權人、委託人、繼承人、代理人、受託人、
                // 原被授權人、再被授權人、被繼承人等欄位處不得填寫
                if (m_Doc.SelectSingleNode("//simpleapplicant") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【申請人】" }).getMsgText())); }
                // Every check for 18000 uses ER20040074. simpleassignee, simpleassignor and their
                // agent elements are not checked here. That leaves them as the allowed parties and
                // lines up with the stance values 受讓人 and 讓與人 that this code accepts further down.
                if (m_Doc.SelectSingleNode("//simpleauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleotoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【原被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleatoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【再被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletrustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【受託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleappointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【委託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleinheritor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【繼承人】" }).getMsgText())); }
                // 18000 rejects plain simpleagent as well as each role-specific agent element that
                // follows.
                if (m_Doc.SelectSingleNode("//simpleagent") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-authorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-toauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-otoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【原被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-atoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【再被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-trustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【受託人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-appointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【委託人之代理人】" }).getMsgText())); }
                // 18000 also rejects simpleancestor and simpleinheritor, whereas the 18002 branch
                // does not check either of them.
                if (m_Doc.SelectSingleNode("//simpleancestor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040074", new string[] { "【被繼承人】" }).getMsgText())); }
            }
            else if (caseCode == "18002")
            {
                // 「授權登記申請書」填寫商標權類別者：申請人、受讓人、讓與人、授權人、被授權人、委託人、代理人、
                // 受託人、原被授權人、再被授權人等欄位處不得填寫

                if (m_Doc.SelectSingleNode("//simpleapplicant") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【申請人】" }).getMsgText())); }
                // Every check for 18002 uses ER20040073. The only party elements listed elsewhere
                // in this method that go unchecked here are simpleinheritor and simpleancestor.
                // 18002 also forbids the stance element in the second chain.
                if (m_Doc.SelectSingleNode("//simpleassignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【受讓人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleassignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【讓與人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleotoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【原被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleatoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【再被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletrustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【受託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleappointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【委託人】" }).getMsgText())); }
                // As in the 18000 branch, plain simpleagent is rejected alongside each
                // role-specific agent element.
                if (m_Doc.SelectSingleNode("//simpleagent") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【受讓人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【讓與人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-authorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-toauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-otoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【原被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-atoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【再被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-trustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【受託人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-appointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040073", new string[] { "【委託人之代理人】" }).getMsgText())); }
            }
            else if (caseCode == "19300" || caseCode == "19302" || caseCode == "19304")
            {
                // 「委任書」附於「專利商標案件申請書」需填寫之委任書(註1)者：申請人、受讓人、讓與人、原被授權人、再被授權人、
                // 受託人、委託人、繼承人、代理人、受讓人之代理人、讓與人之代理人、原被授權人之代理人、再被授權人之代理人、
                // 受託人之代理人、委託人之代理人、被繼承人等欄位處不得填寫
                // （註1： （專利）19300、（商標）19302、（專&商）19304）

                if (m_Doc.SelectSingleNode("//simpleapplicant") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【申請人】" }).getMsgText())); }
                // For 19300, 19302 and 19304, simpleauthorized, simpletoauthorized and their agent
                // elements are not checked. The stance check for these codes accepts only 授權人 or
                // 被授權人, which matches those open roles.
                if (m_Doc.SelectSingleNode("//simpleassignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【受讓人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleassignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【讓與人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleotoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【原被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleatoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【再被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletrustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【受託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleappointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【委託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleinheritor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【繼承人】" }).getMsgText())); }
                // Plain simpleagent is forbidden for the power-of-attorney codes, separately from
                // the role-specific agents below.
                if (m_Doc.SelectSingleNode("//simpleagent") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【受讓人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【讓與人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-otoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【原被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-atoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【再被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-trustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【受託人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-appointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【委託人之代理人】" }).getMsgText())); }
                // Each check in this branch reports ER20040072 with its field label. None of them
                // stops the method, so the stance checks still run afterwards.
                if (m_Doc.SelectSingleNode("//simpleancestor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040072", new string[] { "【被繼承人】" }).getMsgText())); }
            }
            else if (caseCode == "19306" || caseCode == "19308" || caseCode == "19310")
            {
                // 「撤回最早優先權聲明」/「優先權證明文件聲明」者：申請人、受讓人、讓與人、授權人、被授權人、
                // 受託人、委託人、繼承人、代理人、受讓人之代理人、讓與人之代理人、授權人之代理人、被授權人之代理人、
                // 受託人之代理人、委託人之代理人、被繼承人等欄位處不得填寫
                // （註： 19306, 19308, 19310）

                if (m_Doc.SelectSingleNode("//simpleapplicant") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【申請人】" }).getMsgText())); }
                // For 19306, 19308 and 19310, simpleotoauthorized, simpleatoauthorized and their
                // agent elements are left unchecked. This pairs with the stance values 原被授權人 and
                // 再被授權人 that these codes accept below.
                if (m_Doc.SelectSingleNode("//simpleassignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【受讓人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleassignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【讓與人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletrustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【受託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleappointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【委託人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleinheritor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【繼承人】" }).getMsgText())); }
                // Every check for the priority-withdrawal codes reports ER20040071, including this
                // one for plain simpleagent.
                if (m_Doc.SelectSingleNode("//simpleagent") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【受讓人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【讓與人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-authorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-toauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-trustee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【受託人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-appointor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【委託人之代理人】" }).getMsgText())); }
                // After this check the chain ends and the stance rule for 19306–19310 is applied.
                if (m_Doc.SelectSingleNode("//simpleancestor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040071", new string[] { "【被繼承人】" }).getMsgText())); }
            }
            else if (caseCode == "17004" || caseCode == "17006" || caseCode == "17008" || caseCode == "17010")
            {
                // 「專利商標繼承登記」填寫「專利權類」者: 申請人、受讓人、讓與人、授權人、被授權人、原被授權人、
                // 再被授權人、繼承人、代理人、受讓人之代理人、讓與人之代理人、授權人之代理人、被授權人之代理人、原被授權人之代理人、
                // 再被授權人之代理人、被繼承人等欄位處不得填寫

                if (m_Doc.SelectSingleNode("//simpleapplicant") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【申請人】" }).getMsgText())); }
                // This branch covers 17010 as well as the three codes named in the header list.
                // simpletrustee, simpleappointor and their agent elements are not checked here.
                // This pairs with the stance values 受託人 and 委託人 accepted in the second chain.
                if (m_Doc.SelectSingleNode("//simpleassignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【受讓人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleassignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【讓與人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpletoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleotoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【原被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleatoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【再被授權人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleinheritor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【繼承人】" }).getMsgText())); }
                // Plain simpleagent is rejected for the inheritance codes too, with code
                // ER20040070 like the rest of this branch.
                if (m_Doc.SelectSingleNode("//simpleagent") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignee") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【受讓人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-assignor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【讓與人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-authorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-toauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-otoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【原被授權人之代理人】" }).getMsgText())); }
                if (m_Doc.SelectSingleNode("//simpleagent-atoauthorized") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【再被授權人之代理人】" }).getMsgText())); }
                // Last inheritance-branch check. The document then moves on to the stance rules
                // with whatever messages have been raised so far.
                if (m_Doc.SelectSingleNode("//simpleancestor") != null) { db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040070", new string[] { "【被繼承人】" }).getMsgText())); }
            }

            // 檢查提出申請人／關係人欄位內「立場」應填寫內容
            if (caseCode == "22320" || caseCode == "22104" || caseCode == "22210" || caseCode == "18002")
            {
                // 「申請專利讓與登記」、「商標讓與登記」、「商標授權登記」申請書之資料：「【立場】」欄位處不得填寫
                if (m_Doc.SelectSingleNode("//applicant-rep-type2") != null)
                {
                    // ER20040075 is built with an empty argument array, so its message names no
                    // field. For these four codes only the presence of applicant-rep-type2 is
                    // tested, and its value is never read.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040075", new string[] { }).getMsgText()));
                    // Ends the method once the single stance error for these codes has been
                    // reported.
                    return;
                }
            }
            else if (caseCode == "18000")
            {
                // 「授權登記申請書」填寫專利權類別者：須填寫「【立場】」欄位處
                if (m_Doc.SelectSingleNode("//applicant-rep-type2") == null)
                {
                    // A missing stance element raises ER20040077 but does not return, so the value
                    // check below still runs.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040077", new string[] { }).getMsgText()));
                }

                // (2)「授權登記申請書」：授權人或被授權人：「立場」欄須填寫「受讓人」或「讓與人」
                string item = XMLUtil.GetOptionValue(m_Doc, "//applicant-rep-type2", "");
                // The stance text is compared exactly against two literals. For example, a stance
                // of 授權人 under 18000 fails both comparisons and raises ER20040078. If the element
                // is missing and the lookup yields its empty default, the document gets both
                // ER20040077 and ER20040078.
                if (item != "受讓人" && item != "讓與人")
                {
                    // The argument lists the accepted values, so the message can name them.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040078", new string[] { "[受讓人] 或[讓與人]" }).getMsgText()));
                    // Stops after the wrong-value report for 18000.
                    return;
                }
            }
            else if (caseCode == "19300" || caseCode == "19302" || caseCode == "19304")
            {
                // (3)「委任書」附於「專利商標案件申請書」需填寫之委任書(註1)-須填寫「【立場】」欄位處
                if (m_Doc.SelectSingleNode("//applicant-rep-type2") == null)
                {
                    // Same required-element rule as for 18000, with the same ER20040077 code.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040077", new string[] { }).getMsgText()));
                }

                // (4)「委任書」附於「專利商標案件申請書」需填寫之委任書(註1)：原授權人或再授權人：「立場」欄須填寫「授權人」或「被授權人」
                string item = XMLUtil.GetOptionValue(m_Doc, "//applicant-rep-type2", "");
                // The power-of-attorney codes accept only 授權人 or 被授權人. Any other text, including
                // the empty default from an absent element, raises ER20040078.
                if (item != "授權人" && item != "被授權人")
                {
                    // Unlike the 18000 message, this argument string has no space between the two
                    // bracketed values. It is passed to the message as given.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040078", new string[] { "[授權人]或[被授權人]" }).getMsgText()));
                    return;
                }
            }
            else if (caseCode == "19306" || caseCode == "19308" || caseCode == "19310")
            {
                // (5)「撤回最早優先權聲明」/「撤銷優惠證明文件聲明」：須填寫「【立場】」欄位處
                if (m_Doc.SelectSingleNode("//applicant-rep-type2") == null)
                {
                    // The required-element check for 19306–19310 also reports without returning,
                    // so the value test still follows.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040077", new string[] { }).getMsgText()));
                }
                // (6)「撤回最早優先權聲明」/「撤銷優惠證明文件聲明」中原被授權人或再被授權人：「立場」欄須填寫「原被授權人」或「再被授權人」
                string item = XMLUtil.GetOptionValue(m_Doc, "//applicant-rep-type2", "");
                // These codes accept only 原被授權人 or 再被授權人. For example, 授權人 is rejected here even
                // though it passes for 19300–19304.
                if (item != "原被授權人" && item != "再被授權人")
                {
                    // The accepted pair is passed as the message argument, as in the other
                    // ER20040078 reports.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040078", new string[] { "[原被授權人]或[再被授權人]" }).getMsgText()));
                    return;
                }
            }
            else if (caseCode == "17004" || caseCode == "17006" || caseCode == "17008" || caseCode == "17010")
            {
                // (7)「專利商標繼承登記：申請書」：「委託人或受託人」：「立場」欄須填寫「受託人」或「委託人」
                // 專利商標繼承登記申請書 (專利) 17004
                // 專利商標繼承登記申請書 (商標) 17006
                // 專利商標繼承登記申請書 (專利&商標) 17008
                // 專利商標繼承登記申請書 (專利&商標) 17010
                if (m_Doc.SelectSingleNode("//applicant-rep-type2") == null)
                {
                    // A missing stance element raises ER20040077 for 17004–17010, the same as for
                    // the other families that require it.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040077", new string[] { }).getMsgText()));
                }
                // The value is read even when the element is absent. The third argument to the
                // lookup is the empty default.
                string item = XMLUtil.GetOptionValue(m_Doc, "//applicant-rep-type2", "");
                // Only 受託人 or 委託人 pass. For example, 受讓人, which is valid for 18000, is rejected
                // for the inheritance codes.
                if (item != "受託人" && item != "委託人")
                {
                    // The accepted pair is passed as the message argument so the message can name
                    // both values.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040078", new string[] { "[受託人]或[委託人]" }).getMsgText()));
                }
            }
        }

    }
}
