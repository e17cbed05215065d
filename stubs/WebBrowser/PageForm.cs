// Part of the two browser stand-ins, IE's WebBrowser (stubs/WebBrowser/WebBrowser.cs) and Edge's WebView2
// (stubs/WebView2/WebView2.cs), compiled into each: a page's first form as those plain controls read it, without a
// script engine: where and how it is sent (its action, GET or POST, its input fields), the caption of its submit
// button, and whether the page sends it at load (the body's onload, or a script outside any function, calls submit()).
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    internal sealed class PageForm
    {
        private string action, data;
        private bool post;

        /// <summary>The caption of the form's submit button (input type="submit"), or null when it has none.</summary>
        public string Caption { get; private set; }

        /// <summary>Whether the page submits the form once it is loaded.</summary>
        public bool SubmitsAtLoad { get; private set; }

        /// <summary>The fields the form posts, or null when it is sent by GET.</summary>
        public byte[] PostData { get { return post ? Encoding.ASCII.GetBytes(data) : null; } }

        /// <summary>The page's first form, or null when it has none.</summary>
        public static PageForm Of(string html)
        {
            Match form = Regex.Match(html, @"<form\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (!form.Success) return null;
            var page = new PageForm { action = Attr(form.Groups[1].Value, "action"), post = Attr(form.Groups[1].Value, "method").Equals("post", StringComparison.OrdinalIgnoreCase) };
            var fields = new StringBuilder();
            foreach (Match input in Regex.Matches(form.Groups[2].Value, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                if (Attr(input.Value, "name") != "")
                    fields.Append(fields.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(Attr(input.Value, "name"))).Append('=').Append(WebUtility.UrlEncode(Attr(input.Value, "value")));
                if (page.Caption == null && Attr(input.Value, "type").Equals("submit", StringComparison.OrdinalIgnoreCase))
                    page.Caption = Attr(input.Value, "value");
            }
            page.data = fields.ToString();
            string atLoad = Attr(Regex.Match(html, @"<body\b[^>]*>", RegexOptions.IgnoreCase).Value, "onload");
            foreach (Match script in Regex.Matches(html, @"<script\b[^>]*>(.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                if (!script.Groups[1].Value.Contains("function")) atLoad += ";" + script.Groups[1].Value;
            page.SubmitsAtLoad = Regex.IsMatch(atLoad, @"\.submit\s*\(\s*\)");
            return page;
        }

        /// <summary>Where the form goes from the page at pageUrl: its action, with the fields as the query when sent by GET.</summary>
        public Uri Target(Uri pageUrl) { return new Uri(pageUrl, post ? action : action + "?" + data); }

        /// <summary>Sends data with the request as a form's POST.</summary>
        public static void Post(WebRequest req, byte[] data)
        {
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[3].Value);
        }
    }
}
