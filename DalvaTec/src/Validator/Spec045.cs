/*
 * Holds one specification of a case: its spec code, the DTD and XSL names chosen by the XSL type,
 * and the File045 objects that belong to it. FindXmlViaAppCode and CheckAllXml consult
 * m_getSpecXml, a per-app-code flag. That flag decides whether a file's own XML is used or an
 * empty root element named after the XSL is returned instead. Disposing releases every file and
 * drops the list.
 */
using System;
using System.Collections.Generic;
using DalvaTec.Service;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Dictionary;
using DalvaTec.Util;
using System.Windows.Forms;

namespace DalvaTec.Validator
{
    public class Spec045 : IDisposable
    {
        public Spec045(string appCode, string xslType)
        {
            // Only the part before the first underscore is kept, so "A0101_x" gives the spec code
            // "A0101".
            string[] appCodes = appCode.Split('_');
            m_SpecCode = appCodes[0];
            m_XslType = xslType;

            // Types "01" to "04" set both names; any other value leaves m_DtdName and m_XslName
            // null.
            if (xslType.Equals("01"))
            {
                m_DtdName = "invention-specification";
                m_XslName = "invention-specification";
            }
            if (xslType.Equals("02"))
            {
                m_DtdName = "utility-model-specification";
                m_XslName = "utility-specification";
            }
            if (xslType.Equals("03") || xslType.Equals("04"))
            {
                m_DtdName = "design-specification";
                m_XslName = "design-specification";
            }
        }
        #region Method
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Files != null)
                {
                    foreach (File045 file045 in m_Files)
                    {
                        file045.Dispose(true);
                    }
                    m_Files.Clear();
                    m_Files = null;
                }
            }
        }
        /// <summary>
        /// Two files with short names A and B give "【A】【B】"; an empty list gives "".
        /// </summary>
        public string GetNames()
        {
            string names = "";
            foreach (File045 file045 in m_Files)
            {
                names += "【" + file045.m_TwName_short + "】";
            }
            return names;
        }
        /// <summary>
        /// Returns the XML of the first file with this app code that is flagged. A matching file
        /// with an empty document short-circuits to an empty element, such as
        /// "&lt;design-specification&gt;&lt;/design-specification&gt;" for types 03 and 04. The
        /// same empty element is returned when nothing matches.
        /// </summary>
        public string FindXmlViaAppCode(string appCode)
        {
            foreach (File045 file045 in m_Files)
            {
                if (file045.m_Doc.OuterXml == "" && file045.m_AppCode.Equals(appCode))
                {
                    return "<" + m_XslName + "></" + m_XslName + ">";
                }
                // An appCode that was never registered in m_getSpecXml counts as not
                // flagged.
                if (file045.m_AppCode.Equals(appCode) && m_getSpecXml.ContainsKey(appCode) && m_getSpecXml[appCode])
                {
                    return file045.m_Doc.OuterXml;
                }
            }
            return "<" + m_XslName + "></" + m_XslName + ">";
        }
        /// <summary>
        /// True when at least one file has non-empty XML and its app code is flagged true in
        /// m_getSpecXml.
        /// </summary>
        public bool CheckAllXml()
        {
            bool xmlResult = false;
            foreach (File045 file045 in m_Files)
            {
                if (file045.m_Doc.OuterXml != "" && m_getSpecXml.ContainsKey(file045.m_AppCode) && m_getSpecXml[file045.m_AppCode])
                {
                    xmlResult = true;
                }
            }
            return xmlResult;
        }
        /// <summary>
        /// Returns the first file with the app code, or null if none has it.
        /// </summary>
        public File045 FindViaAppCode(string appCode)
        {
            foreach (File045 file045 in m_Files)
            {
                if (file045.m_AppCode.Equals(appCode))
                {
                    return file045;
                }
            }
            return null;
        }
        #endregion
        #region Field
        public string m_DtdName;
        public string m_XslName;
        public string m_SpecCode;
        public string m_XslType;
        /// <summary>
        /// Maps an app code to whether that file's XML is to be used by FindXmlViaAppCode and
        /// CheckAllXml.
        /// </summary>
        public Dictionary<string, bool> m_getSpecXml = new Dictionary<string, bool>();
        public List<File045> m_Files = new List<File045>();
        #endregion
    }
}
