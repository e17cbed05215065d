/*
 * Shows one announcement's title from a News XML node. If the user ticks the opt-out box and
 * confirms, it turns that announcement off in NewsList.xml next to the executable. The constructor
 * saves the node's sn attribute, and the OK click later matches News elements by it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace DalvaTec
{
    public partial class CheckNewsListForm : Form
    {
        string NewsListXMLPath = AppDomain.CurrentDomain.BaseDirectory + "NewsList.xml";
        string TITLE="";
        string NewsSN;
        string CreTime;
        public CheckNewsListForm(XmlNode NewsList,string CreateTime)
        {
            CreTime = CreateTime;
            // A node without an sn attribute or a TITLE child throws here, before the form is
            // built.
            NewsSN = NewsList.Attributes["sn"].Value;
            TITLE = NewsList.SelectSingleNode("TITLE").InnerText;
            
            InitializeComponent();

            // This must follow InitializeComponent, which creates MsgText.
            MsgText.Text = TITLE;
        }

        private void Checklink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://tiponet.syvebex.gov.tw/S045/RealTimeServlet");
        }


        private void Checklink_MouseHover(object sender, EventArgs e)
        {
            ToolTip ReferenceQues = new ToolTip();
            Point location = Checklink.Location;
            string text = "https://tiponet.syvebex.gov.tw/S045/RealTimeServlet";
            ReferenceQues.ToolTipTitle = "連結網址：";
            // The tip is placed 72 and 50 pixels from the link's top-left corner and disappears
            // after 4500 ms.
            ReferenceQues.Show(text, this, location.X + 72, location.Y + 50, 4500);
        }

        private void buttonyes_Click(object sender, EventArgs e)
        {
            // If the box is unchecked, the file is not read or written.
            if (CKCancelShowNews.Checked == true)
            {
                XmlDocument Noticedoc = new XmlDocument();
                Noticedoc.Load(NewsListXMLPath);

                XmlNodeList newslist = Noticedoc.SelectNodes("//News");
                foreach (XmlNode Faresult in newslist)
                {
                    string sn = Faresult.Attributes["sn"].Value;

                    // Every News element with a matching sn is switched off, including duplicates.
                    if (sn == NewsSN)
                    {
                        Faresult.SelectSingleNode("SHOW_NEWLIST").InnerText="0";
                    }
                }
                Noticedoc.Save(NewsListXMLPath);
            }
        }
    }
}
