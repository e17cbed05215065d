/*
 * Builds a fixed-size error dialog in its constructor from a message looked up by code through
 * SyvebexMessageHandler. When the message has formatted texts, it renders itself into the text box
 * and help link; otherwise its plain text is shown and the link is hidden.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DalvaTec.Service;

namespace DalvaTec
{
    /// <summary>
    /// 錯誤訊息視窗: the text, colours and help link of a message code (MessageCode.txt / MessageContent.txt,
    /// through SyvebexMessageHandler), with the code itself.
    /// </summary>
    public class ErrorWin2 : Form
    {
        private readonly SyvebexMessage message;
        private readonly RichTextBox rtbMsg = new RichTextBox { ReadOnly = true, BorderStyle = BorderStyle.None, Dock = DockStyle.Fill, BackColor = SystemColors.Control };
        private readonly LinkLabel linkUrl = new LinkLabel { Dock = DockStyle.Bottom, Height = 22, Text = "說明" };
        private readonly Button btnOK = new Button { Text = "確定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        public ErrorWin2(string msgCode, params string[] param)
        {
            message = SyvebexMessageHandler.getSyvebexMessageERROR(msgCode, param);
            Text = "錯誤訊息";
            ClientSize = new Size(420, 150);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // The Fill control is added first because WinForms docks from the last-added control
            // backwards: btnOK takes the bottom edge, linkUrl sits above it, and rtbMsg fills the
            // rest.
            Controls.Add(rtbMsg);
            Controls.Add(linkUrl);
            Controls.Add(btnOK);
            // With btnOK's DialogResult set to OK, pressing Enter closes the dialog with that
            // result.
            AcceptButton = btnOK;
            if (message.getMsgTexts() != null)
                message.showMsgInBox(rtbMsg, linkUrl);
            else
            {
                rtbMsg.Text = message.getMsgText();
                linkUrl.Visible = false;
            }
            linkUrl.LinkClicked += (s, e) => Process.Start(message.url);
        }

        /// <summary>The text of the help link.</summary>
        public void changeLink(string linkText)
        {
            linkUrl.Text = linkText;
        }
    }
}
