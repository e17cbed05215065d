/*
 * Validates one loaded document in two phases and reports the results through events. First it
 * checks a copy of the document against the schema chosen for its root element, translating and
 * filtering each schema message before raising it as an error. Then it runs a relation-level
 * content check and relays that checker's errors and warnings. Each phase is bracketed by started
 * and ended events.
 */
using System.Xml;
using System.Xml.Schema;
using log4net;
using log4net.Config;
using System.IO;
using System.Text.RegularExpressions;
using DalvaTec.Service;
using DalvaTec.Util;
using System;

namespace DalvaTec.Validator
{
    public class Validator_XML
    {
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");
        private File045 m_File;
        private XmlDocument m_Doc;
        private string m_MappingPath;

        public event ValidErrorEventHandler validError;

        public event ValidStartedEventHandler validStarted;

        public event ValidEndedEventHandler validEnded;

        public event ValidWarnEventHandler validWarn;

        public Validator_XML(File045 file045)
        {
            // Loads log4net settings from the application configuration each time a validator is
            // built.
            XmlConfigurator.Configure();
            this.m_File = file045;
            this.m_Doc = file045.m_Doc;
            this.m_MappingPath = file045.m_MappingPath;
        }

        public void Valid()
        {
            XmlReaderSettings xmlSetting = new XmlReaderSettings();
            xmlSetting.ValidationType = ValidationType.Schema;
            // Warnings go to the same handler as errors, so they pass through the same translation
            // and filter and are raised as errors.
            xmlSetting.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;
            xmlSetting.ConformanceLevel = ConformanceLevel.Fragment;
            xmlSetting.ValidationEventHandler += onXMLValidError;

            XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
            xmlSchemaSet.Add(null, File045.XsdFull(this.m_Doc.DocumentElement.LocalName));
            xmlSetting.Schemas = xmlSchemaSet;

            XmlDocument xmlDoc = new XmlDocument();
            // Reparsing InnerXml gives an independent copy, so the attribute removal below does
            // not alter m_Doc.
            xmlDoc.LoadXml(this.m_Doc.InnerXml);
            if (xmlDoc.DocumentElement.SelectNodes("check-list").Count > 0)
            {
                // Only the first check-list child of the root is cleaned, even if several exist.
                XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("check-list");
                this.ProcessRemoveSeq(node);
            }

            using (Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlDoc.InnerXml)))
            {
                using (XmlReader xmlReader = XmlReader.Create(stream, xmlSetting))
                {
                    if (this.validStarted != null)
                    {
                        validStarted(this, new Args_ValidEvent(m_File.m_TwName_short + "欄位格式驗證開始："));
                    }
                    // Reading to the end drives the validation. Schema problems are reported
                    // through onXMLValidError as they are met, rather than being thrown.
                    while (xmlReader.Read())
                    {
                    }
                }
            }

            if (this.validEnded != null)
            {
                this.validEnded(this, new Args_ValidEvent(this.m_File.m_TwName_short + "欄位格式驗證"));
            }

            if (this.validStarted != null)
            {
                this.validStarted(this, new Args_ValidEvent(this.m_File.m_TwName_short + "欄位內容驗證開始："));
            }
            // This checker's error and warning events are re-raised with this object as the
            // sender.
            Validator_XMLRelation validator_XMLRelation = new Validator_XMLRelation(this.m_File);
            validator_XMLRelation.validError += new ValidErrorEventHandler(this.onValidError);
            validator_XMLRelation.validWarn += new ValidWarnEventHandler(this.onValidWarn);
            validator_XMLRelation.Valid();
            validator_XMLRelation = null;
            if (this.validEnded != null)
            {
                this.validEnded(this, new Args_ValidEvent(this.m_File.m_TwName_short + "欄位內容驗證"));
            }
        }

        private void onXMLValidError(object sender, ValidationEventArgs args)
        {
            string transMsg= Translator.Translate(args.Message, this.m_MappingPath);

            // A message is dropped when its translation contains the marker text, or when the raw
            // message has NA or na as a standalone token. For example, "value NA" is dropped, but
            // "NAME" is kept because letters follow the NA.
            if (transMsg.IndexOf("後補", 0) < 0 && !Regex.IsMatch(args.Message, @"(?<![A-Za-z])(?:NA|na)(?![A-Za-z])"))
            {
                Args_ValidEvent e = new Args_ValidEvent(Translator.Translate(args.Message, this.m_MappingPath));
                if (this.validError != null)
                {
                    this.validError(this, e);
                }
            }
        }

        private void onValidError(object sender, Args_ValidEvent args)
        {
            if (this.validError != null)
            {
                this.validError(this, new Args_ValidEvent(args.m_Message));
            }
        }

        private void onValidWarn(object sender, Args_ValidEvent args)
        {
            if (this.validWarn != null)
            {
                this.validWarn(this, new Args_ValidEvent(args.m_Message));
            }
        }

        private void ProcessRemoveSeq(XmlNode node)
        {
            XMLUtil.RemoveAttribute(node, "list-seq");
            if (node.HasChildNodes)
            {
                this.ProcessRemoveSeq(node, 0);
            }
        }

        /// <summary>
        /// Removes the attribute from this node and every descendant, depth first. The level
        /// argument counts depth below the check-list.
        /// </summary>
        private void ProcessRemoveSeq(XmlNode node, int level)
        {
            XMLUtil.RemoveAttribute(node, "list-seq");

            foreach (XmlNode child in node.ChildNodes)
            {
                this.ProcessRemoveSeq(child, level+1);
            }
        }
    }
}
