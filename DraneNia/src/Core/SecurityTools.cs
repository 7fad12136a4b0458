/*
 * Collects path, URL and file validation, process launching, password encryption and default logo
 * file handling. The static character arrays are built once at type initialization from
 * Path.GetInvalidFileNameChars: the separators are dropped for whole-path checks, and the URL
 * scheme and slash characters are dropped again for link checks. ValidPathString is the central
 * check, and the launch and logo code call it before touching the file system. CryptoCore wraps a
 * Rijndael cipher in CBC mode; the password helpers create one, use it for a single encryption or
 * decryption, and dispose it. Logger appends time-stamped lines to a text file and prepares that
 * file on its first write.
 */
#region Using directives

#undef DEBUG
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using DrareLio.Shell;

using static DraneNia.Core.Common;

#endregion


namespace DraneNia.Core
{
    /// <summary>
    /// Provides system-wide functionalities.
    /// </summary>
    /// 
    public class SecurityTools
    {
        /// <summary>
        /// Full invalid file name set, separators included; only the file-name-only check uses it.
        /// </summary>
        private static char[] InvalidFileNameOnlyChars = Path.GetInvalidFileNameChars();
        /// <summary>
        /// Invalid file name characters without the directory and volume separators, so a full path
        /// such as C:\dir\file can pass the character check.
        /// </summary>
        private static char[] InvalidFileNameChars = GetInvalidFileNameChars();
        private static char[] InvalidOSCmdChars = GetInvalidOSCmdInjectionChars();
        /// <summary>
        /// Same set with ':' and '/' also removed, so URL scheme separators and path slashes pass.
        /// </summary>
        private static char[] InvalidURLOSCmdChars = GetInvalidLinkOSCmdInjectionChars();
        /// <summary>
        /// Wildcard pattern for the stored logo. The getter splits it into a folder and a file
        /// mask, and the setter swaps the trailing .* for the real extension.
        /// </summary>
        public static string defaultCompanyLogoMask = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraneNia\\Welsano\\defaultCompanyLogo.*";

