/*
 * Checks a form held in m_Doc against filing rules for parties, priority claims, foreign
 * applications, amendment flags and dates, and for each breach passes a message built by
 * SyvebexMessageHandler.getSyvebexMessageERROR to db. The per-role checks take an XPath, a tag
 * prefix and a role label. They walk the matching elements with a 1-based counter and build child
 * tag names such as ap-tw-iid from the prefix, and ValidTwId then routes each entry to CheckAppID
 * or CheckOthersID. Most rules skip the placeholders NA and 後補. Some methods change m_Doc while
 * checking: ValidAgent blanks a placeholder agent customer number, ValidApplicant removes name
 * elements holding NA, and ReplacePcountry strips spaces from pcountry, so later checks see the
 * changed document and the call order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using DalvaTec.Service;
using log4net;

namespace DalvaTec.Validator
{
    public partial class Validator_XMLRelation
    {
        /// <summary>
        /// 條文第40條 驗證存取碼與IP類別的個數
        /// </summary>
        private void ValidAccessCodeANDIpType(string country, XmlNode node)
        {

            // Country names are compared exactly, code and Chinese name together, so any other
            // country, an empty one included, gets no check here. Example for JP: two access-code
            // children and one ip-type child give ER20040050.
            if (country == "JP日本")
            {
                // For JP, every access-code needs a matching ip-type, so the two counts must be
                // equal.
                if (node.SelectNodes("./access-code").Count != node.SelectNodes("./ip-type").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040050").getMsgText()));
                }
                // The format check runs only when both elements exist, because ValidAccessCode
                // reads item 0 of each.
                if (node.SelectNodes("./access-code").Count > 0 && node.SelectNodes("./pdoc-number").Count > 0)
                {
                    ValidAccessCode(country, node);
                }
            }

            // KR has no ip-type count rule. Only whether access-code exists matters, and
            // ValidAccessCode then reads only the first one.
            if (country == "KR南韓")
            {
                // For KR, at least one access-code is required; when present, its value is then
                // checked.
                if (node.SelectNodes("./access-code").Count == 0)
                {
                    // A KR entry with no access-code gets only this error, because the value check
                    // in the else branch needs item 0 to exist.
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040051").getMsgText()));
                }
                else
                {
                    ValidAccessCode(country, node);
                }

            }

        }


        /// <summary>
        /// 條文第40條 驗證存取碼與IP類別的個數  設計
        /// </summary>
        private void ValidAccessCodeANDIpTypebyDesign(string country, XmlNode node)
        {

            // The design version applies the JP rules only. KR has no access-code requirement
            // here.
            if (country == "JP日本")
            {
                // This is the same count rule as the general JP check, so zero access-code and
                // zero ip-type children pass.
                if (node.SelectNodes("./access-code").Count != node.SelectNodes("./ip-type").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040050").getMsgText()));
                }
                // ValidAccessCode reads item 0 of both lists, so it is called only when each list
                // has at least one element. Here country is always JP日本, so its KR part is not
                // reached.
                if (node.SelectNodes("./access-code").Count > 0 && node.SelectNodes("./pdoc-number").Count > 0)
                {
                    ValidAccessCode(country, node);
                }
            }

        }


        /// <summary>
        /// Reads only the first access-code and, for JP, the first pdoc-number under node, and
        /// checks their text. Callers must make sure those items exist, because a missing item 0 is
        /// null and reading its InnerText throws a NullReferenceException. A country other than
        /// JP日本 or KR南韓 does nothing.
        /// </summary>
        private void ValidAccessCode(string country, XmlNode node)
        {
            // The two JP checks are independent, so one entry can give both ER20040035 and
            // ER20040036.
            if (country == "JP日本")
            {
                // Only the first access-code and pdoc-number are format-checked. NA and 後補 are
                // accepted as placeholders.
                if (!node.SelectNodes("./access-code").Item(0).InnerText.Equals("NA") && !node.SelectNodes("./access-code").Item(0).InnerText.Equals("後補"))
                {
                    // A JP access code must be exactly four hex digits, for example "A1f0".
                    if (!Regex.IsMatch(node.SelectNodes("./access-code").Item(0).InnerText, "^[a-fA-F0-9]{4}$"))
                    {
                        db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040035").getMsgText()));
                    }
                }
                // The placeholder test is case-sensitive: lowercase na is tested against the
                // pattern and fails it, as it does in the access-code check above.
                if (!node.SelectNodes("./pdoc-number").Item(0).InnerText.Equals("NA") && !node.SelectNodes("./pdoc-number").Item(0).InnerText.Equals("後補"))
                {
                    // A JP document number must be four digits, a dash and six digits, for example
                    // "2020-123456".
                    if (!Regex.IsMatch(node.SelectNodes("./pdoc-number").Item(0).InnerText, "^[0-9]{4}-[0-9]{6}$"))
                    {
                        db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040036").getMsgText()));
                    }

                }
            }


            // Only the first access-code is compared, so further KR access-code elements are not
            // checked.
            if (country == "KR南韓")
            {
                // A KR access code must be either 交換 or 不交換; placeholders are not accepted.
                if (!node.SelectNodes("./access-code").Item(0).InnerText.Equals("交換") && !node.SelectNodes("./access-code").Item(0).InnerText.Equals("不交換"))
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040081").getMsgText()));
                }
            }


        }


        /// <summary>
        /// 驗證外國申請案的國別是否一致
        /// </summary>
        private void VoildCountry()
        {
            // country stays empty until the first entry with a real value, so that first entry is
            // compared with nothing.
            XmlNodeList nodelist = null;
            string country = "";
            string tmpCountry = "";
            int m = 0;
            try
            {
                // Each foreign-applications element found anywhere in the document is judged only
                // by its own ./country child.
                nodelist = m_Doc.SelectNodes("//foreign-applications");
                // Example: countries JP日本, NA, KR南韓, JP日本 in that order. JP日本 sets country and NA
                // is skipped. KR南韓 differs, so ER20040034 is passed to db and m becomes 1. The
                // last JP日本 differs from KR南韓, but m blocks a second report.
                foreach (XmlNode node in nodelist)
                {
                    // 國別跟案號檢查
                    tmpCountry = XMLUtil.GetOptionValue(node, "./country", "");
                    // Lowercase "na" is also treated as a placeholder here.
                    if (tmpCountry.Equals("NA") == false && tmpCountry.Equals("後補") == false && tmpCountry.Equals("na") == false)
                    {
                        // An empty country value is not a placeholder. After a real value it
                        // counts as a mismatch, and below it then resets country to empty, so the
                        // next entry is not compared.
                        if (country != "" && tmpCountry != country)
                        {
                            // m limits the mismatch error to one report, however many entries
                            // differ.
                            if (m == 0)
                            {
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040034").getMsgText()));
                                m++;
                            }
                        }
                    }
                    // country is updated only when the entry holds a real value. Each entry is
                    // therefore compared with the last entry that was not a placeholder.
                    if (tmpCountry.Equals("NA") == false && tmpCountry.Equals("後補") == false && tmpCountry.Equals("na") == false)
                        country = tmpCountry;
                }
            }
            catch (System.Exception ex)
            {
                // The catch only rethrows. throw without an operand keeps the original exception
                // and stack trace for the caller.
                throw;
            }

        }

        /// <summary>
        /// 驗證申請紙本、存取碼、互惠換與事別
        /// </summary>
        private void VoildPriority()
        {

            // Each of the first three rules applies only when that choice is the only one
            // selected. Each such choice requires its own case code: paper 22304, access code
            // 22322, swap 22324.
            if (m_Doc.SelectNodes("//application-paper").Count == 1 && m_Doc.SelectNodes("//application-access-code").Count < 1 && m_Doc.SelectNodes("//elec-swap").Count < 1 && XMLUtil.GetOptionValue(m_Doc, "//case-code", "") != "22304")
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040111", "【申請紙本】", "22304").getMsgText()));
            // Example: one application-access-code, no application-paper, no elec-swap and
            // case-code 22304. The case code is not 22322, so ER20040111 is built with 【申請存取碼】 and
            // 22322.
            if (m_Doc.SelectNodes("//application-access-code").Count == 1 && m_Doc.SelectNodes("//application-paper").Count < 1 && m_Doc.SelectNodes("//elec-swap").Count < 1 && XMLUtil.GetOptionValue(m_Doc, "//case-code", "") != "22322")
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040111", "【申請存取碼】", "22322").getMsgText()));
            // Any number of elec-swap elements qualifies here. The message ER20040110 takes no
            // arguments.
            if (m_Doc.SelectNodes("//elec-swap").Count > 0 && m_Doc.SelectNodes("//application-paper").Count < 1 && m_Doc.SelectNodes("//application-access-code").Count < 1 && XMLUtil.GetOptionValue(m_Doc, "//case-code", "") != "22324")
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040110").getMsgText()));
            // request-num and application-paper must be present or absent together.
            if (m_Doc.SelectNodes("//application-paper").Count > 0 && m_Doc.SelectNodes("//request-num").Count < 1)
            {
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040084").getMsgText()));
            }
            // The two request-num checks cover opposite directions, so at most one of ER20040084
            // and ER20040083 can be reported.
            if (m_Doc.SelectNodes("//application-paper").Count == 0 && m_Doc.SelectNodes("//request-num").Count > 0)
            {
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040083").getMsgText()));
            }


        }

        /// <summary>
        /// 檢查是否是請求使用互惠換版本
        /// </summary>
        private Boolean validElecSwap()
        {
            // This returns true only for a design patent with the first elec-swap element set to
            // 是.
            if (m_Doc.SelectSingleNode("//type-of-patent").InnerText == "設計" && m_Doc.SelectNodes("//elec-swap").Count > 0 && m_Doc.SelectSingleNode("//elec-swap").InnerText == "是")
                return true;
            // Reached for any other patent type, when no elec-swap exists, or when the first
            // elec-swap holds anything but 是. Because of the && order, the elec-swap text is read
            // only after its count is checked. The type-of-patent element is read first and
            // unconditionally, so the form must contain one.
            return false;
        }

        /// <summary>
        /// 檢查是否和修正更正起衝
        /// </summary>
        private void ValidWithAmendment()
        {
            string unionApplyDoc = string.Empty; //是否一併申請複數={是或否}
            string itemTitle = string.Empty;
            // The four elements are looked up once. SelectSingleNode gives null when one is
            // absent, and the rules below work on these presence tests and on the text of the
            // first match.
            XmlNode tcAmen = m_Doc.SelectSingleNode("//with-other-alter");
            XmlNode tcCorr = m_Doc.SelectSingleNode("//with-supplement");
            XmlNode twAmen = m_Doc.SelectSingleNode("//specification-item");
            XmlNode twCorr = m_Doc.SelectSingleNode("//alter-item");

            //取出文件狀態
            if (m_Doc.SelectNodes("//certificate").Count > 0)
            {
                unionApplyDoc = m_Doc.SelectSingleNode("//certificate").InnerText;
                itemTitle = "【專利申請案已領專利證書】";
            }
            else if (m_Doc.SelectNodes("//case-code").Count > 0)
            {
                // case-code is used only when no certificate exists, so a certificate wins when
                // both are present. With neither, unionApplyDoc stays empty and both of the 否 and
                // 是 branches below are skipped.
                unionApplyDoc = m_Doc.SelectSingleNode("//case-code").InnerText;
                itemTitle = "【案由】";
            }

            // Having both alter-item and specification-item is reported whatever the flags say.
            if (twCorr != null && twAmen != null)
            {
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040101", "【修正事項】與【更正事項】").getMsgText()));
            }

            // Exactly one of the two flags must be present; both present and both absent give the
            // same message.
            if (tcAmen != null && tcCorr != null)
            {
                //00  "一併申請修正"與"一併申請其他事由之更正"同時存在
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040101", "【一併申請修正】與【一併申請其他事由之更正】").getMsgText()));
            }

            if (tcAmen == null && tcCorr == null)
            {
                //01  "一併申請修正"與"一併申請其他事由之更正"同時不存在
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040101", "【一併申請修正】與【一併申請其他事由之更正】").getMsgText()));
            }


            //不一併申請複數
            if (unionApplyDoc.Equals("否") || unionApplyDoc.Equals("24060"))
            {
                // Inside this branch unionApplyDoc is already 否 or 24060, so each test reduces to
                // whether the element exists. Example: certificate 否 with with-other-alter present
                // gives ER20040086 with 【專利申請案已領專利證書】, 否 and 【一併申請修正】.
                if ((tcAmen != null && unionApplyDoc.Equals("24060")) || (tcAmen != null && unionApplyDoc.Equals("否")))
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040086", itemTitle, unionApplyDoc, "【一併申請修正】").getMsgText()));

                if ((twCorr != null && unionApplyDoc.Equals("24060")) || (twCorr != null && unionApplyDoc.Equals("否")))
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040086", itemTitle, unionApplyDoc, "【修正事項】").getMsgText()));
            }

            //一併申請複數
            else if (unionApplyDoc.Equals("是") || unionApplyDoc.Equals("24062"))
            {
                // The 是 and 24062 branch mirrors the one above: here with-supplement and
                // specification-item are the elements not allowed.
                if ((tcCorr != null && unionApplyDoc.Equals("24062")) || (tcCorr != null && unionApplyDoc.Equals("是")))
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040086", itemTitle, unionApplyDoc, "【一併申請其他事由之更正】").getMsgText()));

                if ((twAmen != null && unionApplyDoc.Equals("24062")) || (twAmen != null && unionApplyDoc.Equals("是")))
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040086", itemTitle, unionApplyDoc, "【更正事項】").getMsgText()));
            }

            //一併申請複數和更正
            if (tcAmen != null && tcAmen.InnerText.Equals("是"))
            {
                // When with-other-alter is 是, alter-item must be present and specification-item
                // absent, and either breach gives one ER20040056. Text other than 是 or 否 skips
                // both branches. These flag rules run apart from unionApplyDoc, so one form can
                // gather several messages.
                if (twAmen != null || twCorr == null)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040056", "一併申請其他事由之更正", "【更正事項】").getMsgText()));
                }
            }

            else if (tcAmen != null && tcAmen.InnerText.Equals("否"))
            {
                // With 否, neither item element may be present.
                if (twAmen != null || twCorr != null)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040055", "一併申請其他事由之更正", "【更正事項】或【修正事項】").getMsgText()));
                }
            }

            //一併申請修正
            if (tcCorr != null && tcCorr.InnerText.Equals("是"))
            {
                // When with-supplement is 是 the roles swap: specification-item must be present and
                // alter-item absent.
                if (twCorr != null || twAmen == null)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040056", "一併申請修正", "【修正事項】").getMsgText()));
                }
            }
            else if (tcCorr != null && tcCorr.InnerText.Equals("否"))
            {
                // As with the with-other-alter 否 rule, either item element present gives
                // ER20040055.
                if (twAmen != null || twCorr != null)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040055", "一併申請修正", "【更正事項】或【修正事項】").getMsgText()));
                }
            }



        }

        /// <summary>
        /// 驗證代理人
        /// </summary>
        private void ValidAgent()
        {
            // Each check below reads only the first matching ag- element in the whole document,
            // even when there are several agent entries.
            if (m_Doc.SelectNodes("//agent").Count > 0)
            {
                // Any exception, such as a missing ag-tw-name node, ends the remaining agent
                // checks for this run without raising an error event.
                try
                {
                    if (m_Doc.SelectNodes("//ag-customer-number").Count > 0)
                    {
                        // A placeholder customer number is blanked in m_Doc itself. ValidTwId
                        // checks an agent's ID when ag-customer-number is empty, so if this method
                        // runs first, such an agent gets its ID checked.
                        if (m_Doc.SelectSingleNode("//ag-customer-number").InnerText.Equals("NA") || m_Doc.SelectSingleNode("//ag-customer-number").InnerText.Equals("後補"))
                            m_Doc.SelectSingleNode("//ag-customer-number").InnerText = "";
                    }
                    // Each of the four fields is checked on its own, and a placeholder gives
                    // ER20040033 with that field's label. A field that is missing altogether is
                    // handled by the catch, not by an error message.
                    if (m_Doc.SelectSingleNode("//ag-tw-name").InnerText.Equals("NA") || m_Doc.SelectSingleNode("//ag-tw-name").InnerText.Equals("後補"))
                    {
                        db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040033", "中文名稱").getMsgText()));
                    }
                    if (m_Doc.SelectSingleNode("//ag-zip-code").InnerText.Equals("NA") || m_Doc.SelectSingleNode("//ag-zip-code").InnerText.Equals("後補"))
                    {
                        db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040033", "郵遞區號").getMsgText()));
                    }
                    if (m_Doc.SelectSingleNode("//ag-tw-address").InnerText.Equals("NA") || m_Doc.SelectSingleNode("//ag-tw-address").InnerText.Equals("後補"))
                    {
                        db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040033", "中文地址").getMsgText()));
                    }
                    if (m_Doc.SelectSingleNode("//ag-tw-phone").InnerText.Equals("NA") || m_Doc.SelectSingleNode("//ag-tw-phone").InnerText.Equals("後補"))
                    {
                        db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040033", "電話").getMsgText()));
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// 驗證身分證規則
        /// </summary>
        private void ValidTwId()
        {
            // Each call pairs an element XPath with its tag prefix and the role label used in
            // messages. The prefix must match the child tag names for that element.
            ValidTwId("//applicant", "ap", "申請人");
            ValidTwId("//changeapplicant", "chap", "申請變更人");
            ValidTwId("//assignee", "as", "受讓人");
            ValidTwId("//assignor", "ass", "讓與人");
            ValidTwId("//inheritor", "inh", "繼承人");
            // Five labels in this list contain 代理人. ValidTwId treats those roles as agents, so an
            // agent with no customer number gets its ID checked whatever its country.
            ValidTwId("//agent", "ag", "代理人");
            ValidTwId("//agent-assignee", "agas", "受讓人之代理人");
            ValidTwId("//agent-assignor", "agass", "讓與人之代理人");
            // 送達代收人 and 選定代表人 are neither agents nor in the list of CheckAppType, so their entries
            // go to CheckOthersID.
            ValidTwId("//correspondence-address", "co", "送達代收人");
            ValidTwId("//choicecorrespondence-address", "chco", "選定代表人");
            ValidTwId("//inventor", "in", "發明人");
            ValidTwId("//authorized", "au", "授權人");
            ValidTwId("//toauthorized", "toau", "被授權人");
            ValidTwId("//opposer", "op", "異議人");
            ValidTwId("//raters", "ra", "申請評定人");
            ValidTwId("//canceler", "ca", "申請廢止人");
            ValidTwId("//agent-authorized", "agau", "授權人之代理人");
            ValidTwId("//agent-toauthorized", "agtoau", "被授權人之代理人");
        }

        /// <summary>
        /// 驗證身分證規則 - 新版本
        /// </summary>
        /// <param name="rootXpath"></param>
        /// <param name="pre"></param>
        private void ValidTwId(string rootXpath, string pre, string type)
        {
            try
            {
                int i = 0; //計數器
                string twId, country, nameType, customerNumber;
                customerNumber = string.Empty;
                // rootXpath starts with //, so matching elements are found anywhere in the
                // document, nested ones included.
                foreach (XmlNode node in m_Doc.SelectNodes(rootXpath))
                {
                    // i is 1-based and counts within this role only. It is the entry number shown
                    // in the error message.
                    i++;
                    // Each role's child tags are built from its prefix, for example "ap" gives
                    // ap-tw-iid.
                    twId = XMLUtil.GetOptionValue(node, "./" + pre + "-tw-iid", "");
                    country = XMLUtil.GetOptionValue(node, "./" + pre + "-country", "");
                    nameType = XMLUtil.GetOptionValue(node, "./" + pre + "-name-type", "");
                    // customerNumber is read anew for each entry, so one entry's value never
                    // carries into the next.
                    customerNumber = XMLUtil.GetOptionValue(node, "./" + pre + "-customer-number", "");
                    //代理人無代號時驗證身分證
                    if (type.IndexOf("代理人") >= 0 && customerNumber == "")
                    {
                        // Only NA and 後補 are skipped here. An agent ID passes if either
                        // ValidatorTwID.isValidTwId or ValidatorTwID.isValidStayId accepts it.
                        if (!(twId.Equals("NA") || twId.Equals("後補")))
                        {
                            if (ValidatorTwID.isValidTwId(twId) == false && ValidatorTwID.isValidStayId(twId) == false)
                            {
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040010", i.ToString(), type).getMsgText()));
                            }
                        }
                    }

                    //姓名加代號 
                    else if (CheckAppType(type))
                    {
                        // CheckAppType matches labels exactly, so agent labels such as 受讓人之代理人
                        // never land here even though they contain 受讓人.
                        CheckAppID(country, nameType, twId, i, type);
                    }

                    else
                    {
                        // Reached for 送達代收人, 選定代表人 and any agent that has a customer number.
                        // CheckOthersID still checks such an agent when its country and name type
                        // qualify.
                        CheckOthersID(twId, country, nameType, customerNumber, i, type);
                    }

                }



            }
            catch (System.Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Returns true for exactly these 11 role labels, compared as whole strings. Every other
        /// label, the agent labels included, gives false.
        /// </summary>
        private Boolean CheckAppType(string type)
        {
            if (type == "申請人" || type == "申請變更人" || type == "受讓人" || type == "讓與人" || type == "繼承人" ||
                type == "授權人" || type == "被授權人" || type == "異議人" || type == "申請評定人" || type == "申請廢止人" ||
                type == "發明人")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks one entry's ID by its country and name type and reports at most one ER20040010,
        /// with i as the entry number. Example: country TW中華民國, name type 自然人 and an ID that
        /// ValidatorTwID.isValidTwId rejects give an error. The same ID with a foreign country is
        /// judged by ValidatorTwID.isValidStayId instead.
        /// </summary>
        private void CheckAppID(string country, string nameType, string twIid, int i, string type)
        {

            bool IsError = false;
            List<string> Lstrs = new List<string> { "NA", "後補" };
            // Lname lists the name types other than 自然人 that get the business ID rules below.
            List<string> Lname = new List<string> { "法人公司機關學校", "商號行號工廠", "商號行號工廠非法人團體" };

            // A placeholder in either the country or the ID skips all checks for this entry.
            if (Lstrs.Contains(country) || Lstrs.Contains(twIid.Trim()))
            {
                // The ID is trimmed only for this placeholder test. The validators below get it
                // untrimmed.
                return;
            }
            // Later assignments below overwrite IsError, so the business-ID result wins over the
            // natural-person result for the same entry.
            if (country.Equals("TW中華民國") && nameType.Equals("自然人"))
            {
                IsError = (ValidatorTwID.isValidTwId(twIid) == false);
            }
            else if (!country.Equals("TW中華民國") && nameType.Equals("自然人") && twIid.Trim() != "")
            {
                // A foreign natural person with a blank ID is skipped, and IsError stays false.
                IsError = (ValidatorTwID.isValidStayId(twIid) == false);
            }

            // 判斷營利事業
            if (country.Equals("TW中華民國") && Lname.Contains(nameType))
            {
                IsError = (ValidatorTwID.COIDCHECK(twIid) == false);
            }
            // 若是法人公司卻帶入以上驗證
            if (Lname.Contains(nameType) && ValidatorTwID.isValidTwId(twIid))
            {
                // This test runs for a type in Lname whatever the country. An ID that passes
                // ValidatorTwID.isValidTwId is an error here, so a personal ID given for a
                // business is reported.
                IsError = true;
            }

            // A name type outside 自然人 and Lname, an empty one included, leaves IsError false, so
            // such entries are not reported here.
            if (IsError)
            {
                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040010", i.ToString(), type).getMsgText()));
            }
        }

        /// <summary>
        /// AgentID receives the entry's customer number from ValidTwId. Because of the three early
        /// returns, only entries with a real ID, a TW or empty country and a natural-person or
        /// empty name type reach the ID test.
        /// </summary>
        private void CheckOthersID(string twIid, string country, string nameType, string AgentID, int i, string type)
        {
            // An empty ID is treated like a placeholder and skips the check.
            List<string> Lstr = new List<string> { "NA", "後補", "na", "" };
            // An empty country counts as TW and an empty name type counts as a natural person. Any
            // other country or type is not checked here.
            List<string> Listcountry = new List<string> { "TW中華民國", "" };
            List<string> Listp = new List<string> { "自然人", "" };

            // Unlike in CheckAppID, the ID is not trimmed, so an ID made only of spaces is not a
            // placeholder here.
            if (Lstr.Contains(twIid))
            {
                return;
            }
            if (!Listcountry.Contains(country))
            {
                return;
            }
            if (!Listp.Contains(nameType))
            {
                return;
            }
            // Roles not named in CheckAppType are checked only when they have no customer number,
            // except agent roles, which are always checked.
            if (AgentID == "" || type.Contains("代理人"))
            {
                // Example: a 送達代收人 with customer number 123 and a TW country is skipped. With no
                // customer number, its ID must pass isValidTwId or isValidStayId, or ER20040010 is
                // reported.
                if (ValidatorTwID.isValidTwId(twIid) == false && ValidatorTwID.isValidStayId(twIid) == false)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040010", i.ToString(), type).getMsgText()));
                }
            }
        }


        /// <summary>
        /// Runs ValidApplicant for 15 roles. The list differs from the one in ValidTwId: agents,
        /// 發明人, 送達代收人 and 選定代表人 are absent, and 原被授權人, 再被授權人, 委託人, 受託人 and 意見提交人 are added.
        /// </summary>
        private void ValidApplicant()
        {
            ValidApplicant("//applicant", "ap", "申請人");
            ValidApplicant("//changeapplicant", "chap", "申請變更人");
            ValidApplicant("//assignee", "as", "受讓人");
            ValidApplicant("//assignor", "ass", "讓與人");
            ValidApplicant("//inheritor", "inh", "繼承人");
            ValidApplicant("//authorized", "au", "授權人");
            ValidApplicant("//toauthorized", "toau", "被授權人");
            ValidApplicant("//opposer", "op", "異議人");
            ValidApplicant("//raters", "ra", "申請評定人");
            ValidApplicant("//canceler", "ca", "申請廢止人");
            ValidApplicant("//otoauthorized", "otoau", "原被授權人");
            ValidApplicant("//atoauthorized", "atoau", "再被授權人");
            ValidApplicant("//appointor", "appo", "委託人");
            ValidApplicant("//trustee", "tr", "受託人");
            ValidApplicant("//submitter", "sub", "意見提交人");
        }

        /// <summary>
        /// 驗證申請人屬性
        /// </summary>
        /// <param name="rootXpath"></param>
        /// <param name="pre"></param>
        /// <param name="type">驗證資料的類型</param>
        private void ValidApplicant(string rootXpath, string pre, string type)
        {
            try
            {
                int i = 0; //計數器

                // The removals below touch only children of the current entry, not the role
                // elements being walked.
                foreach (XmlNode node in m_Doc.SelectNodes(rootXpath))
                {
                    i++;
                    // 驗證國別
                    string country = XMLUtil.GetOptionValue(node, "./" + pre + "-country", "");
                    // An empty country is treated as TW, so the Chinese address and ID tags are
                    // required.
                    if (country.Equals("TW中華民國") | country.Equals(""))
                    {
                        // The country test above uses |, the non-short-circuit OR, which gives the
                        // same result as ||. A missing tw-address and a missing tw-iid are
                        // reported separately with ER20040027, each naming the entry number and
                        // role.
                        if (node.SelectNodes("./" + pre + "-tw-address").Count < 1)
                        {
                            db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040027", i.ToString(), type, "中文地址").getMsgText()));
                        }
                        if (node.SelectNodes("./" + pre + "-tw-iid").Count < 1)
                        {
                            db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040027", i.ToString(), type, "ID").getMsgText()));
                        }
                    }
                    else // 不是中華民國的驗證居住國，可以直接填“後補”為完市要求
                    {
                        // For any other country only a living-country element is required. Its
                        // text is not looked at here, so a placeholder satisfies it.
                        if (node.SelectNodes("./" + pre + "-living-country").Count < 1)
                        {
                            db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040026", i.ToString(), type, "居住國").getMsgText()));
                        }
                    }
                    //居住國為中華民國的話
                    string living_country = XMLUtil.GetOptionValue(node, "./" + pre + "-living-country", "");
                    // The living country is checked independently of the country above, so a
                    // foreign national living in TW also needs a Chinese address and zip code.
                    if (!living_country.Equals("NA") && !living_country.Equals("後補") && !living_country.Equals("na"))
                    {
                        // Example: an entry with country JP日本 and living country TW中華民國 needs both
                        // a tw-address and a zip-code, and gives ER20040011 or ER20040012 for
                        // whichever is missing.
                        if (living_country.Equals("TW中華民國") == true)
                        {
                            if (node.SelectNodes("./" + pre + "-tw-address").Count < 1)
                            {
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040011", i.ToString(), type).getMsgText()));
                            }
                            if (node.SelectNodes("./" + pre + "-zip-code").Count < 1)
                            {
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040012", i.ToString(), type).getMsgText()));
                            }
                        }
                    }
                    string legalPerson = XMLUtil.GetOptionValue(node, "./" + pre + "-name-type", "");
                    // A name type of NA or 後補 skips every name and company-name check, but
                    // ValidNameType still runs below.
                    if (!legalPerson.Equals("NA") && !legalPerson.Equals("後補"))
                    {
                        // An empty name type is treated as a natural person.
                        if (legalPerson.Equals("自然人") | legalPerson.Equals(""))
                        {

                            // 驗證姓名
                            if (node.SelectNodes("./" + pre + "-tw-name").Count > 0)
                            {
                                // Only NA and NA,NA are rejected for tw-name, and en-name text is
                                // not checked in this branch.
                                if (node.SelectSingleNode("./" + pre + "-tw-name").InnerText.Equals("NA") || node.SelectSingleNode("./" + pre + "-tw-name").InnerText.Equals("NA,NA"))
                                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040001", i.ToString(), type).getMsgText()));
                            }
                            if (node.SelectNodes("./" + pre + "-tw-name").Count + node.SelectNodes("./" + pre + "-en-name").Count < 1)
                            {
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040002", i.ToString(), type).getMsgText()));
                            }

                            // 驗證法人名稱
                            if (node.SelectNodes("./" + pre + "-tw-comname").Count > 0)
                            {
                                // A 後補 company name gets ER20040003 here. Because it is not
                                // removed, it gets ER20040004 again below.
                                if (node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Equals("後補"))
                                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040003", i.ToString(), type).getMsgText()));

                                if (node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Equals("NA") || node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Equals("NA,NA"))
                                {
                                    XmlNode temp = node.SelectSingleNode("./" + pre + "-tw-comname");
                                    // This removal changes m_Doc itself, so every later validation
                                    // sees the entry without this element.
                                    node.RemoveChild(temp);
                                }
                            }
                            if (node.SelectNodes("./" + pre + "-en-comname").Count > 0)
                            {
                                if (node.SelectSingleNode("./" + pre + "-en-comname").InnerText.Equals("後補"))
                                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040003", i.ToString(), type).getMsgText()));

                                if (node.SelectSingleNode("./" + pre + "-en-comname").InnerText.Equals("NA") || node.SelectSingleNode("./" + pre + "-en-comname").InnerText.Equals("NA,NA"))
                                {
                                    XmlNode temp = node.SelectSingleNode("./" + pre + "-en-comname");
                                    // The same removal for en-comname, with the same effect on
                                    // m_Doc.
                                    node.RemoveChild(temp);
                                }
                            }
                            // 自然人有法人資料的驗證
                            if (node.SelectNodes("./" + pre + "-tw-comname").Count > 0 && !node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Equals("NA") && !node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Equals("NA,NA"))
                            {
                                // Because the NA removals above ran first, any company name still
                                // present here holds another value, and a natural person holding
                                // one is reported.
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040004", i.ToString(), type, "中文").getMsgText()));
                            }
                            if (node.SelectNodes("./" + pre + "-en-comname").Count > 0 && !node.SelectSingleNode("./" + pre + "-en-comname").InnerText.Equals("NA") && !node.SelectSingleNode("./" + pre + "-en-comname").InnerText.Equals("NA,NA"))
                            {
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040004", i.ToString(), type, "英文").getMsgText()));
                            }
                        }
                        else //非自然人的驗證
                        {
                            // 驗證姓名（單姓名）
                            if (node.SelectNodes("./" + pre + "-tw-name").Count + node.SelectNodes("./" + pre + "-en-name").Count > 0)
                            {
                                // Once either name tag exists, both are read here; a missing one
                                // matches neither 後補 nor NA.
                                if ("後補".Equals(node.SelectSingleNode("./" + pre + "-tw-name")?.InnerText) || "後補".Equals(node.SelectSingleNode("./" + pre + "-en-name")?.InnerText))
                                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040005", i.ToString(), type).getMsgText()));


                                // The ?. matters here. When only one of the names exists, the
                                // other lookup is null and "NA".Equals(null) is false, so
                                // RemoveChild is never given null.
                                if ("NA".Equals(node.SelectSingleNode("./" + pre + "-tw-name")?.InnerText) || "NA,NA".Equals(node.SelectSingleNode("./" + pre + "-tw-name")?.InnerText))
                                {
                                    XmlNode temp = node.SelectSingleNode("./" + pre + "-tw-name");
                                    node.RemoveChild(temp);
                                }
                                if ("NA".Equals(node.SelectSingleNode("./" + pre + "-en-name")?.InnerText) || "NA,NA".Equals(node.SelectSingleNode("./" + pre + "-en-name")?.InnerText))
                                {
                                    XmlNode temp = node.SelectSingleNode("./" + pre + "-en-name");
                                    node.RemoveChild(temp);
                                }
                            }
                            // 驗證非自然人的法人資料
                            if (node.SelectNodes("./" + pre + "-tw-comname").Count > 0 && node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Equals("NA"))
                            {
                                // Only tw-comname text equal to NA is reported. NA,NA and
                                // en-comname text are not tested here.
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040006", i.ToString(), type).getMsgText()));
                            }
                            // This branch is reached only when neither company name tag exists.
                            if (node.SelectNodes("./" + pre + "-tw-comname").Count + node.SelectNodes("./" + pre + "-en-comname").Count < 1)
                            {
                                // Names of NA are kept in this branch, so a tw-comname of NA gives
                                // ER20040006 but does not also trigger ER20040007.
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040007", i.ToString(), type).getMsgText()));
                            }

                            // 驗證代表人
                            if (node.SelectNodes("./" + pre + "-tw-representative").Count < 1)
                            {
                                // Every non-natural entry needs a representative element, and its
                                // text is not checked.
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040008", i.ToString(), type).getMsgText()));
                            }
                        }
                    }

                    // i is passed so that the message from ValidNameType carries the same entry
                    // number as the messages above.
                    ValidNameType(node, pre, type, i);
                }
            }
            catch (System.Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Runs only when the country is exactly TW中華民國, so an empty country, which ValidApplicant
        /// treats as TW, is not checked here. A name-type element must also exist, and only the
        /// first country, name-type and tw-comname are read.
        /// </summary>
        private void ValidNameType(XmlNode node, string pre, string type, int i)
        {
            if (node.SelectNodes("./" + pre + "-country").Count > 0)
            {
                if (node.SelectSingleNode("./" + pre + "-country").InnerText == "TW中華民國")
                {
                    if (node.SelectNodes("./" + pre + "-name-type").Count > 0)
                    {
                        if (node.SelectNodes("./" + pre + "-tw-comname").Count > 0)
                        {
                            //法人資料
                            int length = node.SelectSingleNode("./" + pre + "-tw-comname").InnerText.Length;
                            string lastWord = node.SelectSingleNode("./" + pre + "-tw-comname").InnerText;
                            // length is 0 for an empty name. lastWord then stays empty and the
                            // rule cannot fire.
                            if (length > 1)
                            {
                                // Only the last two characters are compared. For example, "某某公司"
                                // gives "公司". A one-character name is compared whole, so it never
                                // equals "公司".
                                lastWord = lastWord.Substring(length - 2, 2);
                            }
                            // A TW company name ending in 公司 must use the 法人公司機關學校 name type.
                            // ValidApplicant calls this for every entry, after the removals above.
                            if (lastWord == "公司" && node.SelectSingleNode("./" + pre + "-name-type").InnerText != "法人公司機關學校")
                            {
                                // Example: a tw-comname of 某某公司 with name type 商號行號工廠 gives
                                // ER20040042 with the entry number and role.
                                db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040042", i.ToString(), type).getMsgText()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 驗證申請人如果沒有代理人的話必要市內電話
        /// </summary>
        private void ValidApplicantTel()
        {
            // Phones are required only when the form has no agent of any kind.
            if (m_Doc.SelectNodes("//agent").Count == 0
                && m_Doc.SelectNodes("//agent-authorized").Count == 0
                && m_Doc.SelectNodes("//agent-toauthorized").Count == 0)
            {
                // The counts are taken across the whole document, so each entity of the role must
                // carry exactly one phone element.
                if (m_Doc.SelectNodes("//ap-tw-phone").Count != m_Doc.SelectNodes("//applicant").Count)
                {
                    // Example: two applicant elements but one ap-tw-phone give ER20040092 for 申請人.
                    // A role with no entities and no phones passes, because 0 equals 0.
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "申請人").getMsgText()));
                }

                // Each role is compared on its own, so a form can collect one message per role.
                // Roles not listed here, such as 受讓人, have no phone rule.
                if (m_Doc.SelectNodes("//au-tw-phone").Count != m_Doc.SelectNodes("//authorized").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "授權人").getMsgText()));
                }

                if (m_Doc.SelectNodes("//toau-tw-phone").Count != m_Doc.SelectNodes("//toauthorized").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "被授權人").getMsgText()));
                }

                if (m_Doc.SelectNodes("//op-tw-phone").Count != m_Doc.SelectNodes("//opposer").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "異議人").getMsgText()));
                }

                if (m_Doc.SelectNodes("//ra-tw-phone").Count != m_Doc.SelectNodes("//raters").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "申請評定人").getMsgText()));
                }

                if (m_Doc.SelectNodes("//ca-tw-phone").Count != m_Doc.SelectNodes("//canceler").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "申請廢止人").getMsgText()));
                }

                if (m_Doc.SelectNodes("//chap-tw-phone").Count != m_Doc.SelectNodes("//changeapplicant").Count)
                {
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040092", "申請變更人").getMsgText()));
                }

            }
        }

        /// <summary>
        /// 條文第40條 優先權之存取碼與IP類別
        /// </summary>
        private void VoildAccessCode()
        {
            // Design forms are checked by validDesignAccessCode, which has no KR rule.
            if (m_Doc.DocumentElement.LocalName.Contains("design")) return;
            // Every priority-claim anywhere in the document is checked, each by its own ./country
            // child. An empty country matches neither JP日本 nor KR南韓 and is skipped.
            foreach (XmlNode node in m_Doc.SelectNodes("//priority-claim"))
            {
                ValidAccessCodeANDIpType(XMLUtil.GetOptionValue(node, "./country", ""), node);
            }
        }

        /// <summary>
        /// 條文第40條 優先權之存取碼與IP類別 設計
        /// </summary>
        private void validDesignAccessCode()
        {
            // Unlike VoildAccessCode, this method has no root-name test, so it checks whatever
            // document it is called on.
            foreach (XmlNode node in m_Doc.SelectNodes("//priority-claim"))
            {
                ValidAccessCodeANDIpTypebyDesign(XMLUtil.GetOptionValue(node, "./country", ""), node);
            }
        }

        /// <summary>
        /// 國籍代碼去除空白，例如「TW 中華民國」改為「TW中華民國」
        /// </summary>
        private void ReplacePcountry()
        {
            foreach (XmlNode node in m_Doc.SelectNodes("//pcountry"))
            {
                // The pattern removes every whitespace character, the full-width space U+3000
                // included, from anywhere in the text and not only between code and name. Only
                // pcountry elements change. The country elements compared elsewhere in this class
                // are left as they are.
                node.InnerText = Regex.Replace(node.InnerText, "[\\s\u3000]", "");
            }
        }

        /// <summary>
        /// 優惠期：公開日期須為有效日期且不晚於今日
        /// </summary>
        private void exhibitionEriorityClaim()
        {
            DateTime cdate;
            foreach (XmlNode node in m_Doc.SelectNodes("//cdate"))
            {
                // Only NA and 後補 are skipped. An empty cdate fails the parse and is reported.
                if (node.InnerText == "NA" || node.InnerText == "後補") continue;
                // The provider is null, so the current culture is used, and the / in the first
                // format stands for that culture's date separator. With DateTimeStyles.None no
                // surrounding spaces are allowed. Parsed dates have no time part, so a date equal
                // to DateTime.Today passes.
                if (!DateTime.TryParseExact(node.InnerText, new[] { "yyyy/MM/dd", "yyyy-MM-dd", "yyyyMMdd" }, null, System.Globalization.DateTimeStyles.None, out cdate) || cdate > DateTime.Today)
                {
                    // The message carries the raw element text, so the form shows exactly what was
                    // entered, whether it failed to parse or lies after today.
                    db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040040", node.InnerText).getMsgText()));
                }
            }
        }
    }
}
