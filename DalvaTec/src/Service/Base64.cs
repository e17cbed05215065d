/*
 * Converts a GUID's 16 bytes to and from URL-safe Base64. '+' and '/' become '-' and '_', and the
 * '=' padding is dropped, so an encoded GUID is always 22 characters.
 */
using System;

namespace DalvaTec.Service
{
    public static class Base64
    {
        /// <summary>
        /// 將GUID轉換成Base64表示方法(具備URL安全)
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static string GuidToBase64Url(Guid guid)
        {
            string base64 = Convert.ToBase64String(guid.ToByteArray())
                .Replace("+", "-").Replace("/", "_").Replace("=", "");
            return base64;
        }

        /// <summary>
        /// 將Base64表示方法轉換的URL安全轉換成原始GUID格式
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static Guid Base64UrlToGuid(string base64)
        {
            Guid guid =new Guid() ;
            // Puts back the two '=' the encoder removed: 22 characters plus "==" is the
            // 24-character form of 16 bytes. Longer input decodes to more than 16 bytes, which the
            // Guid constructor rejects; that error is rethrown with the message below.
            base64 = base64.Replace("-", "+").Replace("_", "/") + "==";
            try
            {
                guid = new Guid(Convert.FromBase64String(base64));
            }
            catch (Exception ex)
            {
                throw new Exception("Bad Base64 conversion to GUID", ex);
            }
            return guid;
        }
    }
}
