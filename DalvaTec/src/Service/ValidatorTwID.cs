/*
 * Checks identity and registration numbers by format and check digit: a personal ID, a resident ID
 * in two schemes, and an eight-digit organisation number through two separate methods. Each public
 * method first rejects input that fails a length or pattern test. It then turns letters into
 * numbers through fixed tables, weights each digit and accepts the value when a modular sum comes
 * out even. isValidStayId picks the old or new resident scheme from the second character. All
 * methods are static and read no state from earlier calls.
 */
using System;
using System.Linq;

namespace DalvaTec.Service
{
    /// <summary>
    /// <P>功能說明：本機湖驗證各種ID字號 for C#
    /// (理財網；公司統一編號檢查)</P>
    /// </summary>
    public class ValidatorTwID
    {
        private static Func<char, int> ct;

        /// <summary>
        /// 驗證身分證字號
        /// </summary>
        public static bool isValidTwId(string aId)
        {
            // Null or empty input returns false before any character is indexed.
            if (String.IsNullOrEmpty(aId))
            {
                return false;
            }
            else
            {
                // The pattern fixes the length at ten characters, so indexes 0 to 9 used below are
                // always in range.
                bool fmtValid =
                    new System.Text.RegularExpressions.Regex(@"^[A-Z]{1}[1|2|8|9]{1}[0-9]{8}$")
                    .IsMatch(aId);

                if (!fmtValid) return false;

                // Indexed by the first letter minus 65 ('A'), so 'A' reads 10 and 'Z' reads 33;
                // each two-digit entry is split into its tens and ones digits.
                int[] mapOfAssignArea = {
                                        10, 11, 12, 13, 14, 15, 16, 17, 34, 18, 19, 20, 21,
                                        22, 35, 23, 24, 25, 26, 27, 28, 29, 32, 30, 31, 33
                                        };
                int[] id = new int[11];
                // For 'A' the entry 10 gives id[1] = 0 and id[0] = 1.
                id[1] = mapOfAssignArea[aId[0] - 65] % 10;
                id[0] = mapOfAssignArea[aId[0] - 65] / 10;
                int sum = id[0];
                // Each pass copies character i into id[i+1], one step ahead, then weights id[i],
                // which is already filled. The ones digit id[1] gets weight 9 and characters 1 to
                // 8 get 8 down to 1. The tens digit counts with weight 1, and id[10], the last
                // character, stays out of the sum as the check digit.
                for (int i = 1; i <= 9; i++)
                {
                    id[i + 1] = aId[i] - 48;
                    sum += id[i] * (10 - i);
                }
                // Accepted when the check digit brings the sum to a multiple of ten. For
                // "A123456789": 1 + 0*9 + 1*8 + 2*7 + 3*6 + 4*5 + 5*4 + 6*3 + 7*2 + 8*1 = 121, and
                // (1 + 9) % 10 = 0, so it passes.
                if ((sum % 10 + id[10]) % 10 == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 驗證居留證號
        /// </summary>
        public static bool isValidStayId(string aId)
        {
            // Only null is caught here; an empty string fails the pattern below.
            if (aId is null) return false;

            // Group 1 is the leading letter, group 2 the second character (A to D, 8 or 9), group
            // 3 the eight remaining digits.
            System.Text.RegularExpressions.Regex r =
                    new System.Text.RegularExpressions.Regex(@"^([A-Z])(A|B|C|D|8|9)(\d{8})$");
            System.Text.RegularExpressions.Match m = r.Match(aId);

            if (!m.Success) return false;

            // A letter in second place selects the old scheme, which reads all ten characters. A
            // digit there selects the new scheme, which gets the leading letter and the nine
            // characters after it.
            if ("ABCD".IndexOf(m.Groups[2].Value) >= 0) return CheckOldResidentID(aId);
            else return CheckNewResidentID(m.Groups[1].Value, m.Groups[2].Value + m.Groups[3].Value);
        }

        private static bool CheckOldResidentID(string aId)
        {
            // Both leading characters are looked up by their index in firstChars: the first in
            // firstNums, the second in secondNums. The first is always A to Z and the second A to
            // D on this path, so the indexes stay within both tables.
            char[] firstChars = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', '8', '9' };
            int[] firstNums = { 1, 10, 9, 8, 7, 6, 5, 4, 9, 3, 2, 2, 11, 10, 8, 9, 8, 7, 6, 5, 4, 3, 11, 3, 12, 10 };
            int[] secondNums = { 0, 8, 6, 4, 2, 0, 8, 6, 2, 4, 2, 0, 8, 6, 0, 4, 2, 0, 8, 6, 4, 2, 6, 0, 8, 4, 4, 2 };

            char[] temp = aId.ToCharArray();
            int sum = 0;
            sum = 0;
            sum += firstNums[Array.IndexOf(firstChars, temp[0])];
            sum += secondNums[Array.IndexOf(firstChars, temp[1])];
            // Characters 2 to 8 carry weights 7 down to 1.
            for (int i = 2, iWeight = 7; i < 9; i++, iWeight--)
            {
                sum += Convert.ToInt16(char.GetNumericValue(temp[i])) * iWeight;
            }
            // Turns the sum into the digit that completes a multiple of ten: a sum of 43 gives (10
            // - 3) % 10 = 7, and 40 gives 0 rather than 10.
            sum = (10 - (sum % 10)) % 10;
            return sum == Convert.ToInt16(char.GetNumericValue(temp[9]));
        }

        private static bool CheckNewResidentID(string firstLetter, string num)
        {
            // The letter's position in this string plus 10 gives a two-digit code, e.g. 'A' gives
            // 10 and the last letter 'O' gives 35. Prefixed to the nine characters, it makes an
            // eleven-digit string.
            string firstNums = "ABCDEFGHJKLMNPQRSTUVXYWZIO";
            string numString = (firstNums.IndexOf(firstLetter) + 10) + num;

            // Every character is a digit by this point, so each converts to its own value.
            int[] nums = numString.ToCharArray().Select(c => Convert.ToInt32(c.ToString())).ToArray();

            // The code's tens digit counts unweighted.
            int sum = nums[0];

            int[] weights = { 9, 8, 7, 6, 5, 4, 3, 2, 1, 1 };

            // nums[1] to nums[10] take weights 9 down to 1 and then 1 for the check digit. Only
            // the last digit of each product is added, e.g. 8 * 9 = 72 adds 2.
            for (int i = 0; i < weights.Length; i++)
            {
                sum += (weights[i] * nums[i + 1]) % 10;
            }

            // Valid when the total is a multiple of ten.
            return (sum % 10 == 0);
        }

        /// <summary>
        /// 驗證統一編號
        /// </summary>
        public static bool COIDCHECK(string ID)
        {
            int intXpos = 0;
            int i1 = 0;
            int i2 = 0;
            int i3 = 0;
            int i4 = 0;
            int i5 = 0;
            int i6 = 0;
            int i6b = 0;
            int i7 = 0;
            int iTotalA = 0;
            int iVerify = 0;
            int iVerifyRightBig = 0;

            //微調無統編公司之檢核
            if (ID == "C999999999" || ID == "P999999999" || ID == "S999999999")
            {
                return true;
            }
            else
            {
                // A null ID passes the three comparisons above and throws a NullReferenceException
                // here rather than returning false.
                if (ID.Length != 8)
                {
                    return false;
                }
                else
                {
                    // Every one of the eight characters must be a digit before any is parsed.
                    for (intXpos = 0; intXpos <= 7; intXpos++)
                    {
                        if (!Char.IsDigit(Convert.ToChar(ID.Substring(intXpos, 1))))
                        {
                            return false;
                        }
                    }

                    // i1 to i6b hold the first seven digits and iVerify the eighth; i7 stays 0
                    // unless the split below happens.
                    i1 = Convert.ToInt32(ID.Substring(0, 1));
                    i2 = Convert.ToInt32(ID.Substring(1, 1));
                    i3 = Convert.ToInt32(ID.Substring(2, 1));
                    i4 = Convert.ToInt32(ID.Substring(3, 1));
                    i5 = Convert.ToInt32(ID.Substring(4, 1));
                    i6 = Convert.ToInt32(ID.Substring(5, 1));
                    i6b = Convert.ToInt32(ID.Substring(6, 1));
                    i7 = 0;
                    iVerify = Convert.ToInt32(ID.Substring(7, 1));

                    // Digits 2, 4 and 6 are doubled, and a two-digit product becomes the sum of
                    // its digits, e.g. 7 * 2 = 14 becomes 1 + 4 = 5.
                    i2 = i2 * 2;
                    if (i2 > 9)
                        i2 = Convert.ToInt32(i2.ToString().Substring(0, 1)) + Convert.ToInt32(i2.ToString().Substring(1, 1));
                    i4 = i4 * 2;
                    if (i4 > 9)
                        i4 = Convert.ToInt32(i4.ToString().Substring(0, 1)) + Convert.ToInt32(i4.ToString().Substring(1, 1));
                    i6 = i6 * 2;
                    if (i6 > 9)
                        i6 = Convert.ToInt32(i6.ToString().Substring(0, 1)) + Convert.ToInt32(i6.ToString().Substring(1, 1));
                    //(ID[6]) * 4 = 兩數之和
                    i6b = i6b * 4;
                    // Only a seventh digit of 7 needs a second reduction: 28 gives 2 + 8 = 10,
                    // which splits into i6b = 1 and i7 = 0. A 9 gives 36, then 9, with no split.
                    if (i6b > 9)
                    {
                        i6b = Convert.ToInt32(i6b.ToString().Substring(0, 1)) + Convert.ToInt32(i6b.ToString().Substring(1, 1));
                        if (i6b > 9)
                        {
                            string tempStr = i6b.ToString();
                            i6b = Convert.ToInt32(tempStr.Substring(0, 1));
                            i7 = Convert.ToInt32(tempStr.Substring(1, 1));
                        }
                    }
                    // iTotalA uses i6b and iVerifyRightBig uses i7 in its place; the number passes
                    // when either total is a multiple of 5. For "04595257", doubling gives 8, 9
                    // (from 18) and 4, the seventh digit gives 20 then 2, and iTotalA =
                    // 0+8+5+9+5+4+2+7 = 40, so it passes.
                    iTotalA = (i1 + i2 + i3 + i4 + i5 + i6 + i6b + iVerify);
                    iVerifyRightBig = (i1 + i2 + i3 + i4 + i5 + i6 + i7 + iVerify);
                    if ((iTotalA % 5) != 0 && (iVerifyRightBig % 5) != 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// 檢查公司統一編號是否有效
        /// </summary>
        public static bool isValidOrgId(string aID)
        {
            // A. 變數
            int[] m = new int[9];                       // 存取統一編號內容用

            // B. 先檢查字串是否有值
            if (String.IsNullOrEmpty(aID))
            {
                return false;
            }
            else
            {
                // Only exactly eight ASCII digits go on to the check.
                System.Text.RegularExpressions.Regex reg =
                    new System.Text.RegularExpressions.Regex(@"^[0-9]{8}$");

                if (!reg.IsMatch(aID))
                {
                    return false;
                }
                //*** 檢查核心 ***
                else
                {
                    m[0] = 0;                                // 因為有時檢核碼會自行進位, 所以第一個給較大的數字0
                    // m[1] to m[8] take the eight digits in order, leaving m[0] as the alternate
                    // slot for the seventh digit.
                    for (int j = 1; j <= 8; j++)
                    {
                        m[j] = (int)(aID[j - 1] - '0');
                    }
                    //上述兩動作為了解決第一碼為1時計算錯誤!
                    m[2] = m[2] * 2;
                    // m[2], m[4] and m[6] are doubled and reduced to digit sums the same way as in
                    // COIDCHECK, e.g. 9 gives 18, then 9.
                    if (m[2] > 9)
                    {
                        m[2] = ((m[2].ToString())[0] - '0') +
                            ((m[2].ToString())[1] - '0');
                    }
                    m[4] = m[4] * 2;
                    if (m[4] > 9)
                    {
                        m[4] = ((m[4].ToString())[0] - '0') +
                            ((m[4].ToString())[1] - '0');
                    }
                    m[6] = m[6] * 2;
                    if (m[6] > 9)
                    {
                        m[6] = ((m[6].ToString())[0] - '0') +
                            ((m[6].ToString())[1] - '0');
                    }
                    // A seventh digit of 7 gives 28, then 10, which splits into m[7] = 1 and m[0]
                    // = 0.
                    m[7] = m[7] * 4;
                    if (m[7] > 9)
                    {
                        m[7] = ((m[7].ToString())[0] - '0') +
                            ((m[7].ToString())[1] - '0');
                        if (m[7] > 9)
                        {
                            string tempStr = m[7].ToString();

                            m[7] = tempStr[0] - '0';

                            m[0] = tempStr[1] - '0';
                        }
                    }

                    // iTotal uses m[7] and iTotalA puts m[0] in its place. Here the test is
                    // divisibility by 10 rather than 5; "04595257" still sums to 40 and passes.
                    int iTotal = (m[1] + m[2] + m[3] + m[4]
                        + m[5] + m[6] + m[7] + m[8]);
                    int iTotalA = (m[1] + m[2] + m[3] + m[4]
                        + m[5] + m[6] + m[0] + m[8]);

                    if (!(iTotal % 10 == 0) &&
                        !(iTotalA % 10 == 0))     // 最後一位是檢核碼
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
    }
}
