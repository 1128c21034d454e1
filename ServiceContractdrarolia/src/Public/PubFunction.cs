/*
 * Extension that returns an enum's integer value as culture-independent text; values outside the
 * int range throw.
 */
using System;
using System.Globalization;

namespace ServiceContract.drarolia.Public
{
    public static class PubFunction
    {
        /// <summary>
        /// 枚举值的整数文本，如 AtDummy → "4"
        /// </summary>
        public static string EnumToIntStr(this Enum value)
        {
            return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
        }
    }
}
