/*
 * Holds session fields; expires is in Unix seconds and is read as a local DateTime through
 * expires_DateTime.
 */
using System;


namespace UploadServices.FacebookAPI{
	public class SessionInfo{
		public string session_key;
		public long uid;
		public double expires;
		public string secret;
		public string authToken;
        public string access_token;
		
		internal static DateTime ConvertUnixTimestampToDotNet(double unixTimeStamp){
            // This epoch value has unspecified kind, which ToLocalTime treats as UTC before
            // converting.
            var dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
		}

		public DateTime expires_DateTime{
			get{
				return ConvertUnixTimestampToDotNet(expires);
			}
		}
	}	
}
