/*
 * Checks a form document against occurrence rules read from an XSD chosen by the document's root
 * name. A recursive walk of the schema's element tree first compares each element's count with its
 * minOccurs and maxOccurs under every matching parent in the document. Then every xs:choice group
 * is checked for how many of its alternatives are filled. Results go out as events: started, one
 * error per violation, then ended. Values containing 後補, NA or na suppress most occurrence errors.
 * An exception during loading or checking becomes a single ER20040201 error, and ended still fires
 * afterward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DalvaTec.Service;
using System.Web.Services;
using System.Threading;



namespace DalvaTec.Validator
{
    public class Validator_XMLSeq
    {
        private ValidErrorEventHandler validErrorHandler;
        /// <summary>
        /// Same compare-and-swap retry pattern as the other two events: combine or remove, then
        /// retry if another thread replaced the list first.
        /// </summary>
        public event ValidErrorEventHandler validError
        {
            add
            {
                ValidErrorEventHandler handler = validErrorHandler;
                ValidErrorEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidErrorEventHandler newHandler = (ValidErrorEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange(ref validErrorHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                ValidErrorEventHandler handler = validErrorHandler;
                ValidErrorEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidErrorEventHandler newHandler = (ValidErrorEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange(ref validErrorHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }


        private ValidStartedEventHandler validStartedHandler;

        public event ValidStartedEventHandler validStarted
        {
            add
            {
                ValidStartedEventHandler handler = validStartedHandler;
                ValidStartedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidStartedEventHandler newHandler = (ValidStartedEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange(ref validStartedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                ValidStartedEventHandler handler = validStartedHandler;
                ValidStartedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidStartedEventHandler newHandler = (ValidStartedEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange(ref validStartedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        private ValidEndedEventHandler validEndedHandler;

        public event ValidEndedEventHandler validEnded
        {
            add
            {
                ValidEndedEventHandler handler = validEndedHandler;
                ValidEndedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidEndedEventHandler newHandler = (ValidEndedEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange(ref validEndedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                ValidEndedEventHandler handler = validEndedHandler;
                ValidEndedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidEndedEventHandler newHandler = (ValidEndedEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange(ref validEndedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        /// <summary>
        /// Takes the document and the mapping path from the file; Translator uses the mapping path
        /// to turn paths into readable names in messages.
        /// </summary>
        public Validator_XMLSeq(File045 p045)
        {
            m_File = p045;
            m_Doc = p045.m_Doc;
            m_MappingPath = p045.m_MappingPath;
        }
        /// <summary>
        /// Order matters: started, then occurrence rules, then choice rules, then ended. An
        /// exception in ValidOccurs skips ValidChoice, because control jumps to the catch.
        /// </summary>
        public void Valid()
        {
            if (validStartedHandler != null)
                validStartedHandler(this, new Args_ValidEvent(m_File.m_TwName_short + "表單結構驗證開始："));

            try
            {
                XmlDocument xsdDoc = new XmlDocument();
                xsdDoc.Load(File045.XsdSeqFull(m_Doc.DocumentElement.LocalName));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xsdDoc.NameTable);
                nsmgr.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");

                // The first top-level xs:element is taken as the root. Starting from the path /
                // makes the first element's path //name, so it matches that name at any depth.
                XmlNode RootXsdElement = xsdDoc.SelectSingleNode("/xs:schema/xs:element", nsmgr);
                ValidOccurs(RootXsdElement, "/");
                ValidChoice(xsdDoc);

                nsmgr = null;
                xsdDoc = null;
            }
            catch (Exception exc) { validErrorHandler(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040201", exc.Message).getMsgText())); }

            if (validEndedHandler != null)
                validEndedHandler(this, new Args_ValidEvent(m_File.m_TwName_short + "表單結構驗證"));
        }

        /// <summary>
        /// Every xs:choice anywhere in the schema is checked against every document node at its
        /// parent element path. min and max default to 1, as in XSD.
        /// </summary>
        private void ValidChoice(XmlDocument xsdDoc)
        {
            XmlNodeList choices = GetRuleChoices(xsdDoc);
            foreach (XmlNode choice in choices)
            {
                int min = ChoiceMinOccurs(choice), max = ChoiceMaxOccurs(choice);
                XmlNodeList parentDocNodes = GetDocParentNodes(choice);
                foreach (XmlNode parentDocNode in parentDocNodes)
                {
                    CheckMustChoice(parentDocNode, choice.ChildNodes, min, max);
                }
            }
        }

        /// <summary>
        /// Joins the name attributes of the choice's children with spaces, for example "a b c", for
        /// use in the message.
        /// </summary>
        private string GetElementNameSP(XmlNode choice)
        {
            string rtn = "";
            foreach (XmlNode ch in choice.ChildNodes)
            {
                rtn += " " + ch.Attributes["name"].Value;
            }
            return rtn.Trim();
        }

        /// <summary>
        /// Counts how many distinct alternatives appear at least once under the parent; repeats of
        /// one alternative count once. If any present alternative's first occurrence contains 後補,
        /// NA or na as a substring, the error is suppressed. Example: min=max=1 with both a and b
        /// present gives a count of 2, which is an error unless either holds a placeholder.
        /// </summary>
        private void CheckMustChoice(XmlNode parentDocNode, XmlNodeList xmlNodeList, int min, int max)
        {
            int count = 0;
            string ss = string.Empty;
            bool isCheck = true;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                if (parentDocNode.SelectNodes(xmlNode.Attributes["name"].Value).Count > 0)
                {
                    count++;
                    ss = parentDocNode.SelectSingleNode(xmlNode.Attributes["name"].Value).InnerText;
                    if (ss.IndexOf("後補") != -1 || ss.IndexOf("NA") != -1 || ss.IndexOf("na") != -1)
                    {
                        isCheck = false;
                    }
                }
            }
            if (count < min || count > max)
            { // 檢查不過
                if (isCheck)
                {
                    // When min equals max, the message asks for exactly that many alternatives;
                    // otherwise it states the allowed range.
                    if (min == max)
                    {
                        validErrorHandler(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040200",
                            Translator.Translate(parentDocNode.LocalName + " 的 " + GetElementNameSP(xmlNodeList[0].ParentNode), m_MappingPath)
                                     + "應擇" + NumberFormatter.Format("Ln", min) + "填寫。").getMsgText()));
                    }
                    else
                    {
                        validErrorHandler(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040200",
                            Translator.Translate(parentDocNode.LocalName + " 的 " + GetElementNameSP(xmlNodeList[0].ParentNode), m_MappingPath)
                                     + "應選擇" + NumberFormatter.Format("Ln", min) + "至" + NumberFormatter.Format("Ln", max) + "項填寫。").getMsgText()));
                    }
                }
            }
        }

        private XmlNodeList GetDocParentNodes(XmlNode choice)
        {
            return m_Doc.SelectNodes(GetChoiceParentPath(choice));
        }

        /// <summary>
        /// Walks up from the choice to just below the document node, prepending only xs:element
        /// names; complexType and sequence levels are skipped. Example: schema/element
        /// form/complexType/sequence/element item/complexType/choice gives /form/item.
        /// </summary>
        private string GetChoiceParentPath(XmlNode choice)
        {
            string rtn = "";
            for (XmlNode tmp = choice.ParentNode; tmp.ParentNode != null; tmp = tmp.ParentNode)
            {
                if (tmp.LocalName.Equals("element"))
                {
                    rtn = "/" + tmp.Attributes["name"].Value + rtn;
                }
            }
            return rtn;
        }

        private int ChoiceMinOccurs(XmlNode choice)
        {
            if (choice.Attributes["minOccurs"] != null)
            {
                return Convert.ToInt32(choice.Attributes["minOccurs"].Value);
            }
            else
            {
                return 1;
            }
        }

        private int ChoiceMaxOccurs(XmlNode choice)
        {
            if (choice.Attributes["maxOccurs"] != null)
            {
                return ConvertMaxOccurs(choice.Attributes["maxOccurs"].Value);
            }
            else
            {
                return 1;
            }
        }

        private XmlNodeList GetRuleChoices(XmlDocument xsdDoc)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xsdDoc.NameTable);
            nsmgr.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
            return xsdDoc.SelectNodes("//xs:choice", nsmgr);
        }

        /// <summary>
        /// Recurses over every schema node, but the path grows only at xs:element nodes;
        /// complexType, sequence and choice pass the path through unchanged. The parents are
        /// selected with the path before this element's name is appended. Elements inside a choice
        /// get min 0, because ValidChoice checks those.
        /// </summary>
        private void ValidOccurs(XmlNode elementNode, string htmlPath)
        {
            string eleName = htmlPath;
            if (elementNode.LocalName.Equals("element"))
            {

                XmlNodeList parentNodes = m_Doc.SelectNodes(eleName);

                eleName += "/" + elementNode.Attributes["name"].Value;

                int min = 1, max = 1;
                string ss = string.Empty;

                if (elementNode.Attributes["minOccurs"] != null)
                {
                    min = Convert.ToInt32(elementNode.Attributes["minOccurs"].Value);
                }

                if (elementNode.ParentNode.LocalName.Equals("choice"))
                { //若 element 在 choice 內，則最少是顯示 0 次
                    min = 0;
                }

                if (elementNode.Attributes["maxOccurs"] != null)
                {
                    max = ConvertMaxOccurs(elementNode.Attributes["maxOccurs"].Value);
                }

                // When some parent lacks enough children, the first node at the full path is read.
                // If none exists, ss is empty and the error is always raised.
                if (!CheckMin(parentNodes, elementNode.Attributes["name"].Value, min))
                {
                    ss = m_Doc.SelectSingleNode(eleName) != null ? m_Doc.SelectSingleNode(eleName).InnerText : string.Empty;
                    if (ss.IndexOf("後補") == -1 && ss.IndexOf("NA") == -1 && ss.IndexOf("na") == -1)
                        validErrorHandler(this, new Args_ValidEvent(Translator.Translate(eleName, m_MappingPath) + "為必填項目。"));
                }
                // The error is skipped when the first node at the full path holds a placeholder.
                if (!CheckMax(parentNodes, elementNode.Attributes["name"].Value, max))
                {
                    ss = m_Doc.SelectSingleNode(eleName).InnerText;
                    if (ss.IndexOf("後補") == -1 && ss.IndexOf("NA") == -1 && ss.IndexOf("na") == -1)
                        validErrorHandler(this, new Args_ValidEvent(Translator.Translate(eleName, m_MappingPath) + "最多只能有" + max + "個項目。"));
                }
            }
            foreach (XmlNode childNode in elementNode.ChildNodes)
            {
                ValidOccurs(childNode, eleName);
            }
        }

        /// <summary>
        /// Fails as soon as any one parent has fewer than min children. If there are no parents,
        /// the check passes.
        /// </summary>
        private bool CheckMin(XmlNodeList parentNodes, string pPath, int min)
        {
            foreach (XmlNode parentNode in parentNodes)
            {
                if (parentNode.SelectNodes(pPath).Count < min)
                {
                    return false;
                }
            }
            return true;
        }

        private bool CheckMax(XmlNodeList parentNodes, string pPath, int max)
        {
            foreach (XmlNode parentNode in parentNodes)
            {
                if (parentNode.SelectNodes(pPath).Count > max)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// unbounded becomes 9999, so at most 9999 occurrences are allowed. Numbers convert as
        /// written, for example 3 becomes 3; other text throws FormatException, which Valid
        /// catches.
        /// </summary>
        private int ConvertMaxOccurs(string p)
        {
            if (p.ToLower().Equals("unbounded"))
                return 9999;
            else
                return Convert.ToInt32(p);
        }
        private File045 m_File;
        private System.Xml.XmlDocument m_Doc;
        private string m_MappingPath;
    }
}
