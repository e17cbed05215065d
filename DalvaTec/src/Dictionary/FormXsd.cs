/*
 * Builds a table that maps keys to display text, then uses it to rewrite an array of text
 * fragments. The constructor fills the table from a fixed XML config file under the application
 * base directory, then from every node of an optional mapping file. findAndReplace passes each
 * fragment through find, joins the results and deletes a fixed set of phrases.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System;

namespace DalvaTec.Dictionary
{
    public class FormXsd
    {
        private Dictionary<string, string> FormXsdDict = new Dictionary<string, string>();

        public FormXsd(string mappingPath)
        {
            XmlDocument doc = new XmlDocument();
            string configPath = AppDomain.CurrentDomain.BaseDirectory + @"\Config\FormXsdDictionary.xml";

            try
            {
                doc.Load(configPath);
            }
            catch (Exception)
            {
                throw;
            }

            XmlNodeList tags = doc.SelectNodes("/Dictionary/Tag");
            foreach (XmlNode tag in tags)
            {
                // Each Tag needs a key attribute. A key that is already present makes Add throw,
                // which aborts construction.
                FormXsdDict.Add(tag.Attributes["key"].Value, tag.InnerText);
            }

            #region add Dictionary
            if (File.Exists(mappingPath))
            {
                XmlDocument mapping = new XmlDocument();
                mapping.Load(mappingPath);

                // Runs after the config entries, so a mapping name that repeats a config key
                // throws.
                AddEntries(mapping.DocumentElement);
            }
            #endregion
        }
        /// <summary>
        /// Walks the tree depth-first and maps each node's name attribute to its local name in 【】
        /// brackets. Every node, including the root, needs a unique name attribute or the exception
        /// propagates.
        /// </summary>
        private void AddEntries(XmlNode mapping)
        {
            try
            {
                this.FormXsdDict.Add(mapping.Attributes["name"].Value, "【" + mapping.LocalName + "】");

                foreach (XmlNode child in mapping.ChildNodes)
                {
                    AddEntries(child);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Strips commas and looks up the trimmed text. A miss or empty value returns the
        /// comma-stripped but untrimmed input: " Age," gives " Age" unless "Age" is a key.
        /// </summary>
        private string find(string entity)
        {
            entity = entity.Replace(",", "");

            string val;
            FormXsdDict.TryGetValue(entity.Trim(), out val);

            if (!string.IsNullOrEmpty(val))
            {
                return val;
            }
            else
            {
                return entity;
            }
        }

        public string findAndReplace(string[] tagNames)
        {
            string r = "";
            foreach (string item in tagNames)
            {
                // Results are joined with no separator.
                r += find(item);
            }

            if (!string.IsNullOrEmpty(r))
            {
                r = r.Replace("根據其資料型別", "");
                r = r.Replace("，數值無效-", "");
                r = r.Replace("Pattern條件約束失敗", "");
                r = r.Replace("Enumeration條件約束失敗", "");
                r = r.Replace("實際長度小於Minlength的值", "");
                r = r.Replace("實際長度大於Maxlength的值", "");
                r = r.Replace("MaxInclusive條件約束失敗", "");
                r = r.Replace("MinInclusive條件約束失敗", "");
                r = r.Replace("字串不是有效的Integer值", "");
                // Unlike the other phrases, this one is swapped for a longer message instead of
                // being deleted.
                r = r.Replace("無法包含子項目", "請確認輸入的文字或空白不允許有文字樣式。例如：粗體、斜體。");
                r = r.Replace("因為父項目的內容模型為純文字", "");
                #region RichText
                // Removes short tag names that are followed by a full-width comma.
                r = r.Replace("b，", "");
                r = r.Replace("u，", "");
                r = r.Replace("s，", "");
                r = r.Replace("sup，", "");
                r = r.Replace("sub，", "");
                #endregion
            }

            return r;
        }
    }
}
