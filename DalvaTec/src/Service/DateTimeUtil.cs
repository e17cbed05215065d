using System;

namespace DalvaTec.Service
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// get system datetime
        /// </summary>
        /// <returns>System.String</returns>
        /// <example>yyyy/MM/dd  HH:mm:ss</example>
        public static String Now()
        {
            // Two spaces separate date and time; ShowDateTime uses the same layout.
            return DateTime.Now.ToString("yyyy/MM/dd  HH:mm:ss");
        }

        /// <summary>
        /// convert yyyyMMddHHmmss to yyyy/MM/dd HH:mm:ss
        /// </summary>
        /// <param name="indata">yyyyMMddHHmmss</param>
        /// <returns>yyyy/MM/dd HH:mm:ss</returns>
        public static String ShowDateTime(String indata)
        {
            DateTime t = DateTime.Now;
            // On a parse failure t becomes DateTime.MinValue, not Now, so bad input shows the
            // year-1 minimum date.
            DateTime.TryParseExact(indata, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out t);
            return t.ToString("yyyy/MM/dd  HH:mm:ss");
        }
    }
}
