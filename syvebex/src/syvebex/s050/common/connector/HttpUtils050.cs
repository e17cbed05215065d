using System;
using System.Collections;
using System.IO;
using System.Text;
using DalvaTec.Service;

namespace syvebex.s050.common.connector
{
    /// <summary>
    /// 045 servlet 的 HTTP 傳送：以 POST 送出檔案內容，回傳訊息 key=value|+key=value 解析為 Hashtable
    /// </summary>
    public static class HttpUtils050
    {
        public static Hashtable postMessage_WebClient(Uri uri, FileInfo file)
        {
            byte[] response = ConnectionUtil.PostMessage(uri, File.ReadAllBytes(file.FullName));
            return new SendCaseClientAgent().parseCorbaResult(Encoding.UTF8.GetString(response));
        }
    }
}
