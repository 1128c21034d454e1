/*
 * Adds Val to double?, giving 0 for null: a null value yields 0, while 2.5 yields 2.5.
 */
namespace PMSExtensions.Numeric
{
    public static class NumericExtensions
    {
        /// <summary>
        /// 可空数值取值，空时为 0
        /// </summary>
        public static double Val(this double? value)
        {
            return value ?? 0d;
        }
    }
}
