/*
 * Implements IProtection by asking a native library for a '+'-separated list of feature codes and
 * mapping each code to a ProtectionFeature value. CheckFeature looks a feature up in that list. On
 * any exception, both CheckFeature and GetAllFeatures store its message for GetErrorMessage and
 * return a failure value instead of throwing. The native list is fetched again on every call and
 * is never cached. The other members return fixed values: Init always succeeds, there is no trial,
 * and the expiry date is MinValue.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using DraneNia.Core;
using static DraneNia.Core.Common;

namespace DraneNia.Protection.Implementations
{
	class ArmadilloProtection : IProtection
	{
		/// <summary>
		/// Codes the native list may contain; each one maps to one ProtectionFeature member in
		/// GetAllFeatures.
		/// </summary>
		const String SPOTLIGHT_STR	= "SL";
		const String GPU_STR		= "GPU";
		const String IP_STR			= "IP";
		const String GEOMOSAICING_STR = "GM";
		const String GMD_STR		= "GMD";
		const String MULTI_STREAM_STR = "MS";

		/// <summary>
		/// Message of the last caught exception. It is empty until an exception occurs and is never
		/// reset.
		/// </summary>
		private String errorMsg = "";
		private String GetFeatures()
		{
            // The native function writes into this buffer, which starts with a capacity of 4096.
            StringBuilder str = new StringBuilder(4096);
			ImportedFunctions.dll_GetProtectionFeatures(str);
			return str.ToString();
		}

        #region IProtection Members

        public bool Init() 
        {
            return true;
        }
        
        public bool CheckFeature(int feature)
        {
            try
            {
                // If GetAllFeatures fails it returns null; the loop then throws, and the catch
                // below turns that into false.
                int[] features = GetAllFeatures();
                Logger logger = new Logger("c:\\temp\\armlog.txt", true);
                logger.Enabled = false;
                logger.Write("Check feature: " + feature);
                foreach (int f in features)
                {
                    if (f == feature)
                    {
                        logger.Write("true");
                        return true;
                    }
                }
                logger.Write("false");
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            return false;
        }
        public int[] GetAllFeatures()
        {
            try
            {

                String featuresStr = GetFeatures();
                Console.WriteLine(featuresStr);
                Logger logger = new Logger("c:\\temp\\armlog.txt", true);
                logger.Enabled = false;
                // For "SL+GPU" the result is Spotlight and GPU as ints. Unrecognized codes become
                // -1, and an empty string yields a single -1.
                String[] features = featuresStr.Split("+".ToCharArray());
                logger.Write(featuresStr);
                int[] ret = new int[features.Length];

                for (int q = 0; q < features.Length; q++)
                {
                    switch (features[q])
                    {
                        case SPOTLIGHT_STR:
                            ret[q] = (int)ProtectionFeature.Spotlight;
                            break;
                        case GPU_STR:
                            ret[q] = (int)ProtectionFeature.GPU;
                            break;
                        case IP_STR:
                            ret[q] = (int)ProtectionFeature.IP;
                            break;
                        case GEOMOSAICING_STR:
                            ret[q] = (int)ProtectionFeature.Geomosaicing;
                            break;
                        case GMD_STR:
                            ret[q] = (int)ProtectionFeature.GMD;
                            break;
                        case MULTI_STREAM_STR:
                            ret[q] = (int)ProtectionFeature.MultiStream;
                            break;
                        default:
                            ret[q] = -1;
                            break;
                    }
                }
                return ret;
            }
            catch(Exception ex) {
                errorMsg = ex.Message;
                return null;
            }
        }
        public String GetErrorMessage() { return errorMsg; }
        
        public bool IsTrialVersion() { return false; }

        public DateTime GetExpireDate() { return DateTime.MinValue; }

        #endregion

        internal class ImportedFunctions
        {
            /// <summary>
            /// GetFeatures does not use this function's int return value.
            /// </summary>
            [DllImport("mdspproc.dll", EntryPoint = "wGetWelsanoProtectionFeatures")]
            public static extern int dll_GetProtectionFeatures(StringBuilder features);
        }
    }
}