        public static void OpenInExplorer(string arguments)
        {
            // Any exception, whether from the shell call or from Process.Start, is swallowed, so
            // callers get no sign of failure.
            try
            {
                // 260-character buffer that receives the Windows folder path from the shell call.
                System.Text.StringBuilder sb = new StringBuilder(260);
                API.SHGetSpecialFolderPath(IntPtr.Zero, sb, Types.CSIDL.CSIDL_WINDOWS, false);
                string pathToExplorer = sb.ToString() + "\\explorer.exe";

                // Explorer is started only if the built path names an existing file and also
                // passes the injection character check.
                if (ValidPathString(pathToExplorer, ValidateType.FileExists))
                {
                    if (ValidPathAgainstOSComInjection(pathToExplorer))
                    {
                        System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo();

                        // The path is wrapped in quotes so that spaces in the Windows folder path
                        // do not split it; the arguments are passed as given.
                        psi.FileName = "\"" + pathToExplorer + "\"";
                        psi.Arguments = arguments;
                        psi.UseShellExecute = false;
                        psi.CreateNoWindow = false;

                        System.Diagnostics.Process.Start(psi);
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Starts fileName without shell execution, quoting it so embedded spaces stay in one path;
        /// any exception is swallowed.
        /// </summary>
        public static void OpenExternalProcess(string fileName, string arguments)
        {
            try
            {

                System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo();

                psi.FileName = "\"" + fileName + "\"";
                psi.Arguments = arguments;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = false;

                System.Diagnostics.Process.Start(psi);

            }
            catch { }
        }

        // Remember to call this function before path execution
        public static bool ValidPathAgainstOSComInjection(string argument)
        {
            // OSCmdChars first expands the argument to a full path, then rejects any invalid
            // character or more than one volume separator.
            bool validPath = ValidPathString(argument, ValidateType.OSCmdChars);

            if (!validPath)
                InvalidCharsErrorMessage(InvalidOSCmdChars, new char[] { Path.VolumeSeparatorChar });

            return validPath;
        }

        public static bool ValidLinkAgainstOSComInjection(string link)
        {
            // Anything that is not an absolute, well-formed URI is rejected before the character
            // checks run.
            if (!ValidPathString(link, ValidateType.ValidURL))
                return false;

            bool validURL = true;

            if (ValidPathString(link, ValidateType.OSCmdCharsURL))
            {
                string parsedLink = link;
                try
                {
                    parsedLink = Uri.UnescapeDataString(link);
                }
                catch
                {
                    // If unescaping throws, the raw link is kept, so the comparison below sees no
                    // change and the decoded check is skipped.
                    parsedLink = link;
                }

                if ((parsedLink != link) &&
                    !ValidPathString(parsedLink, ValidateType.OSCmdCharsURL))
                {
                    validURL = false;
                }
            }
            else
            {
                validURL = false;
            }

            if (!validURL)
                InvalidCharsErrorMessage(InvalidURLOSCmdChars, null);

            return validURL;
        }

        private static void InvalidCharsErrorMessage(char[] invalidChars, char[] singleInstanceChars)
        {
        }

        // Base function for file and path OS exploit prevention
        private static char[] GetInvalidFileNameChars()
        {
            char[] chars = Path.GetInvalidFileNameChars();
            bool omitPathSeparator = false;
            bool omitVolumeSeparator = false;

            // The scan only sets flags, and it stops once both separators have been found.
            foreach (char c in chars)
            {
                if (c == Path.DirectorySeparatorChar)
                    omitPathSeparator = true;

                if (c == Path.VolumeSeparatorChar)
                    omitVolumeSeparator = true;

                if (omitPathSeparator == true)
                    if (omitVolumeSeparator == true)
                        break;
            }

            if ((omitPathSeparator == true) ||
                (omitVolumeSeparator == true))
            {
                int nextChar = 0;
                int charsLength = chars.Length;

                if (omitPathSeparator)
                    charsLength -= 1;

                // On Windows both separators are in the list, so two slots are dropped. Where the
                // two separators are the same character, as '/' is on Unix, only one slot is
                // dropped: Unix's two-character set {'\0', '/'} shrinks to length 1 and keeps
                // '\0'.
                if (omitVolumeSeparator && Path.VolumeSeparatorChar != Path.DirectorySeparatorChar)
                    charsLength -= 1;

                char[] charsWithoutPathSeparators = new char[charsLength];

                // Copies every character except the two separators into the shorter array.
                for (int x = 0; x < chars.Length; x++)
                {
                    if ((chars[x] != Path.DirectorySeparatorChar) &&
                        (chars[x] != Path.VolumeSeparatorChar))
                    {
                        charsWithoutPathSeparators[nextChar++] = chars[x];
                    }
                }
                chars = charsWithoutPathSeparators;
            }
            return chars;
        }

        private static char[] GetInvalidOSCmdInjectionChars()
        {
            // Same contents as InvalidFileNameChars, built by its own call so each static field
            // holds its own array.
            char[] chars = GetInvalidFileNameChars();

            return chars;
        }

        private static char[] GetInvalidLinkOSCmdInjectionChars()
        {
            char[] chars = GetInvalidOSCmdInjectionChars();
            bool omitUrlSchemaSeparator = false;
            bool omitUrlPathSeparator = false;

            foreach (char c in chars)
            {
                if (c == ':')
                    omitUrlSchemaSeparator = true;

                if (c == '/')
                    omitUrlPathSeparator = true;

                if (omitUrlSchemaSeparator == true)
                    if (omitUrlPathSeparator == true)
                        break;
            }

            if ((omitUrlSchemaSeparator == true) ||
                (omitUrlPathSeparator == true))
            {
                int nextChar = 0;
                int charsLength = chars.Length;

                // Each flag removes a slot only if that character was present, because the
                // path-level step may already have removed ':'.
                if (omitUrlSchemaSeparator)
                    charsLength -= 1;

                if (omitUrlPathSeparator)
                    charsLength -= 1;

                char[] charsWithoutPathSeparators = new char[charsLength];

                for (int x = 0; x < chars.Length; x++)
                {
                    if ((chars[x] != ':') &&
                        (chars[x] != '/'))
                    {
                        charsWithoutPathSeparators[nextChar++] = chars[x];
                    }
                }
                chars = charsWithoutPathSeparators;
            }
            return chars;
        }

        /// <summary>
        /// Appends ch only when it is absent, growing the array by one; chars comes back through
        /// ref because Array.Resize allocates a new array.
        /// </summary>
        private static void AddCharToArray(char ch, ref char[] chars)
        {
            if (Array.IndexOf(chars, ch) < 0)
            {
                Array.Resize(ref chars, chars.Length + 1);
                chars[chars.Length - 1] = ch;
            }
        }

        // Helper function for path validation
        private static bool ValidateFileChars(string path, char[] invalidChars)
        {
            // Any character from the set fails the path. The path may also hold at most one volume
            // separator, since IndexOf and LastIndexOf agree only when there is none (both -1) or
            // exactly one; C:\a:b gives 1 and 4 and fails.
            bool validPath = (path.IndexOfAny(invalidChars) < 0);
            // take in consideration the Windows volume use into the path string
            if (validPath)
                validPath = (path.IndexOf(Path.VolumeSeparatorChar) == path.LastIndexOf(Path.VolumeSeparatorChar));

            return validPath;
        }

        /// <summary>
        /// This function provides a consistent path validation for the entire aplication.
        /// This function is based on a serie of "Exist", "Valid" and "Invalid" tests to the
        /// string path.
        /// </summary>
        /// <param name="path">String to be validated</param>
        /// <param name="criteria">Select whether the string path exist into the file system or not.
        /// For validation "invalid" criteria (see below), this parameter is useless.
        /// Use ValidateType.FileExists to verify if the file exist in the file system
        /// use ValidateType.DirExists to verify if the path exist in the file system
        /// use ValidateType.FileChars to validate characters within the path with Path.GetInvalidPathChars() 
        /// structure
        /// use ValidateType.FileNameOnly to validate characters within the file name with 
        /// Path.GetInvalidFileNameChars()
        /// use ValidateType.OSCmdChars to validate characters within the path with Path.GetInvalidPathChars() 
        /// structure and try to avoid any class of OS command injection
        /// use ValidateType.OSCmdCharsURL to validate characters within the URL with Path.GetInvalidPathChars() 
        /// structure and try to avoid any class of OS command injection
        /// </param>
        /// <returns>true if passes the validation criteria. false elsewhere</returns>
        public static bool ValidPathString(string path, ValidateType criteria)
        {
            // Extract full path, this validate a valid drive into the base path.
            // this is a way to validate a file and directory existence
            if ((criteria != ValidateType.ValidURL) &&
                (criteria != ValidateType.OSCmdCharsURL))
            {
                // Non-URL checks work on the full path. GetFullPath throws for empty, malformed or
                // over-long paths, and any such exception becomes false.
                try
                {
                    path = Path.GetFullPath(path);
                }
                catch
                {
                    return false;
                }
            }

            // URL criteria reach this point unchanged, so their checks see the raw string.
            switch (criteria)
            {
                case ValidateType.FileExists:
                    {
                        if (File.Exists(path))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                case ValidateType.DirExists:
                    {
                        if (Directory.Exists(path))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                case ValidateType.FileChars:
                    {
                        // FileChars and OSCmdChars both go through ValidateFileChars with the
                        // separator-free sets, which adds the single-volume-separator rule.
                        return ValidateFileChars(path, InvalidFileNameChars);
                    }
                case ValidateType.FileNameOnlyChars:
                    {
                        return (path.IndexOfAny(InvalidFileNameOnlyChars) < 0);
                    }
                case ValidateType.OSCmdChars:
                    {
                        return ValidateFileChars(path, InvalidOSCmdChars);
                    }
                case ValidateType.OSCmdCharsURL:
                    {
                        // A plain character test, with no volume-separator rule.
                        return (path.IndexOfAny(InvalidURLOSCmdChars) < 0);
                    }
                case ValidateType.ValidURL:
                    {
                        // Only absolute URIs pass, so relative links fail.
                        return Uri.IsWellFormedUriString(path, UriKind.Absolute);
                    }
                // Any value outside the enumeration fails.
                default: return false;
            }
        }

        public enum ValidateType { FileExists, DirExists, FileChars, FileNameOnlyChars, OSCmdChars, OSCmdCharsURL, ValidURL };

        /// <summary>
        /// Parses the whole file as XML; a missing file, a read error or a malformed document all
        /// give false.
        /// </summary>
        public static bool ValidXMLFile(string fileName)
        {
            bool validXML = true;

            XmlDocument testXML = new XmlDocument();
            try
            {
                testXML.Load(fileName);
            }
            catch (Exception)
            {
                validXML = false;
            }

            return validXML;
        }

        public static bool ValidImageFile(string fileName)
        {
            Bitmap testImage = null;
            try
            {
                // The cast throws for images that are not bitmaps, such as metafiles, and that
                // exception is caught the same way as a load failure.
                testImage = (Bitmap)Image.FromFile(fileName);
            }
            catch
            {
                testImage = null;
            }
            bool validImage = (testImage != null);
            // Disposing releases the file handle that Image.FromFile keeps open.
            if (testImage != null) testImage.Dispose();
            return validImage;
        }

        public static int CryptoRandomPositiveInt()
        {
            RandomNumberGenerator r = RandomNumberGenerator.Create();
            byte[] b = new byte[4];
            r.GetBytes(b);
            int rand = (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | (b[3]);

            // Bytes are joined most significant first, and the mask keeps only the low 15 bits, so
            // the result is 0 to 32767; bytes 12 34 AB CD (hex) give 0xABCD & 0x7FFF = 0x2BCD =
            // 11213.
            rand &= 0x7fff;

            return rand;
        }

        /// <summary>
        /// Encrypts with the default CryptoCore key and IV and returns base64 text through
        /// cipherPasword.
        /// </summary>
        public static void EncryptPassword(SecureString securePassword, ref string cipherPasword)
        {
            CryptoCore ctc = new CryptoCore();
            // The SecureString is copied into an unmanaged BSTR and turned into a managed string
            // for encryption; the BSTR is then zeroed and freed.
            IntPtr unmanagedString = Marshal.SecureStringToBSTR(securePassword);

            cipherPasword = ctc.EncryptString(Marshal.PtrToStringAuto(unmanagedString));

            Marshal.ZeroFreeBSTR(unmanagedString);
            ctc.Dispose();
        }

        public static string EncryptPassword(string plainPasword)
        {
            CryptoCore ctc = new CryptoCore();
            string ret;

            ret = ctc.EncryptString(plainPasword);

            ctc.Dispose();

            return ret;
        }

        public static string EncryptPassword(string plainPasword, string key, string iv)
        {
            // Key and iv must meet the sizing of CryptoCore(string, string), and only
            // DecryptPassword with the same key and iv reverses the result.
            CryptoCore ctc = new CryptoCore(key, iv);
            string ret;

            ret = ctc.EncryptString(plainPasword);

            ctc.Dispose();

            return ret;
        }

        public static string DecryptPassword(string encrypted, string key, string iv)
        {
            CryptoCore ctc = new CryptoCore(key, iv);
            string ret;

            ret = ctc.DecryptString(encrypted);

            ctc.Dispose();
            return ret;
        }

        public static void DecryptPassword(string cipherPasword, ref SecureString securePassword)
        {
            // Cleared first, so an invalid input leaves the caller's SecureString empty.
            securePassword.Clear();

            try
            {
                // Verify base64 string
                byte[] testArray = Convert.FromBase64String(cipherPasword);
            }
            catch (Exception)
            {
                // Not base64: returns with the empty SecureString instead of letting the decoder
                // throw.
                return;
            }

            CryptoCore ctc = new CryptoCore();
            byte[] clearStreamBytes;

            // Decoded again here because the earlier test decode only checks the format.
            clearStreamBytes = ctc.DecryptBuffer(Convert.FromBase64String(cipherPasword));
            ctc.Dispose();

            char[] clearChars = Encoding.UTF8.GetChars(clearStreamBytes);
            // The plain bytes are zeroed as soon as they become characters, and each character is
            // zeroed right after it is appended.
            Array.Clear(clearStreamBytes, 0, clearStreamBytes.Length);

            for (int x = 0; x < clearChars.Length; x++)
            {
                securePassword.AppendChar(clearChars[x]);
                clearChars[x] = '\0';
            }
        }

        public static string DecryptPassword(string cipherPasword)
        {
            try
            {
                // Verify base64 string
                byte[] testArray = Convert.FromBase64String(cipherPasword);
            }
            catch (Exception)
            {
                // Non-base64 input yields an empty string rather than an exception.
                return "";
            }

            CryptoCore ctc = new CryptoCore();
            string ret;

            ret = ctc.DecryptString(cipherPasword);
            ctc.Dispose();

            return ret;
        }

        public static string DefaultCompanyLogoFile
        {
            get
            {
                // Stays empty when no matching image file is found.
                string defaultLogoFile = "";
                // get extension filter
                string folderMask = Path.GetDirectoryName(defaultCompanyLogoMask);
                string fileMask = Path.GetFileName(defaultCompanyLogoMask);
                DirectoryInfo defaultLogoDirInfo = new DirectoryInfo(folderMask);
                // GetFiles throws if the logo folder does not exist; the mask matches
                // defaultCompanyLogo with any extension, at top level only.
                FileInfo[] logoFiles = defaultLogoDirInfo.GetFiles(fileMask, SearchOption.TopDirectoryOnly);

                string ext;

                // get the first valis logo file
                foreach (FileInfo file in logoFiles)
                {
                    // The extension test is case-sensitive, and the first match in enumeration
                    // order wins.
                    ext = file.Extension;
                    // validate image
                    if ((ext == ".jpg") || (ext == ".bmp") || (ext == ".png") || (ext == ".tif"))
                    {
                        defaultLogoFile = file.FullName;
                        break;
                    }
                }

                // remove the remain files 
                foreach (FileInfo file in logoFiles)
                {
                    // if the valid logo file has been found, remove the other ones that may exist into user's working dir
                    // If the default logo file is empty (not found), remove all compatible logo files for same folder.
                    if (defaultLogoFile != file.FullName)
                    {
                        // Every other match is deleted; when no valid logo exists, defaultLogoFile
                        // stays empty and every matching file is removed.
                        File.Delete(file.FullName);
                    }
                }

                return defaultLogoFile;
            }
            set
            {
                // Null or empty values leave the stored logo untouched.
                if ((value == null) || value == "")
                    return;

                string ext = Path.GetExtension(value);

                // validate image
                if ((ext == ".jpg") || (ext == ".bmp") || (ext == ".png") || (ext == ".tif"))
                {
                    // The source must be an existing file with one of the four accepted
                    // extensions.
                    if (ValidPathString(value, ValidateType.FileExists))
                    {
                        // get extension filter
                        string folderMask = Path.GetDirectoryName(defaultCompanyLogoMask);
                        string fileMask = Path.GetFileName(defaultCompanyLogoMask);
                        DirectoryInfo defaultLogoDirInfo = new DirectoryInfo(folderMask);
                        FileInfo[] logoFiles = defaultLogoDirInfo.GetFiles(fileMask, SearchOption.TopDirectoryOnly);

                        // Normalized so the source can be compared with the stored files, which
                        // keeps it from being deleted when it already lives in the logo folder.
                        string sourceLogo = Path.GetFullPath(value);

                        // remove old logo files
                        foreach (FileInfo file in logoFiles)
                            if (!string.Equals(file.FullName, sourceLogo, StringComparison.OrdinalIgnoreCase))
                                File.Delete(file.FullName);

                        // For a .png source, the target becomes the mask path ending in
                        // defaultCompanyLogo.png.
                        string newDefaultLogo = defaultCompanyLogoMask.Replace(".*", ext);
                        // The copy is skipped when the source already is the target. Otherwise the
                        // target cannot exist, since the other stored logos were just deleted, so
                        // File.Copy without overwrite does not throw.
                        if (ValidPathString(newDefaultLogo, ValidateType.FileChars) &&
                            !string.Equals(Path.GetFullPath(newDefaultLogo), sourceLogo, StringComparison.OrdinalIgnoreCase))
                            File.Copy(value, newDefaultLogo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps one Rijndael instance set up by its constructor; each EncryptBuffer or DecryptBuffer
    /// call builds a fresh transform and runs the whole buffer through Process.
    /// </summary>
    public sealed class CryptoCore : IDisposable
    {
        protected SymmetricAlgorithm algorithm;

        // Secret key and seguritity crypto token (To create the private keys)
        static readonly byte[] Key = new byte[32];

        /// <summary>
        /// Key and IV are static and loaded by the parameterless constructor, so text encrypted by
        /// one default CryptoCore decrypts with any other default instance.
        /// </summary>
        static readonly byte[] IV = new byte[16];

        public CryptoCore()
        {
            // RijnDael is not specified its only the chosen alghoritm in the implementation.
            algorithm = new RijndaelManaged();
            // Normal count
            algorithm.Mode = CipherMode.CBC;
            // Create the private keys of the crypto alghoritm
            algorithm.Key = Key;
            // Keeps RijndaelManaged's default 128-bit block and padding; the 32-byte Key gives a
            // 256-bit key.
            algorithm.IV = IV;
        }

        public CryptoCore(string key, string iv)
        {
            // RijnDael is not specified its only the chosen alghoritm in the implementation.
            algorithm = new RijndaelManaged();
            // Normal count
            algorithm.Mode = CipherMode.CBC;
            // Key and block sizes are set before Key and IV are assigned, because the IV setter
            // checks its length against BlockSize. With 256-bit blocks, key and iv must each
            // encode to exactly 32 ASCII bytes, or the setters throw.
            algorithm.KeySize = 256;
            algorithm.BlockSize = 256;
            algorithm.Padding = PaddingMode.Zeros;
            // Create the private keys of the crypto alghoritm
            algorithm.Key = ASCIIEncoding.ASCII.GetBytes(key);
            algorithm.IV = ASCIIEncoding.ASCII.GetBytes(iv);
        }

        public void Dispose()
        {
            // Clear releases the algorithm's resources, so the instance must not be used after
            // Dispose.
            algorithm.Clear();
            GC.Collect();
        }

        /// <summary>
        /// The IV length must match the block size, and the key length must be a valid Rijndael key
        /// size, or the setters throw.
        /// </summary>
        public void SetBinaryKeys(byte[] Key, byte[] IV)
        {
            algorithm.Key = Key;
            algorithm.IV = IV;
        }

        public void ExtractBinaryKeys(out byte[] Key, out byte[] IV)
        {
            Key = algorithm.Key;
            IV = algorithm.IV;
        }

        // Main function processor

        protected byte[] Process(
            byte[] data,
            int startIndex,
            int count,
            ICryptoTransform cryptor)
        {
            // Init the lenght of the output stream
            int outputStreamLenght;
            // All left bytes from a block are filled with the alghoritm
            int blockRemain = count % algorithm.BlockSize;
            // The capacity is count rounded up to a multiple of BlockSize: with count 10 and
            // BlockSize 128, the remainder is 10 and the capacity 128. It only sizes the
            // MemoryStream at the start, and ToArray returns just the bytes actually written.
            if (blockRemain > 0)
            {
                outputStreamLenght = count + (algorithm.BlockSize - blockRemain);
            }
            else
                outputStreamLenght = count;

            // This is the output crypto stream
            MemoryStream ms = new MemoryStream(outputStreamLenght);
            // Create the crytpo stream

            CryptoStream cs = new CryptoStream(ms, cryptor, CryptoStreamMode.Write);
            cs.Write(data, startIndex, count);

            // Completes the final block, including padding, before the stream is closed.
            cs.FlushFinalBlock();

            cs.Close();
            cs = null;

            // Clean cryptor object
            cryptor.Dispose();
            cryptor = null;
            // Extract result byte array
            return ms.ToArray();
        }

        public byte[] EncryptBuffer(byte[] cleanBuffer)
        {
            byte[] cryptoBuffer;

            // Create encryptor
            ICryptoTransform cryptor = algorithm.CreateEncryptor();
            // Processes the whole buffer starting at offset 0.
            cryptoBuffer = Process(
                cleanBuffer,
                0,
                cleanBuffer.Length,
                cryptor);
            // Free memory
            cryptor.Dispose();
            // Return data encrypted
            return cryptoBuffer;
        }

        public byte[] DecryptBuffer(byte[] cryptoBuffer)
        {
            byte[] cleanBuffer;

            // Create decryptor
            ICryptoTransform cryptor = algorithm.CreateDecryptor();
            cleanBuffer = Process(
                cryptoBuffer,
                0,
                cryptoBuffer.Length,
                cryptor);
            // Free memory
            cryptor.Dispose();
            // Return data encrypted
            return cleanBuffer;
        }

        public string EncryptString(string plainText)
        {
            // Text goes from UTF-8 bytes to cipher bytes to base64, and DecryptString reverses
            // each step.
            return System.Convert.ToBase64String(EncryptBuffer(UTF8Encoding.UTF8.GetBytes(plainText)));

        }

        public string DecryptString(string encyptedText)
        {
            // Throws FormatException if the text is not base64; the single-argument
            // DecryptPassword tests the format before it calls this.
            return UTF8Encoding.UTF8.GetString(DecryptBuffer(System.Convert.FromBase64String(encyptedText)));
        }
    }

    /// <summary>
    /// Logger class.
    /// </summary>
    public class Logger
    {
        private bool _append;
        private string _filename = "";
        public bool Enabled = true;

        public Logger(string filename,
            bool append)
        {
            _filename = filename;
            _append = append;
        }

        /// <summary>
        /// True until the first enabled Write, which prepares the file once per instance.
        /// </summary>
        private bool _firstWrite = true;
        public void Write(string message)
        {
            // A disabled logger also skips the file preparation, so that step happens on the first
            // enabled call.
            if (Enabled == false)
                return;

            if (_firstWrite)
            {
                // Without append, or when the file is missing, the file is created empty and any
                // earlier content is discarded; this step runs outside the try below.
                if (_append == false ||
                    File.Exists(_filename) == false)
                {
                    StreamWriter log = File.CreateText(_filename);
                    log.Close();
                }
                _firstWrite = false;
            }
            try
            {
                // Each message opens, appends to and closes the file, so nothing stays open
                // between calls. A line holds the short date, the short time, three spaces and the
                // message, and failures are dropped.
                StreamWriter log = File.AppendText(_filename);
                DateTime t = DateTime.Now;
                log.WriteLine("{0} {1}   {2}", t.ToShortDateString(), t.ToShortTimeString(), message);
                log.Close();

            }
            catch (Exception) { }
        }
    }
}
