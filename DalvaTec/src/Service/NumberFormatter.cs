/*
 * Rewrites an integer's decimal digits as characters from a fixed ten-entry table, chosen by the
 * type name "Ln"; any other type name returns null.
 */
namespace DalvaTec.Service
{
    /// <summary>
    /// 數字格式調整
    /// </summary>
    public class NumberFormatter
    {
        /// <summary>
        /// 數字格式調整
        /// </summary>
        /// <param name="Ln">數字清單</param>
        /// <param name="number">待格式化的數字</param>
        /// <returns></returns>
        private static string Format(char[] Ln, int number)
        {
            char[] cs = number.ToString().ToCharArray();
            // Each digit's offset from '0' indexes the table, so 305 looks up entries 3, 0 and 5.
            // A negative number's '-' gives a negative offset, so the lookup throws
            // IndexOutOfRangeException.
            for (int i = 0; i < cs.Length; i++)
                cs[i] = Ln[cs[i] - '0'];
            return new string(cs);
        }
        /// <summary>
        /// 數字格式調整
        /// </summary>
        /// <param name="type"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public static string Format(string type, int min)
        {
            char[] Ln = {
                '\uFF2F',
                '\u4E00',
                '\u4E8C',
                '\u4E09',
                '\u56DB',
                '\u4E94',
                '\u516D',
                '\u4E03',
                '\u516B',
                '\u4E5D'
            };//0~9

            if (type.Equals("Ln"))
                return Format(Ln, min);
            return null;
        }
    }
}
