/*
 * Splits delimited text into trimmed tokens, optionally forcing their case, and turns hexadecimal
 * text into bytes. Both parseString overloads tokenize with StringTokenizer and pass each trimmed
 * token through switchCase, whose case codes are the three public type constants. The two-argument
 * overload keeps the original case.
 */
using System.Collections;
using java.util;

namespace syvebex.s050.common.util
{
    public class StringUtil
    {
        public StringUtil()
        {
        }


        /// <summary>
        /// Values that switchCase accepts as the type argument of parseString.
        /// </summary>
        public static readonly int LOWER_CASE_TYPE = 0;
        public static readonly int UPPER_CASE_TYPE = 1;
        public static readonly int ORIGINAL_CASE_TYPE = -1;

        public static ArrayList parseString(string s, string delim)
        {
            ArrayList list = new ArrayList();
            // Every character of delim counts as a separator, and consecutive delimiters yield no
            // empty tokens; for example, "a, B ,,c" with "," and type 0 gives ["a", "b", "c"].
            StringTokenizer tokens = new StringTokenizer(s, delim);
            while (tokens.hasMoreTokens())
            {
                string token = tokens.nextToken();
                list.Add(switchCase(token.Trim(), ORIGINAL_CASE_TYPE));
            }
            return list;
        }

        public static ArrayList parseString(string s, string delim, int type)
        {
            ArrayList list = new ArrayList();
            StringTokenizer tokens = new StringTokenizer(s, delim);
            while (tokens.hasMoreTokens())
            {
                string token = tokens.nextToken();
                list.Add(switchCase(token.Trim(), type));
            }
            return list;
        }

        /// <summary>
        /// Switch case.
        /// </summary>
        /// <param name="s"> the string to be switched. </param>
        /// <param name="type"> the case type to be convert to.
        /// </param>
        /// <returns> converted string </returns>
        private static string switchCase(string s, int type)
        {
            // A type other than 0 or 1 leaves the string unchanged, and the conversion uses the
            // current culture.
            if (s != null) switch (type)
                {

                    case -1:
                        break;
                    case 0:
                        s = s.ToLower();
                        break;
                    case 1:
                        s = s.ToUpper();
                        break;
                }

            return s;
        }


        public static byte[] StringToByteArray(string hex)
        {
            // Two hex digits make one byte, so "0AFF" gives {0x0A, 0xFF}. An odd length makes the
            // last Substring call throw, and a non-hex digit makes Convert.ToByte throw
            // FormatException.
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = System.Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}
