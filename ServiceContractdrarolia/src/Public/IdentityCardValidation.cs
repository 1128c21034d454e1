/*
 * Validates Chinese ID numbers and unified social credit codes. Input is trimmed and upper-cased,
 * and its length decides which rule applies. For 18-character input, the last character must equal
 * a check character derived from a weighted sum of the first seventeen.
 */
using System;
using System.Globalization;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 证件号码校验：居民身份证号（GB 11643）与统一社会信用代码（GB 32100）
    /// </summary>
    public static class IdentityCardValidation
    {
        private static readonly int[] IdWeights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
        private const string IdCheckCodes = "10X98765432";
        private const string CreditCodeChars = "0123456789ABCDEFGHJKLMNPQRTUWXY";
        private static readonly int[] CreditWeights = { 1, 3, 9, 27, 19, 26, 16, 17, 20, 29, 25, 13, 8, 24, 10, 30, 28 };

        /// <summary>
        /// 18位身份证号：前17位为数字，出生日期有效，末位校验码正确（x 不分大小写）；
        /// 15位旧号：全为数字，出生日期（19yyMMdd）有效
        /// </summary>
        public static bool CheckIdCard(string idCard)
        {
            if (string.IsNullOrEmpty(idCard))
                return false;
            idCard = idCard.Trim().ToUpperInvariant();
            if (idCard.Length == 15)
            {
                // Old 15-digit numbers have no check digit. Their six-digit birth date gets a 19
                // prefix, so 850312 is checked as 19850312.
                return IsDigits(idCard) && IsDate("19" + idCard.Substring(6, 6));
            }
            if (idCard.Length != 18 || !IsDigits(idCard.Substring(0, 17)) || !IsDate(idCard.Substring(6, 8)))
                return false;
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                sum += (idCard[i] - '0') * IdWeights[i];
            }
            // The sum's remainder mod 11 picks the check character; for example, a remainder of 2
            // gives X and a remainder of 0 gives 1.
            return IdCheckCodes[sum % 11] == idCard[17];
        }

        /// <summary>
        /// 18位统一社会信用代码：字符取自 0-9 与不含 I、O、S、V、Z 的大写字母，末位校验码正确
        /// </summary>
        public static bool CheckSocialCreditCode(string code)
        {
            if (string.IsNullOrEmpty(code))
                return false;
            code = code.Trim().ToUpperInvariant();
            if (code.Length != 18)
                return false;
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                int value = CreditCodeChars.IndexOf(code[i]);
                if (value < 0)
                    return false;
                sum += value * CreditWeights[i];
            }
            // The check value is 31 minus the sum mod 31, wrapped so that 0 stays 0. For example,
            // a sum of 45 leaves 14, which gives 17, which is H.
            int check = (31 - sum % 31) % 31;
            return CreditCodeChars[check] == code[17];
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        private static bool IsDate(string yyyyMMdd)
        {
            // Requires an exact yyyyMMdd pattern under the invariant culture, and rejects dates
            // later than today.
            return DateTime.TryParseExact(yyyyMMdd, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)
                   && date <= DateTime.Today;
        }
    }
}
