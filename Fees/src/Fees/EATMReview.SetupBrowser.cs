/*
 * Runs once, after the first document finishes loading, and from then on sends every navigation
 * through BeforeNavigate, whose cancel flag decides whether the navigation proceeds.
 */
using System.Windows.Forms;

namespace Fees
{
    public partial class EATMReview
    {
        /// <summary>
        /// 首頁(about:blank)載入後瀏覽器就緒：之後每次導覽先經 BeforeNavigate(加入 UserAgent)
        /// </summary>
        private void SetupBrowser(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Unhooking first stops each later page load from adding another Navigating handler,
            // which would call BeforeNavigate several times per navigation.
            webBrowser1.DocumentCompleted -= SetupBrowser;
            webBrowser1.Navigating += (s, ev) =>
            {
                object url = ev.Url.OriginalString, flags = null, targetFrameName = ev.TargetFrameName, postData = null, headers = "";
                bool cancel = false;
                BeforeNavigate(webBrowser1, ref url, ref flags, ref targetFrameName, ref postData, ref headers, ref cancel);
                ev.Cancel = cancel;
            };
        }
    }
}
