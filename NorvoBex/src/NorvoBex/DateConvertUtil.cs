using System;

namespace NorvoBex
{
    public static class DateConvertUtil
    {
        /// <summary>
        /// The local time of a Unix time stamp in seconds.
        /// </summary>
        public static DateTime GetDate(string timeStamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(long.Parse(timeStamp)).ToLocalTime();
        }
    }
}
