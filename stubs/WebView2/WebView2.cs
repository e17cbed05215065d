// Stand-in for Microsoft.Web.WebView2 (the Edge WebView2 control and the CoreWebView2 types the code names).
// The Edge renderer is not on these machines. This plain control holds the page it is given (NavigateToString)
// or fetches the page at Source (file or http, following redirects; Source then holds the final address),
// shows the page's text and its form's submit button (stubs/WebBrowser/PageForm.cs), and raises NavigationCompleted.
// It runs no script: a click on the shown button sends the form, and so does a page that submits it at load.
// Only the members the code calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment { }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public CoreWebView2NavigationCompletedEventArgs(bool isSuccess, int httpStatusCode)
        {
            IsSuccess = isSuccess;
            HttpStatusCode = httpStatusCode;
        }
        public bool IsSuccess { get; private set; }
        public int HttpStatusCode { get; private set; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class CoreWebView2CreationProperties { }

    public class WebView2 : Control, ISupportInitialize
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly Button submitButton = new Button { Dock = DockStyle.Bottom, Visible = false };
        private Uri source;
        private PageForm form;

        public WebView2()
        {
            submitButton.Click += (s, e) => Submit();
            Controls.Add(view);
            Controls.Add(submitButton);
        }

        public bool AllowExternalDrop { get; set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; }
        public double ZoomFactor { get; set; }
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>Setting it loads that page once the control has its window.</summary>
        public Uri Source
        {
            get { return source; }
            set { source = value; if (IsHandleCreated) BeginInvoke((Action)(() => Navigate(null))); }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null) { return Task.FromResult(0); }

        public void NavigateToString(string htmlContent)
        {
            source = new Uri("about:blank");
            Show(htmlContent, true, 200);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((Action)PerformLayout); // Mono's TextBox takes back an old height with its window, over the form's button
            if (source != null) BeginInvoke((Action)(() => Navigate(null)));
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Loads the page at Source: a GET, or the form's POST when given its fields.</summary>
        private void Navigate(byte[] postData)
        {
            int status = 200;
            string html;
            try
            {
                WebRequest req = WebRequest.Create(source);
                if (postData != null) PageForm.Post(req, postData);
                using (WebResponse res = req.GetResponse())
                using (var reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    source = res.ResponseUri;
                    html = reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                var res = ex.Response as HttpWebResponse;
                status = res == null ? 0 : (int)res.StatusCode;
                html = ex.Message;
            }
            Show(html, status == 200, status);
        }

        private void Show(string html, bool isSuccess, int status)
        {
            view.Text = PageText(html);
            PageForm loaded = form = PageForm.Of(html ?? "");
            submitButton.Text = form?.Caption;
            submitButton.Visible = form?.Caption != null;
            if (NavigationCompleted != null) NavigationCompleted(this, new CoreWebView2NavigationCompletedEventArgs(isSuccess, status));
            if (loaded != null && loaded == form && loaded.SubmitsAtLoad) Submit();
        }

        /// <summary>Sends the page's form to its action, as its submit button does.</summary>
        private void Submit()
        {
            source = form.Target(source);
            Navigate(form.PostData);
        }

        /// <summary>The page as plain text: no scripts or styles, tags dropped, line breaks at rows and paragraphs.</summary>
        internal static string PageText(string html)
        {
            string s = Regex.Replace(html ?? "", @"<(script|style)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(br|/tr|/p|/table|/div|/h\d)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", " ");
            return WebUtility.HtmlDecode(Regex.Replace(s, @"[ \t]+", " ")).Trim();
        }
    }
}
