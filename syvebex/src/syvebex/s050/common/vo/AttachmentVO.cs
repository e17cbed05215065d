/*
 * Pairs a path taken from an electronic file with a digest of that path's content, as two
 * unchecked string properties.
 */
using System;

namespace syvebex.s050.common.vo
{
    /// <summary>
    /// 電子檔中路徑資訊 以及 針對路徑內容 的雜湊值
    /// </summary>
    public class AttachmentVO
    {

        private String originalPath;
        private String digest;

        public String OriginalPath { get { return originalPath; } set { originalPath = value; } }
        public String Digest { get { return digest; } set { digest = value; } }
    }
}
