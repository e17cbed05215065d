// Stand-in for Internet Explorer's WebBrowser control (System.Windows.Forms.WebBrowser and its HtmlDocument),
// compiled into each part that uses it (a type in source wins over System.Windows.Forms'; CS0436): Mono's
// WebBrowser has no engine and its Document stays null. This plain control loads the page at Url / Navigate
// (file or http; a POST when given data, with the given headers; Navigating may cancel it), holds DocumentText,
// shows the page's text and raises DocumentCompleted with the page's address once the control has its window.
// No script engine: Document.InvokeScript answers only a function whose body returns a literal, and Submit does
// what a click on the page's submit button (or the page's own submit on load) does.
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    public class WebBrowser : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = Drawing.Color.White };
        private Uri url;
        private string html = "";
        private bool completedPending;

        public WebBrowser() { Controls.Add(view); }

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
                if (postData != null)
                {
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    using (Stream s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                using (WebResponse res = req.GetResponse())
                using (var reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    page = reader.ReadToEnd();
            }
            Show(target, page);
        }

        /// <summary>Posts (or gets) the page's first form with its fields to the form's action.</summary>
        public void Submit()
        {
            Match form = Regex.Match(html, @"<form\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            string action = Attr(form.Groups[1].Value, "action");
            var data = new StringBuilder();
            foreach (Match input in Regex.Matches(form.Groups[2].Value, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
                if (Attr(input.Value, "name") != "")
                    data.Append(data.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(Attr(input.Value, "name"))).Append('=').Append(WebUtility.UrlEncode(Attr(input.Value, "value")));
            string target = new Uri(url, WebUtility.HtmlDecode(action)).AbsoluteUri;
            if (Attr(form.Groups[1].Value, "method").Equals("post", StringComparison.OrdinalIgnoreCase))
                Navigate(target, null, Encoding.ASCII.GetBytes(data.ToString()), null);
            else
                Navigate(target + "?" + data);
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[3].Value);
        }

        private void Show(Uri target, string page)
        {
            url = target;
            html = page ?? "";
            string text = Regex.Replace(html, @"<(script|style)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(Regex.Replace(text, @"<(br|/tr|/p|/table|/div)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase), @"<[^>]*>", " ");
            view.Text = WebUtility.HtmlDecode(Regex.Replace(text, @"[ \t]+", " ")).Trim();
            if (IsHandleCreated) BeginInvoke((Action)Completed);
            else completedPending = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (completedPending) BeginInvoke((Action)Completed);
            completedPending = false;
        }

        private void Completed()
        {
            if (DocumentCompleted != null) DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(url));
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
