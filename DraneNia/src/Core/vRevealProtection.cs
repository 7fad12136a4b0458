/*
 * Wraps the licence and protection routines of the native mdspproc.dll as static members, so no
 * instance state is kept. State reads an integer from the native library and casts it to Type, and
 * PremiumVersion is true only when that value is Registered. GetFingerprint fills a 20-character
 * buffer from the native library. GetHardwareId builds a short hexadecimal ID from the first four
 * bytes returned by a Fingerprint object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DraneNia.Core
{
    public class vRevealProtection
    {
        //ImportedFunctions
        public class ImportedFunctions
        {
            [DllImport("mdspproc.dll", EntryPoint = "wGetProtectionState")]
            public static extern int dll_GetProtectionState(ref int state);

            [DllImport("mdspproc.dll", EntryPoint = "wBuyNow")]
            public static extern bool BuyNow(
                IntPtr hWnd);

            [DllImport("mdspproc.dll", EntryPoint = "wShowReminderMessage")]
            public static extern bool ShowReminderMessage(IntPtr hWnd);

			[DllImport("mdspproc.dll", EntryPoint = "wInstallKey")]
            public static extern Int32 InstallKey(
				string licenseKey,
				string activationCode);

			[DllImport("mdspproc.dll", EntryPoint = "wGetEnhFingerprint")]
            public static extern int dll_GetEnhFingerprint(System.Text.StringBuilder fingerprint);

			[DllImport("mdspproc.dll", EntryPoint = "wRefreshArmadillo")]
            public static extern int dll_RefreshArmadillo();
        }

        //TYPE enum: the value wGetProtectionState reports (0-5; 6 for an expired licence)
        public enum Type
        {
            /// <summary>
            /// The members take the default numbering from 0 in declaration order. The cast in
            /// State depends on that, so reordering or inserting a member changes which native
            /// value maps to which name.
            /// </summary>
            Registered,
            Trial,
            Unprotected,
            Invalid,
            Full,
			Enhanced,
            Expired
        };

        public static string EMPTY_FINGERPRINT
        {
            get
            {
                // The value is rebuilt on each read by formatting FIRST and SECOND as uppercase
                // hexadecimal with no zero padding and joining them with a hyphen. The private
                // setter discards its value, so the result depends only on the two constants.
                return FIRST.ToString("X") + "-" + SECOND.ToString("X");
            }
            private set {}
        }

        const uint FIRST = 61266;
        const uint SECOND = 50723;

        //PUBLIC STATIC METHODS
        public static bool PremiumVersion
        {
            get
            {
                // Each read calls State and so the native library again. Trial, Full, Enhanced and
                // every other state give false.
                return State == Type.Registered;
            }
        }

        public static Type State
        {
            get
            {
				// iState starts at 0, which casts to Registered. The native return code is
				// discarded, and an integer outside the declared members casts to an unnamed Type
				// value rather than throwing.
				int iState = 0;
				ImportedFunctions.dll_GetProtectionState(ref iState);
                return (Type)iState;                
            }
        }
        
        //PUBLIC STATIC METHODS

		public static string GetFingerprint()
		{
			// The native routine writes into this buffer, which starts with a capacity of 20
			// characters.
			System.Text.StringBuilder str = new System.Text.StringBuilder(20);
			ImportedFunctions.dll_GetEnhFingerprint(str);

			string stringValue = str == null ? "" : str.ToString();

            return stringValue;
		}

		public static void RefreshArmadillo()
		{
			ImportedFunctions.dll_RefreshArmadillo();
		}

		public static string GetHardwareId()
		{
			Fingerprint fp = new Fingerprint();

			String str = "";

			try
			{
				byte[] fingerprint = fp.GetFingetprint();

				int i = 0;

                // The short form is only written to the console; the returned string is built
                // separately by the loop below.
                String shortStr = FingerPrintTool.BuildShortFP(fingerprint);

                System.Console.WriteLine(shortStr);

				// Only the first four bytes are used, each as two uppercase hex digits. The b <=
				// 0x0F branch adds the leading zero that ToString("X") leaves out below 16. The
				// hyphen test holds only at i == 1. For example, bytes 0A FF 3C 01 give
				// "0AFF-3C01". A fingerprint of only two bytes gives "0AFF-".
				foreach( byte b in fingerprint)
				{
					if( i == 4)
						break;

					if( b <= 0x0F)
						str += "0" + b.ToString("X");
					else
						str += b.ToString("X");
		
					if( (i % 2) == 1 && i > 0 && i < 3)
						str += "-";

					i++;
				}
			}
			catch(Exception)
			{
				// Any exception while reading or formatting the fingerprint yields this fixed
				// value, which has the same shape as a normal result.
				str = "0000-0000";
			}
			return str;
		}
    }
}
