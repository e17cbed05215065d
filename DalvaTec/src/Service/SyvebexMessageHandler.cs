/*
 * Builds display messages from two key=value files in the application directory. MessageCode.txt
 * maps a message code to a reference id, and MessageContent.txt maps that id plus ".TEXT",
 * ".COLOR" or ".URL" to message fragments, colors and a link. getSyvebexMessage reloads both files
 * on every call and fills a SyvebexMessage. showMsgInBox then writes its fragments into a
 * RichTextBox in matching colors, optionally appends "[code]", and shows or hides a settings link.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DalvaTec.Service  
{
    public static class SyvebexMessageHandler
    {
        private static Hashtable msgCodeRes = null;
        private static Hashtable msgContentRes = null;
        private static string msgCodeConf = AppDomain.CurrentDomain.BaseDirectory + "MessageCode.txt";
        private static string msgContentConf = AppDomain.CurrentDomain.BaseDirectory + "MessageContent.txt";
        public static Hashtable fileToHashtable(String fileName)
        {
            Hashtable output = new Hashtable();
            if (File.Exists(fileName) == false)
            {
                // A missing file gives an empty table, so lookups on it return null rather than
                // throwing.
                return output;
            }

            string[] lines = File.ReadAllLines(fileName);

            foreach (string line in lines)
            {
                // Lines starting with '#' are skipped, but only a '#' in the first column counts.
                // Each line splits at its first '=', so values may contain '=': "E01 = a=b" gives
                // key E01 and value a=b.
                if (!line.StartsWith("#") && line.IndexOf('=') >= 0)
                {
                    string key = line.Substring(0, line.IndexOf('=')).Trim();
                    string value = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (key.Length > 0)
                    {
                        // Hashtable.Add throws ArgumentException on a repeated key, so a duplicate
                        // line fails the whole load.
                        output.Add(key, value);
                    }
                }
            }

            return output;
        }

        public static SyvebexMessage getSyvebexMessageINFO(string msgCode, params string[] param)
        {
            // Info messages hide the code; error messages, built by the next method, show it.
            return getSyvebexMessage(msgCode,false,true,param);
        }
        
        public static SyvebexMessage getSyvebexMessageERROR(string msgCode, params string[] param)
        {
            return getSyvebexMessage(msgCode, true, true, param);
        }

        public static SyvebexMessage getSyvebexMessage(string msgCode,bool showCode,bool displayMsg ,params string[] param)
        {
            //存取全域變數
            msgCodeRes = fileToHashtable(msgCodeConf);
            msgContentRes = fileToHashtable(msgContentConf);

            string msgRefId = (string)msgCodeRes[msgCode];
            SyvebexMessage output = new SyvebexMessage();

            output.setDispalyMsg(displayMsg);
            output.setShowMsgCode(showCode);
            output.setShowUrl(false);

            output.setMsgCode(msgCode);
            // An unknown code returns a message with only the code set. Its getMsgText then
            // returns "[code]" whatever showCode is, because no texts exist.
            if (msgRefId == null || msgRefId.Length == 0)
            {
                return output;
            }

            //message text
            string pattern = (string)msgContentRes[msgRefId + ".TEXT"];
            if (pattern != null)
            {
                // Parameters fill the {0}, {1} placeholders first; then '|' splits the fragments,
                // and each is trimmed before literal \n pairs become newlines. "Bad {0}|see {1}\n"
                // with A and B gives "Bad A" and "see B" followed by a newline. Fewer parameters
                // than placeholders throws FormatException.
                pattern = string.Format(pattern, param);
                var texts = pattern.Split('|');
                output.setMsgTexts(texts.Select(s => s.Trim().Replace("\\n","\n")).ToArray());
            }
            output.setRefId(msgRefId);

            //color
            string clstr = (string)msgContentRes[msgRefId + ".COLOR"];
            if (clstr != null)
            {
                // Colors pair with text fragments by position. showMsgInBox indexes colors per
                // fragment, so a COLOR entry with fewer items than TEXT throws there.
                var colors = clstr.Split('|');
                output.setColor(colors.Select(s => s.Trim()).ToArray());
            }
            output.setUrl((string)msgContentRes[msgRefId + ".URL"]);
            // Any URL entry, even one with an empty value, turns the settings link on.
            if ((string)msgContentRes[msgRefId + ".URL"] != null)
            {
                output.setShowUrl(true);
            }
            return output;
        }
    }
    public class SyvebexMessage
    {
        private string[] msgText;
        private string msgCode;
        private string refId;
        /// <summary>
        /// Starts empty, so getMsgText returns an empty string when neither texts nor a code were
        /// set.
        /// </summary>
        private String msgCodeText = "";
        private Color[] color;
        public string url;
        private bool displayMsg;
        private bool showMsgCode;
        public bool ShowUrl;

        public void setMsgTexts(string[] msgText)
        {
            this.msgText = msgText;
        }

        public string[] getMsgTexts()
        {
            return this.msgText;
        }

        /// <summary>
        /// Returns only the first fragment plus the code text. Fragments A and B, code E1 and
        /// showMsgCode true give "A[E1]".
        /// </summary>
        public string getMsgText()
        {
            if (this.msgText != null && this.msgText.Length > 0)
            {
                return this.msgText[0] + this.getMsgCodeText();
            } else
            {
                return this.msgCodeText;
            }
        }

        public void setMsgCode(string msgCode)
        {
            this.msgCode = msgCode;
            this.msgCodeText = "[" + msgCode + "]";
        }

        private string getMsgCodeText()
        {
            if (!showMsgCode)
            {
                return "";
            } else
            {
                return this.msgCodeText;
            }
        }
        public string getMsgCode()
        {
            return this.msgCode;
        }

        public void setRefId(string refId)
        {
            this.refId = refId;
        }

        public string getRefId()
        {
            if (this.refId != null)
            {
                return this.refId;
            } else
            {
                return "";
            }
        }

        public void setColor(string[] color)
        {
            this.color = new Color[color.Length];

            for (int n = 0; n < color.Length; n++)
            {
                string clsStr = color[n];
                Color cls;
                // Color names match case-insensitively; anything other than Black or Red becomes
                // black.
                if ("Black".Equals(clsStr, StringComparison.OrdinalIgnoreCase))
                {
                    cls = Color.Black;
                }
                else if ("Red".Equals(clsStr, StringComparison.OrdinalIgnoreCase))
                {
                    cls = Color.Red;
                }
                else
                {
                    cls = Color.Black;
                }

                this.color[n] = cls;
            }
        }

        public Color[] getColor()
        {
            if (this.color != null)
            {
                return this.color;
            }
            else
            {
                return new Color[0];
            }
        }
        public void setUrl(string url)
        {
            this.url = url;
        }
        public void setDispalyMsg(bool displayMsg)
        {
            this.displayMsg = displayMsg;
        }
        public bool getDisplayMsg()
        {
            return this.displayMsg;
        }

        public void setShowMsgCode(bool showMsgCode)
        {
            this.showMsgCode = showMsgCode;
        }
        public void setShowUrl(bool ShowUrl)//是否顯示連結至必要性設定
        {
            this.ShowUrl = ShowUrl;
        }
        public bool getShowMsgCode()
        {
            return this.showMsgCode;
        }

        /// <summary>
        /// Each fragment is inserted at the current caret through SelectedText, in the color set
        /// just before it. getDisplayMsg is not consulted here.
        /// </summary>
        public void showMsgInBox(RichTextBox textBox, LinkLabel SettingLink)
        {
            for (int i = 0; this.msgText != null && i < this.msgText.Length; i++)
            {
                if (color != null)
                {
                    textBox.SelectionColor = color[i];
                }

                textBox.SelectedText = msgText[i];
            }

            if (showMsgCode)
            {
                textBox.SelectionColor = Color.Black;
                textBox.SelectedText = this.getMsgCodeText();
            }

            if (ShowUrl)
            {
                SettingLink.Visible = true;
            }
            else
            {
                SettingLink.Visible = false;
            }
        }
    }
}
