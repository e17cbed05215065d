/*
 * Turns a validation error message into a mapped message. The quoted value after "'，數值 '" is cut
 * out, the remaining words are looked up through FormXsd for the given mapping, and placeholders
 * in the result are filled with that value.
 */
using System;
using DalvaTec.Dictionary;

namespace DalvaTec.Validator
{
    public class Translator
    {
        public static string Translate(string errorMessage, string mapping)
        {
            //2013/12/26 增加提示錯誤的值
            string errorContent = GetContent(errorMessage);
            // Keeps the quoted value out of the word lookup; when there is no value, this removes
            // any empty '' pair.
            errorMessage = errorMessage.Replace("'" + errorContent + "'", "");

            char[] delimiterChars = { ' ', '。', '–', '\'', '/' };
            string[] words = errorMessage.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            FormXsd fx = new FormXsd(mapping);
            string message = fx.findAndReplace(words).TrimEnd();
            fx = null;

            if (!string.IsNullOrEmpty(message))
            {

                // Long values are cut to their first 30 characters plus "…".
                if (errorContent.Length > 30)
                {
                    errorContent = errorContent.Substring(0, 30) + "…";
                }
                message = message.Replace("###項目無效###", "內容「" + errorContent + "」錯誤。");
                message = message.Replace("###元素無效###", "內容「" + errorContent + "」錯誤。");
                message = message.Replace("，可能的項目應為：img", "請插入JPG圖檔!");
                message = message.Replace("，可能的項目應為：figure", "請插入JPG圖檔!");
                return message;
            }
            // When FormXsd yields nothing, the message without the quoted value is returned.
            return errorMessage;
        }
        private static string GetContent(string msg)
        {
            string content = "";
            if (msg.Contains("'，數值 '"))
            {
                // The offset 6 is the length of "'，數值 '", so "…'，數值 'abc'…" gives "abc", ending at
                // the next quote.
                content = msg.Substring(msg.IndexOf("'，數值 '") + 6);
                content = content.Remove(content.IndexOf("'"));
            }
            return content;
        }
    }
}
