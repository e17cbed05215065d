/*
 * Shows the EATM payment page in an embedded browser and watches for the return page. EPay2TcbBank
 * turns RequestForm into XML, Base64-encodes it into an HTML template together with the bank URL,
 * writes the page to the application folder and loads it. webBrowser1_DocumentCompleted then
 * detects the page whose URL equals RequestForm.RsURL, asks that page for its state and closes the
 * dialog on success. The exeCompleted flag links these steps to FormClosing, which asks for
 * confirmation while no result page has loaded.
 */
using Fees.EATM;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Fees
{
    public partial class EATMReview : Form
    {
        private EATMRequestForm requestForm;

        public EATMRequestForm RequestForm
        {
            get { return requestForm; }
            set { requestForm = value; }
        }
        private const int URLMON_OPTION_USERAGENT = 0x10000001;

        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

        public string UserAgent { get; set; }

        private bool exeCompleted = false;

        public EATMReview()
        {
            InitializeComponent();
            webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(SetupBrowser);
            webBrowser1.Navigate("about:blank");
            
        }

        void PageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        bool renavigating;
        private void BeforeNavigate(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
        {
            if (!String.IsNullOrEmpty(UserAgent))
            {
                if (!renavigating)
                {
                    headers = headers + String.Format("User-Agent: {0}\r\n", UserAgent);
                    renavigating = true;
                    cancel = true;
                    webBrowser1.Navigate((string)url, (string)targetFrameName,
                    (byte[])postData, (string)headers);
                }
                else
                {
                    renavigating = false;
                }
            }
        }

        /// <summary>
        /// RequestForm must be set before this call. Resetting exeCompleted means a repeated
        /// payment asks for confirmation on close again, until its own result page loads.
        /// </summary>
        public void EPay2TcbBank()
        {
            exeCompleted = false;
            string requestFormString = EATMRequestForm.EATMRequestForm2XML(requestForm);

            string requestFormStringBase64 = Convert.ToBase64String(Encoding.Default.GetBytes(requestFormString));

            string eatmHtmlPage = Properties.Resources.tempEatmPage;
            eatmHtmlPage = eatmHtmlPage.Replace("@tcbBank@", EPayConstant.EATMTCBURL);
            eatmHtmlPage = eatmHtmlPage.Replace("@CardBillRq@", requestFormStringBase64);

            // The page is loaded from a file URI and overwrites any earlier eatmPage.htm in the
            // same folder.
            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "eatmPage.htm", eatmHtmlPage, Encoding.UTF8);

            webBrowser1.Url = new Uri(AppDomain.CurrentDomain.BaseDirectory + "eatmPage.htm");

            ChangeUserAgent("Mozilla/4.0 (compatible; MSIE 9.0; Windows NT 6.2; WOW64; Trident/7.0; .NET4.0C; .NET4.0E; wbx 1.0.0");
        }

        public static void ChangeUserAgent(string Agent)
        {
            // Sets the user agent for the process-wide urlmon session, so it applies to every
            // browser control in the application, not only this form.
            UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, Agent, Agent.Length, 0);
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Uri url = e.Url;
            // DocumentCompleted fires for each loaded document and frame, so only an exact string
            // match with RsURL counts. exeCompleted is set here even when the state is not
            // Success, and after that the form closes without a prompt.
            if (url.OriginalString.Equals(requestForm.RsURL))
            {
                exeCompleted = true;

                string state = (string)webBrowser1.Document.InvokeScript("getExeState");

                if (state.Equals("Success", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Assigning DialogResult closes the form when it is shown modally, and this
                    // happens only after a five-second pause that blocks the UI thread.
                    System.Threading.Thread.Sleep(5000);
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void EATMReview_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!exeCompleted)
            {
                if (MessageBox.Show(this, "操作未完成，確認關閉??", "操作未完成，確認關閉??", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }
    }
}
