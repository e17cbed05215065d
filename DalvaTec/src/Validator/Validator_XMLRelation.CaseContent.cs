/*
 * Runs private checks over the XML held in m_Doc. Each check selects elements by XPath and tests
 * their presence, text length, exact values or a pattern. For each failed rule it builds an
 * Args_ValidEvent from the text of a SyvebexMessageHandler message and passes it to db, or to dc
 * in the two English-title checks. The checks return nothing and do not stop at the first problem,
 * so one call can raise several messages; VaildSameApply instead throws. ReplaceDeclaration,
 * ReplaceDeclarationPublic and ReplaceSummary rewrite m_Doc in place, and ValidCaseCode calls
 * ValidRequiredField for most case codes.
 */
using log4net;
using System;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;
using DalvaTec.Service;
using DalvaTec.Service.Model;
using System.Windows.Forms;

namespace DalvaTec.Validator
{
    public partial class Validator_XMLRelation
    {
        /// <summary>
        /// 【中英譯名檢驗】
        /// </summary>
        ///<date>2021/8/17</date>
        private void ValidTitleEn(string pre, string name)
        {
            // The XPath is built from pre, so pre "patent" selects every patent-title-en element
            // at any depth. When no element matches, the loop does not run and nothing is
            // reported.
            XmlNodeList node = m_Doc.SelectNodes("//"+pre+"-title-en");
            Regex reg;

            foreach (XmlNode entry in node)
            {
                //英文限定ASCII字碼20-7E
                reg = new Regex("^[\u0020-\u007E\\p{IsGreek}”·．]+$");
                // The class allows ASCII space through tilde, the Greek block, the right double
                // quote, the middle dot and the fullwidth full stop, and the + rejects empty text.
                // For example, "Widget α" passes, while "Widget 中" fails and is reported.
                if (!reg.IsMatch(entry.InnerText))
                {
                    // The check reports once for each failing element, so two bad titles give two
                    // ER20040087 messages, each carrying name.
                    dc(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040087", name).getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【中英譯名檢驗_各說明書】
        /// </summary>
        ///<date>2021/8/17</date>
        private void ValidSpecTitleEn(string pre, string name)
        {
            // Same rule as ValidTitleEn, but the element name puts the language first, so pre
            // "invention" selects en-invention-title elements.
            XmlNodeList node = m_Doc.SelectNodes("//en-" + pre + "-title");
            Regex reg;

            foreach (XmlNode entry in node)
            {
                //英文限定ASCII字碼20-7E
                reg = new Regex("^[\u0020-\u007E\\p{IsGreek}”·．]+$");
                // Empty text also fails here, because the pattern needs at least one allowed
                // character.
                if (!reg.IsMatch(entry.InnerText))
                {
                    dc(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040087", name).getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【說明書本文長度限制_各說明書】
        /// </summary>
        ///<date>2023/10/17</date>
        private void ValidSpecTitleLength(string pre, string name)
        {
            // Chinese titles, English titles and both abstracts are each checked in their own
            // loop. One document can therefore raise several ER20040098, ER20040095 and ER20040096
            // messages in a single call.
            XmlNodeList zh = m_Doc.SelectNodes("//tw-" + pre + "-title");
            foreach (XmlNode entry in zh)
            {
                // The length counts UTF-16 code units, so a Chinese title may be 1 to 200 units
                // long. A title of 201 units, or an empty element, raises ER20040098 with "中文",
                // name and the limit "200".
                if (entry.InnerText.Length > 200 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040098", "中文", name, "200").getMsgText()));
                }
            }
            XmlNodeList en = m_Doc.SelectNodes("//en-" + pre + "-title");
            foreach (XmlNode entry in en)
            {
                // English titles have a wider range of 1 to 1000 units. The message arguments
                // change to "英文" and "1000".
                if (entry.InnerText.Length > 1000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040098", "英文", name, "1000").getMsgText()));
                }
            }
            // The abstract checks use fixed element names and do not depend on pre. They only test
            // for empty text, so text made of spaces has a length above zero and passes.
            XmlNodeList zh_a = m_Doc.SelectNodes("//tw-abstract-dtext");
            foreach (XmlNode entry in zh_a)
            {
                if (entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040095").getMsgText()));
                }
            }
            XmlNodeList en_a = m_Doc.SelectNodes("//en-abstract-dtext");
            foreach (XmlNode entry in en_a)
            {
                if (entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040096").getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【商業實施狀況及協議經過】
        /// </summary>
        ///<date>2024/11/13</date>
        private void ValidPriorExam()
        {
            XmlNodeList node = m_Doc.SelectNodes("//practice-for-commercial-purpose");
            foreach (XmlNode entry in node)
            {
                // The text must be 1 to 5000 units long. The limit goes into the message as the
                // string "5000", so a change to the bound here also needs a change to that
                // argument.
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040097", "【商業實施狀況及協議經過】", "5000").getMsgText()));
                }
            }
        }
        /// <summary>
        /// 【案由】
        /// </summary>
        ///<date>2024/1/16</date>
        private void ValidCaseCode()
        {
            // The document must hold a case-code element, because its text is read directly. Codes
            // other than 26004 and 26400 take the required-field path, and those two codes take
            // the start and finish year checks.
            if (m_Doc.SelectSingleNode("//case-code").InnerText != "26004" && m_Doc.SelectSingleNode("//case-code").InnerText != "26400")
            {
                ValidRequiredField();
            }
            else
            {
                if (m_Doc.SelectNodes("//start-year").Count > 0)
                {
                    // Besides NA, 後補 and empty text, the exact strings "1" and "01" are rejected
                    // as a start year. " 1" or "001" do not match any of these comparisons and
                    // pass.
                    if (m_Doc.SelectSingleNode("//start-year").InnerText == "NA" || m_Doc.SelectSingleNode("//start-year").InnerText == "後補" || m_Doc.SelectSingleNode("//start-year").InnerText == "" || m_Doc.SelectSingleNode("//start-year").InnerText == "1" || m_Doc.SelectSingleNode("//start-year").InnerText == "01")
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040032", "起年").getMsgText()));
                    }
                }
                else
                {
                    // A missing start-year element is reported as absent with ER20040066. An
                    // unusable value is reported differently, with ER20040032.
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【起年】").getMsgText()));
                }
                // The finish year is only judged when both year elements exist. If start-year is
                // missing but finish-year is present, neither branch reports the finish year, and
                // only the missing start year is reported.
                if (m_Doc.SelectNodes("//finish-year").Count > 0 && m_Doc.SelectNodes("//start-year").Count > 0)
                {
                    if (m_Doc.SelectSingleNode("//finish-year").InnerText == "NA" || m_Doc.SelectSingleNode("//finish-year").InnerText == "後補" || m_Doc.SelectSingleNode("//finish-year").InnerText == "" || m_Doc.SelectSingleNode("//finish-year").InnerText == "1" || m_Doc.SelectSingleNode("//finish-year").InnerText == "01")
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040032", "迄年").getMsgText()));
                    }
                    // Compares the years only when both texts are whole numbers. The finish year minus
                    // the start year must not be negative. For example, start 3 and finish 5 gives
                    // 2 and passes, while start 5 and finish 2 gives -3 and reports ER20040016.
                    if (m_Doc.SelectSingleNode("//start-year").InnerText != "" && m_Doc.SelectSingleNode("//finish-year").InnerText != "" && int.TryParse(m_Doc.SelectSingleNode("//finish-year").InnerText, out int finishYear) && int.TryParse(m_Doc.SelectSingleNode("//start-year").InnerText, out int startYear) && finishYear - startYear < 0)
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040016").getMsgText()));
                    }
                }
                else
                {
                    // This branch is reached when either year element is missing. It reports only
                    // a missing finish year, because a missing start year was already reported
                    // above.
                    if (m_Doc.SelectNodes("//finish-year").Count < 1)
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【迄年】").getMsgText()));
                    }
                }
            }
            // This check runs after the year checks, and only for 26400. It needs a
            // reduction-annual element, because that element's text is read directly.
            if (m_Doc.SelectSingleNode("//case-code").InnerText == "26400")
            {
                if (m_Doc.SelectSingleNode("//reduction-annual").InnerText == "中小企業")
                {
                    // When reduction-annual is exactly 中小企業, a reason element must exist. Its text
                    // is not checked here.
                    if (m_Doc.SelectNodes("//reason").Count < 1)
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040037").getMsgText()));
                    }
                }
                else
                {
                    // For any other reduction-annual value, a reason element is only accepted if
                    // its text is exactly NA. A missing reason element raises nothing.
                    if (m_Doc.SelectNodes("//reason").Count > 0 && m_Doc.SelectSingleNode("//reason").InnerText != "NA")
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040038").getMsgText()));
                    }
                }
            }
        }

        /// <summary>
        /// 【必填欄位檢查】
        /// </summary>
        ///<date>2024/1/16</date>
        private void ValidRequiredField()
        {
            // For all case codes except these four, the type-of-patent and patent-title-tw
            // elements must both exist. Only their presence is tested, not their text.
            if (m_Doc.SelectSingleNode("//case-code").InnerText != "23034" && m_Doc.SelectSingleNode("//case-code").InnerText != "23036" && m_Doc.SelectSingleNode("//case-code").InnerText != "23040" && m_Doc.SelectSingleNode("//case-code").InnerText != "23024")
            {
                if (m_Doc.SelectNodes("//type-of-patent").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040064", "【專簡A】【專利類別】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//patent-title-tw").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040064", "【專簡A】【中文專利名稱】").getMsgText()));
                }
            }
            // These three checks are independent of each other. For example, a 21896 document that
            // has no application-content and no applicate-detial gets two ER20040064 messages.
            if (m_Doc.SelectSingleNode("//case-code").InnerText != "24404" && m_Doc.SelectNodes("//application-content").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040064", "【申請內容】").getMsgText()));
            }

            if (m_Doc.SelectSingleNode("//case-code").InnerText == "21896" && m_Doc.SelectNodes("//applicate-detial").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040064", "【附送書件】【申請案明細表】").getMsgText()));
            }
        }
        /// <summary>
        /// 【繳納年度】
        /// </summary>
        ///<date>2024/2/16</date>
        private void ValidFeeYear()
        {
            // Unlike the year checks in ValidCaseCode, this method accepts "1" and "01" as years,
            // and it reports unusable values with ER20040067 instead of ER20040032.
            if (m_Doc.SelectNodes("//start-year").Count > 0)
            {
                if (m_Doc.SelectSingleNode("//start-year").InnerText == "NA" || m_Doc.SelectSingleNode("//start-year").InnerText == "後補" || m_Doc.SelectSingleNode("//start-year").InnerText == "")
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040067", "【繳納年度】【起年】").getMsgText()));
                }
            }
            else
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【起年】").getMsgText()));
            }
            // The logic matches ValidCaseCode. The finish year is only judged when both elements
            // exist, and a present finish year with no start year raises only the start-year
            // message.
            if (m_Doc.SelectNodes("//finish-year").Count > 0 && m_Doc.SelectNodes("//start-year").Count > 0)
            {
                if (m_Doc.SelectSingleNode("//finish-year").InnerText == "NA" || m_Doc.SelectSingleNode("//finish-year").InnerText == "後補" || m_Doc.SelectSingleNode("//finish-year").InnerText == "")
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040067", "【繳納年度】【迄年】").getMsgText()));
                }
                // Both texts must parse as integers for the order test to run. For example, start
                // "5" and finish "後補" fails TryParse, so ER20040016 is not raised, and only the 後補
                // message above is reported.
                if (m_Doc.SelectSingleNode("//start-year").InnerText != "" && m_Doc.SelectSingleNode("//finish-year").InnerText != "" && int.TryParse(m_Doc.SelectSingleNode("//finish-year").InnerText, out int finishYear) && int.TryParse(m_Doc.SelectSingleNode("//start-year").InnerText, out int startYear) && finishYear - startYear < 0)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040016").getMsgText()));
                    return;
                }
            }
            else
            {
                if (m_Doc.SelectNodes("//finish-year").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【迄年】").getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【修正】
        /// </summary>
        ///<date>2024/9/16</date>
        private void ValidAmendment()
        {
            // Four elements are each held to 1 to 5000 units, and each failing element raises its
            // own ER20040099. The elements are the specification pages, claim numbers,
            // other-addition and others.
            XmlNodeList page = m_Doc.SelectNodes("//page-of-specification");
            foreach (XmlNode entry in page)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【說明書修正之頁數及段落編號及行數及修正理由】", "修正").getMsgText()));
                }
            }

            XmlNodeList num = m_Doc.SelectNodes("//numbers-of-claims");
            foreach (XmlNode entry in num)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【申請專利範圍修正之項號及修正理由】", "修正").getMsgText()));
                }
            }
            // Here the figure and other-document text comes from other-addition. The correction
            // and mistranslation checks read drawing-addition instead.
            XmlNodeList add = m_Doc.SelectNodes("//other-addition");
            foreach (XmlNode entry in add)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【圖式修正之圖號或圖名及修正理由】或【補正其他文件】", "修正").getMsgText()));
                }
            }
            XmlNodeList others = m_Doc.SelectNodes("//others");
            foreach (XmlNode entry in others)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【其他說明事項】", "修正").getMsgText()));
                }
            }
        }
        /// <summary>
        /// 【更正】
        /// </summary>
        ///<date>2024/9/16</date>
        private void ValidCorrections()
        {
            // The rules are the same as in ValidAmendment. Only the field labels, the third
            // message argument 更正, and the use of drawing-addition for figures differ.
            XmlNodeList page = m_Doc.SelectNodes("//page-of-specification");
            foreach (XmlNode entry in page)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【說明書更正之頁數及段落編號及行數及更正理由】", "更正").getMsgText()));
                }
            }
            XmlNodeList num = m_Doc.SelectNodes("//numbers-of-claims");
            foreach (XmlNode entry in num)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【申請專利範圍更正之項號及更正理由】", "更正").getMsgText()));
                }
            }
            // Correction requests read figure text from drawing-addition, not from other-addition.
            XmlNodeList add = m_Doc.SelectNodes("//drawing-addition");
            foreach (XmlNode entry in add)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【圖式更正之圖號或圖式名稱及更正理由】", "更正").getMsgText()));
                }
            }
            XmlNodeList others = m_Doc.SelectNodes("//others");
            foreach (XmlNode entry in others)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【其他說明事項】", "更正").getMsgText()));
                }
            }
        }
        /// <summary>
        /// 【訂正】
        /// </summary>
        ///<date>2024/9/16</date>
        private void ValidMistranslation()
        {
            // The rules are again 1 to 5000 units for each element. The labels also name the
            // matching parts of the foreign-language text, and the third argument is 訂正.
            XmlNodeList page = m_Doc.SelectNodes("//page-of-specification");
            foreach (XmlNode entry in page)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【說明書訂正之頁數及段落編號及行數及訂正理由及對應外文本之頁數及段落編號與行數】", "訂正").getMsgText()));
                }
            }
            XmlNodeList num = m_Doc.SelectNodes("//numbers-of-claims");
            foreach (XmlNode entry in num)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【申請專利範圍訂正請求項及訂正理由及對應外文本之請求項之項號】", "訂正").getMsgText()));
                }
            }
            XmlNodeList add = m_Doc.SelectNodes("//drawing-addition");
            foreach (XmlNode entry in add)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【圖式訂正之圖號或圖式名稱及訂正理由及對應外文本之圖號或圖式名稱】", "訂正").getMsgText()));
                }
            }
            XmlNodeList others = m_Doc.SelectNodes("//others");
            foreach (XmlNode entry in others)
            {
                if (entry.InnerText.Length > 5000 || entry.InnerText.Length < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040099", "【其他說明事項】", "訂正").getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【簡體字本/外文本】說明書檢查
        /// </summary>
        ///<date>2021/8/17</date>
        private void ValidSpecPages()
        {

            if (m_Doc.SelectNodes("//foreign-specification").Count > 0 && !(m_Doc.SelectSingleNode("//foreign-specification").InnerText.Equals("NA")) && !(m_Doc.SelectSingleNode("//foreign-specification").InnerText.Equals("後補")) && m_Doc.SelectNodes("//foreign-description-lang").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040045", "外文本", "外文本種類").getMsgText()));
            }
            // The reverse rule: a filled foreign summary needs a foreign-specification element.
            // Its presence alone is enough, whatever its text.
            if (m_Doc.SelectNodes("//foreign-summary").Count > 0 && !(m_Doc.SelectSingleNode("//foreign-summary").InnerText.Equals("NA")) && !(m_Doc.SelectSingleNode("//foreign-summary").InnerText.Equals("後補")) && m_Doc.SelectNodes("//foreign-specification").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040046", "外文本資訊", "外文本").getMsgText()));
            }
            if (m_Doc.SelectNodes("//foreign-specification").Count > 0 && !(m_Doc.SelectSingleNode("//foreign-specification").InnerText.Equals("NA")) && !(m_Doc.SelectSingleNode("//foreign-specification").InnerText.Equals("後補")) && m_Doc.SelectNodes("//foreign-summary").Count < 1) {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040045", "外文本資訊").getMsgText()));
            }

            // The simplified-text pair is checked both ways like the foreign pair. A filled
            // summary needs a simplified-specification element, and a filled specification needs a
            // simplified-summary element.
            if (m_Doc.SelectNodes("//simplified-summary").Count > 0 && !(m_Doc.SelectSingleNode("//simplified-summary").InnerText.Equals("NA")) && !(m_Doc.SelectSingleNode("//simplified-summary").InnerText.Equals("後補")) && m_Doc.SelectNodes("//simplified-specification").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040046", "簡體字本資訊", "簡體字本").getMsgText()));
            }
            if (m_Doc.SelectNodes("//simplified-specification").Count > 0 && !(m_Doc.SelectSingleNode("//simplified-specification").InnerText.Equals("NA")) && !(m_Doc.SelectSingleNode("//simplified-specification").InnerText.Equals("後補")) && m_Doc.SelectNodes("//simplified-summary").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040045", "簡體字本", "簡體字本資訊").getMsgText()));
            }
        }

        /// <summary>
        /// 【說明書】檢查
        /// </summary>
        ///<date>2021/8/17</date>
        private void ValidSpec(string name)
        {
            // The required parts depend on name, and they are only required when neither a foreign
            // nor a simplified specification element exists. Any other name, or either
            // specification element being present, skips all checks.
            if (name.Equals("發明") && m_Doc.SelectNodes("//foreign-specification").Count < 1 && m_Doc.SelectNodes("//simplified-specification").Count < 1)
            {
                if (m_Doc.SelectNodes("//abstract01").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【發明摘要】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//description01").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【發明說明書】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//claims01").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【發明申請專利範圍】").getMsgText()));
                }
            }
            else if (name.Equals("新型") && m_Doc.SelectNodes("//foreign-specification").Count < 1 && m_Doc.SelectNodes("//simplified-specification").Count < 1)
            {
                // This type uses the 02 elements and also needs a drawing. So a 新型 document
                // missing everything gets four ER20040091 messages.
                if (m_Doc.SelectNodes("//abstract02").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【新型摘要】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//description02").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【新型說明書】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//claims02").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【新型申請專利範圍】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//drawing02").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【新型圖式】").getMsgText()));
                }
            }
            else if (name.Equals("設計") && m_Doc.SelectNodes("//foreign-specification").Count < 1 && m_Doc.SelectNodes("//simplified-specification").Count < 1)
            {
                // This type needs no abstract or claims, only the 03 description and drawing.
                if (m_Doc.SelectNodes("//description03").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【設計說明書】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//drawing03").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【設計圖式】").getMsgText()));
                }
            }
            else if (name.Equals("衍生設計") && m_Doc.SelectNodes("//foreign-specification").Count < 1 && m_Doc.SelectNodes("//simplified-specification").Count < 1)
            {
                // Same as the 設計 branch, but it checks the 04 elements.
                if (m_Doc.SelectNodes("//description04").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【衍生設計說明書】").getMsgText()));
                }
                if (m_Doc.SelectNodes("//drawing04").Count < 1)
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040091", "【衍生設計圖式】").getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【申報欄位】
        /// </summary>
        ///<date>2021/8/17</date>
        private void ValidDecl()
        {
            // The comparisons are to 是 and 否 exactly. So Y or N that ReplaceDeclaration has not
            // converted matches neither branch, and nothing is checked. Nothing is checked either
            // when conform-declaration is absent.
            if (m_Doc.SelectNodes("//conform-declaration").Count > 0)
            {
                // When the answer is 否, a declaration-public element must not appear.
                if (m_Doc.SelectSingleNode("//conform-declaration").InnerText.Equals("否"))
                {
                    if (m_Doc.SelectNodes("//declaration-public").Count > 0)
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040031").getMsgText()));
                    }
                        
                }
                else if (m_Doc.SelectSingleNode("//conform-declaration").InnerText.Equals("是"))
                {
                    // When the answer is 是 and declaration-public exists, both cdate and
                    // public-reason must exist. Missing either one raises ER20040015 once.
                    if (m_Doc.SelectNodes("//declaration-public").Count > 0)
                    {
                        if (m_Doc.SelectNodes("//cdate").Count < 1 || m_Doc.SelectNodes("//public-reason").Count < 1)
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040015").getMsgText()));
                        }
                    }
                    else
                    {
                        // When the answer is 是 and there is no declaration-public, neither cdate
                        // nor public-reason may appear. Having either one raises ER20040013.
                        if (m_Doc.SelectNodes("//cdate").Count > 0 || m_Doc.SelectNodes("//public-reason").Count > 0)
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040013").getMsgText()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 【設計居住地/本國配合】
        /// </summary>
        ///<date>2021/8/17</date>
        private void DesignValidCountryType()
        {

            XmlNodeList node = m_Doc.SelectNodes("//pcountry");
            foreach (XmlNode entry in node)
            {
                // Only the exact text TW中華民國 matches, and each matching pcountry element raises
                // its own ER20040093.
                if (entry.InnerText.Equals("TW中華民國"))
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040093").getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【原申請案號格式檢查】
        /// </summary>
        ///<date>2022/09/07</date>
        private void ValidReportdAppNum()
        {
            //<!--如是修正、訂正所依據之原申請案號引用原申請案件時才需填寫-->
            if(m_Doc.SelectSingleNode("//report-application-num") == null)
            {
                // Documents without the element have nothing to check.
                return;
            }
            //如果為後補 or NA 則不進行檢查判斷
            if(m_Doc.SelectSingleNode("//report-application-num").InnerText == "NA" || m_Doc.SelectSingleNode("//report-application-num").InnerText == "後補")
            {
                // Only the first report-application-num element's text decides this skip. The loop
                // below still checks every element.
                return;
            }
            // The text is read once and compared against each report number, with "" passed as the
            // default.
            var app_num_list = XMLUtil.GetOptionValue(m_Doc, "//application-num", "");
            foreach (XmlNode entry in m_Doc.SelectNodes("//report-application-num"))
            {
                // The report number must begin with the full application number. For example, with
                // application 112345678, report 1123456789 passes, while report 11234567 ends at i
                // = 8 and raises ER20040018. Empty report text is skipped, and so are application
                // numbers that are not 9 or 12 characters long.
                if (app_num_list.Length == 9 && entry.InnerText != "")
                {
                    for (int i = 0; i < 9; i++)
                    {
                        // The length test comes first so that a shorter report number ends the
                        // comparison instead of being indexed past its end. The break makes sure
                        // each element raises at most one message.
                        if (i >= entry.InnerText.Length || app_num_list[i] != entry.InnerText[i])
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040018", entry.InnerText, app_num_list).getMsgText()));
                            break;
                        }
                    }
                }
                else if (app_num_list.Length == 12 && entry.InnerText != "")
                {
                    // The same prefix rule applies to 12-character application numbers, but a
                    // mismatch raises ER20040019 instead of ER20040018.
                    for (int i = 0; i < 12; i++)
                    {
                        if (i >= entry.InnerText.Length || app_num_list[i] != entry.InnerText[i])
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040019", entry.InnerText, app_num_list).getMsgText()));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 【申請案號-專利類型比對】
        /// </summary>
        ///<date>2021/8/17</date>
        private void ValidTypeAppNum()
        {
            // Without type-of-patent there is nothing to compare, so the check ends before reading
            // the application number.
            if (m_Doc.SelectSingleNode("//type-of-patent") == null)
            {
                return;
            }
            var app_num_list = XMLUtil.GetOptionValue(m_Doc, "//application-num", "");
            // The application number needs more than four characters, so a number of exactly four
            // characters skips this check. Index 3 is the fourth character.
            if (app_num_list.Length > 4)
            {
                // 第4碼檢查
                switch (m_Doc.SelectSingleNode("//type-of-patent").InnerText) {
                    case "發明":
                        // For example, application 112200001 with type 發明 has '2' at index 3, so
                        // it raises ER20040023. Type text other than the three cases below is not
                        // checked.
                        if (app_num_list[3] != '1')
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040023", app_num_list, "發明").getMsgText()));
                        }
                        break;
                    case "新型":
                        if (app_num_list[3] != '2')
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040023", app_num_list, "新型").getMsgText()));
                        }
                        break;
                    case "設計":
                        if (app_num_list[3] != '3')
                        {
                            db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040023", app_num_list, "設計").getMsgText()));
                        }
                        break;
                }
            }
            // Index 9 is the tenth character, and it is only inspected when the number is longer
            // than 12 characters. An 'N' there raises ER20040090.
            if (app_num_list.Length > 12)
            {
                // 第10碼檢查
                if (app_num_list[9] == 'N')
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040090", app_num_list).getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【案由-國防/非國防檢查】
        /// </summary>
        ///<date>2021/8/17</date>
        private void VoildCaseCode()
        {
            // The case code is read once, and every certificate element is then compared against
            // it. So two certificate elements of 是 under 24060 give two messages.
            var node_casecode = XMLUtil.GetOptionValue(m_Doc, "//case-code", "");
            foreach (XmlNode entry in m_Doc.SelectNodes("//certificate"))
            {
                // A 是 certificate may not use case 24060, and a 否 certificate may not use 24062.
                // The last message argument names the answer that fits the case code. Any other
                // certificate text is ignored.
                if (entry.InnerText.Equals("是"))
                {
                    if (node_casecode.Equals("24060"))
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040043", node_casecode, "否").getMsgText()));
                    }
                }
                else if (entry.InnerText.Equals("否"))
                {
                    if (node_casecode.Equals("24062"))
                    {
                        db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040043", node_casecode, "是").getMsgText()));
                    } 
                }
            }
        }

        /// <summary>
        /// Unlike the other checks, this one stops processing. It throws when more than one
        /// case-code element exists, instead of reporting the problem through an event, so the
        /// caller receives the exception.
        /// </summary>
        private void VaildSameApply()
        {
            var case_codelist = m_Doc.SelectNodes("//case-code");
            if(case_codelist.Count > 1)
            {
                throw new Exception("轉檔失敗!!!\n填寫錯誤項目:填寫錯誤項目!!!\n【案由】\n請移除或修正!!!");
            }
        }

        /// <summary>
        /// 【申請聲明代碼】Y/N改為是/否
        /// </summary>
        private void ReplaceDeclaration()
        {
            // This rewrites m_Doc in place, so ValidDecl only sees Y or N as 是 or 否 if this method
            // runs first.
            ReplaceYesNo("//conform-declaration");
        }

        /// <summary>
        /// 【申請聲明代碼(公開類)】Y/N改為是/否
        /// </summary>
        private void ReplaceDeclarationPublic()
        {
            ReplaceYesNo("//declaration-public");
        }

        /// <summary>
        /// Every element matched by xPath is rewritten when its trimmed, upper-cased text is Y or
        /// N. Any other text is left as it is, untrimmed.
        /// </summary>
        private void ReplaceYesNo(string xPath)
        {
            foreach (XmlNode entry in m_Doc.SelectNodes(xPath))
            {
                // Trimming and upper-casing let " y " and "n" count as well. For example, " y "
                // becomes "Y" and is stored as 是.
                string code = entry.InnerText.Trim().ToUpper();
                if (code == "Y" || code == "N")
                {
                    // The whole inner text is replaced, so surrounding whitespace from the
                    // original value is dropped too.
                    entry.InnerText = code == "Y" ? "是" : "否";
                }
            }
        }

        /// <summary>
        /// 【摘要】文字後方空白移除
        /// </summary>
        private void ReplaceSummary()
        {
            // Only the closing text is trimmed, so rich-text markup inside the summary stays.
            foreach (XmlNode entry in m_Doc.SelectNodes("//tw-abstract-dtext | //en-abstract-dtext"))
            {
                // Only a final text node is trimmed. When the summary ends in an element, such as
                // markup, trailing whitespace before or inside that element is left alone.
                if (entry.LastChild != null && entry.LastChild.NodeType == XmlNodeType.Text)
                {
                    entry.LastChild.Value = entry.LastChild.Value.TrimEnd(' ', '\u3000', '\t', '\r', '\n');
                }
            }
        }

        /// <summary>
        /// 【對應之外國申請案】台日專利審查高速公路須有對應之外國申請案
        /// </summary>
        private void ValidPPHexamine()
        {
            // Only the presence of a foreign-applications element is required. Its content is not
            // checked.
            if (m_Doc.SelectNodes("//foreign-applications").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【對應之外國申請案】").getMsgText()));
            }
        }

        /// <summary>
        /// 【實體審查】加速、先行審查等須已申請或一併申請實體審查
        /// </summary>
        private void WithApplicationForSubstantiveExam()
        {
            // Only the exact value 否 is reported. A missing element produces the "" default and
            // passes, and so does any other text.
            if (XMLUtil.GetOptionValue(m_Doc, "//with-substantive-exam", "") == "否")
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040047", m_File.m_TwName_short).getMsgText()));
            }
        }

        /// <summary>
        /// 【再審查理由】
        /// </summary>
        private void WithReExam()
        {
            // Only the presence of a reason element is checked here, so NA or empty text passes,
            // unlike in VoildReason.
            if (m_Doc.SelectNodes("//reason").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【再審查理由】").getMsgText()));
            }
        }

        /// <summary>
        /// 【證書號】發明I、新型M、設計D加6位數字
        /// </summary>
        private void ValidCertificateNum()
        {
            foreach (XmlNode entry in m_Doc.SelectNodes("//certificate-num"))
            {
                // NA and 後補 are skipped. Anything else must be I, M or D followed by exactly six
                // ASCII digits. For example, "I123456" passes, while "I12345" or "i123456" raises
                // ER20040041 for that element.
                if (entry.InnerText != "NA" && entry.InnerText != "後補" && !Regex.IsMatch(entry.InnerText, "^[IMD][0-9]{6}$"))
                {
                    db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040041", entry.InnerText).getMsgText()));
                }
            }
        }

        /// <summary>
        /// 【遲交理由】
        /// </summary>
        private void VoildReason()
        {
            // A missing reason element raises ER20040066. When one exists, only the first
            // element's text is judged.
            if (m_Doc.SelectNodes("//reason").Count < 1)
            {
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【遲交理由】").getMsgText()));
            }
            else if (m_Doc.SelectSingleNode("//reason").InnerText == "NA" || m_Doc.SelectSingleNode("//reason").InnerText == "後補" || m_Doc.SelectSingleNode("//reason").InnerText == "")
            {
                // NA, 後補 and empty text count as unfilled and raise ER20040067. Text made of
                // spaces is not empty, so it passes.
                db.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040067", "【遲交理由】").getMsgText()));
            }
        }
    }
}
