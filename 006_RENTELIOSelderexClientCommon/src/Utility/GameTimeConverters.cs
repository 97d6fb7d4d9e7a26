/*
 * Extension that formats a number of seconds as minutes and seconds.
 */
using System;

namespace RENTELIO.Selderex.Client.Common.Utility
{
    public static class GameTimeConverters
    {
        public static string ToTimeString( this Int32 time, Boolean withSeperator = true )
        {
            // 754 gives 12 and 34, so "12:34", or "1234" without separator; minutes never wrap at
            // 60.
            Int32 minutes = time / 60;
            Int32 seconds = time - ( minutes * 60 );

            return withSeperator ? string.Format( "{0:00}:{1:00}", minutes, seconds ) : string.Format( "{0:00}{1:00}", minutes, seconds );
        }
    }
}
