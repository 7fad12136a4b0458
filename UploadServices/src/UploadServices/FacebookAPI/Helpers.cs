using System;

namespace UploadServices.FacebookAPI
{
    public static class Helpers
    {
        /// <summary>
        /// Unix timestamps are measured in seconds in UTC time from 1 January 1970.
        /// This function will convert that timestamp to a DateTime object in local time.
        /// </summary>
        /// <param name="unixTimeStamp">A unix timestamp presented as a double (seconds since 1/1/1970 00:00:00 UTC time)</param>
        /// <returns>A DateTime object in local time</returns>
        internal static DateTime ConvertUnixTimestampToDotNet(double unixTimeStamp)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The start value has Kind Unspecified, which ToLocalTime treats as UTC, so the shift
            // to local time is correct.
            return start.AddSeconds(unixTimeStamp).ToLocalTime();
        }

    }
}
