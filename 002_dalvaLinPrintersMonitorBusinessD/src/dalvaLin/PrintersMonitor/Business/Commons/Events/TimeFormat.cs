/*
 * Supplies the current local time, either as a DateTime or as a string in the pattern "yyyy/MM/dd
 * HH:mm:ss".
 */
using System;

namespace dalvaLin.PrintersMonitor.Business.Commons.Events
{
    public static class TimeFormat
    {
        public static DateTime GetDateTimeNow()
        {
            return DateTime.Now;
        }

        public static String GetDateTimeNowToString()
        {
            // In .NET format strings "/" is replaced by the current culture's date separator, so
            // the exact text depends on culture.
            return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }


    }
}
