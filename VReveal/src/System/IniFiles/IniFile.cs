/*
 * Reads and writes values in a Windows INI file through the Win32 private-profile functions. The
 * path is fixed at construction and reused by every call. Each read fills a space-padded buffer,
 * which is then split on '\0' to recover the returned text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.IniFiles
{
    public class IniFile
    {
        private String iniFile = "";

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
           string lpReturnString, int nSize, [MarshalAs(UnmanagedType.LPWStr)] String lpFilename);

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, SetLastError = true,
           CallingConvention = CallingConvention.StdCall)]
        static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, [MarshalAs(UnmanagedType.LPWStr)] String lpFilename);
    
        /// <summary>
        /// The file does not have to exist yet: WritePrivateProfileString creates it on the first
        /// write.
        /// </summary>
        public IniFile(String iniFile)
        {
            this.iniFile = iniFile;
        }

        public String GetString(String category, String key, String defaultValue)
        {
            // The 1024-character buffer caps the value: the API truncates anything longer. The
            // buffer is pre-filled with spaces so that whatever follows the terminator is not part
            // of the value.
            String returnString = new String(' ', 1024);
            GetPrivateProfileString(category, key, defaultValue, returnString, 1024, iniFile);
            // Taking the first '\0'-separated piece drops the terminator and the padding. A
            // missing key yields defaultValue, and an empty value yields "".
            return returnString.Split('\0')[0];
        }

        public void WriteString(String category, String key, String stringValue)
        {
            WritePrivateProfileString(category, key, stringValue, iniFile);
        }

        /// <summary>
        /// With a null key the API returns every key name, each ending in '\0', followed by one
        /// more '\0'. For "a\0b\0\0" plus padding, Split gives ["a","b","",padding], and removing
        /// the last two pieces leaves [a,b].
        /// </summary>
        private List<String> GetKeys(String category)
        {
            String returnString = new String(' ', 32768);
            GetPrivateProfileString(category, null, null, returnString, 32768, iniFile);
            List<String> result = new List<string>(returnString.Split('\0'));
            result.RemoveRange(result.Count - 2, 2);
            return result;
        }

        private List<String> GetCategories()
        {
            String returnString = new String(' ', 65536);
            // A null section returns all section names in the same double-'\0' layout used by
            // GetKeys.
            GetPrivateProfileString(null, null, null, returnString, 65536, iniFile);
            List<String> result = new List<string>(returnString.Split('\0'));
            result.RemoveRange(result.Count - 2, 2);
            return result;
        }
    }
}
