// Stand-in for Internet Explorer's WebBrowser control (System.Windows.Forms.WebBrowser and its HtmlDocument),
// compiled into each part that uses it (a type in source wins over System.Windows.Forms'; CS0436): Mono's
// WebBrowser has no engine and its Document stays null. This plain control loads the page at Url / Navigate
// (file or http; a POST when given data, with the given headers; Navigating may cancel it), holds DocumentText,
// shows the page's text and its form's submit button (PageForm.cs), and raises DocumentCompleted with the page's
// address once the control has its window. No script engine: Document.InvokeScript answers only a function whose
// body returns a literal; a click on the shown button sends the form, and so does a page that submits it at load.
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    public class WebBrowser : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = Drawing.Color.White };
        private readonly Button submitButton = new Button { Dock = DockStyle.Bottom, Visible = false };
        private Uri url;
        private string html = "";
        private bool completedPending;
        private PageForm form, submitAtLoad;

        public WebBrowser()
        {
            submitButton.Click += (s, e) => Submit();
            Controls.Add(view);
            Controls.Add(submitButton);
        }

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        public event WebBrowserNavigatingEventHandler Navigating;

        public Uri Url { get { return url; } set { Navigate(value.OriginalString); } }

        public string DocumentText { get { return html; } set { Show(new Uri("about:blank"), value); } }

        public HtmlDocument Document { get { return new HtmlDocument(html); } }

        public void Navigate(string urlString) { Navigate(urlString, null, null, null); }

        public void Navigate(string urlString, string targetFrameName, byte[] postData, string additionalHeaders)
        {
            Uri target = new Uri(urlString);
            var navigating = new WebBrowserNavigatingEventArgs(target, targetFrameName);
            if (Navigating != null) Navigating(this, navigating);
            if (navigating.Cancel) return;
            string page = "";
            if (target.IsFile) page = File.ReadAllText(target.LocalPath);
            else if (target.Scheme != "about")
            {
                var req = (HttpWebRequest)WebRequest.Create(target);
                foreach (string header in (additionalHeaders ?? "").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string name = header.Substring(0, header.IndexOf(':')).Trim(), value = header.Substring(header.IndexOf(':') + 1).Trim();
                    if (name.Equals("User-Agent", StringComparison.OrdinalIgnoreCase)) req.UserAgent = value;
                    else req.Headers[name] = value;
                }
                if (postData != null) PageForm.Post(req, postData);
                using (WebResponse res = req.GetResponse())
                using (var reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    page = reader.ReadToEnd();
            }
            Show(target, page);
        }

        /// <summary>Posts (or gets) the page's first form with its fields to the form's action.</summary>
        private void Submit() { Navigate(form.Target(url).AbsoluteUri, null, form.PostData, null); }

        private void Show(Uri target, string page)
        {
            url = target;
            html = page ?? "";
            string text = Regex.Replace(html, @"<(script|style)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(Regex.Replace(text, @"<(br|/tr|/p|/table|/div)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase), @"<[^>]*>", " ");
            view.Text = WebUtility.HtmlDecode(Regex.Replace(text, @"[ \t]+", " ")).Trim();
            form = PageForm.Of(html);
            submitButton.Text = form?.Caption;
            submitButton.Visible = form?.Caption != null;
            submitAtLoad = form != null && form.SubmitsAtLoad ? form : null;
            if (IsHandleCreated) BeginInvoke((Action)Completed);
            else completedPending = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((Action)PerformLayout); // Mono's TextBox takes back an old height with its window, over the form's button
            if (completedPending) BeginInvoke((Action)Completed);
            completedPending = false;
        }

        /// <summary>The page is loaded: DocumentCompleted, then the page's own submit at load (once, if it is still the page shown).</summary>
        private void Completed()
        {
            PageForm loaded = submitAtLoad;
            submitAtLoad = null;
            if (DocumentCompleted != null) DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(url));
            if (loaded != null && loaded == form) Submit();
        }
    }

    public sealed class HtmlDocument
    {
        private readonly string html;
        internal HtmlDocument(string html) { this.html = html; }

        /// <summary>The literal that the page's script function returns (function name() { return "..."; }), or null.</summary>
        public object InvokeScript(string scriptName)
        {
            Match m = Regex.Match(html, @"function\s+" + Regex.Escape(scriptName) + @"\s*\(\s*\)\s*\{\s*return\s*(""([^""]*)""|'([^']*)')\s*;?\s*\}");
            return m.Success ? m.Groups[2].Value + m.Groups[3].Value : null;
        }
    }
}
