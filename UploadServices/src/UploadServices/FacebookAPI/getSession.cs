/*
 * Holds the session values parsed from a login reply, and turns the expires field's Unix seconds
 * into a local DateTime.
 */
using System;

namespace UploadServices.FacebookAPI
{
    public class getSession
    {
        public string session_key;
        public long uid;
        public double expires;
        public string secret;
        public DateTime expires_DateTime
        {
            get
            {
                // Worked case: an expires of 0 gives midnight of 1 January 1970 UTC, shown in
                // local time.
                return Helpers.ConvertUnixTimestampToDotNet(expires);
            }
        }
    }
}
