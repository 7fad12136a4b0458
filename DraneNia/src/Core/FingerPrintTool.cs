/*
 * Keeps a buffer of 32-byte fingerprint records and checks them against a Fingerprint comparer,
 * and formats a 32-byte fingerprint as text. CheckEntry asks GetNumberOfEntries how many leading
 * records are non-empty, scanning at most MAX_ENTRIES of them. It then copies each record out with
 * GetEntry and returns true on the first one that Fingerprint.CheckFingerPrint accepts. The
 * entries buffer must hold at least MAX_ENTRIES * 32 bytes before counting, or Buffer.BlockCopy
 * throws. BuildLongFP and BuildShortFP are static and independent of that state.
 */
using System;
using System.Security.Cryptography;

namespace DraneNia.Core
{
    public class FingerPrintTool
    {
        /// <summary>
        /// Comparer created once in the constructor; CheckEntry passes every candidate record to
        /// it.
        /// </summary>
        Fingerprint fingerprint;

        public FingerPrintTool()
        {
            fingerprint = new Fingerprint();
        }

        private byte[] entries;
        public byte[] Entries
        { get { return entries; } private set { } }

        /// <summary>
        /// Caps how many records are scanned; with 1, only bytes 0..31 of entries are examined. It
        /// is public static and not readonly, so raising it makes every instance read further into
        /// entries.
        /// </summary>
        public static byte MAX_ENTRIES = 1;

        private static int START_POS = 32;
        /// <summary>
        /// Size of one record, used both as the copy stride and as the only length IsEmpty accepts.
        /// </summary>
        private static int FP_LENGTH = 32;

        public void Init(string vendorCode, int haspFeature)
        {
        }

        /// <summary>
        /// Counts consecutive non-empty records from the start and stops at the first empty one, so
        /// a zero record in slot 0 gives 0 even if later slots hold data. Record n is read from
        /// byte offset n * 32.
        /// </summary>
        public int GetNumberOfEntries()
        {
            int actualFingerprints = 0; // DSPe is only allowed to have ONE fingerprint, if there are more than one, the old ones are ignored

            for (int n = 0; n < MAX_ENTRIES; n++)
            {
                byte[] fingerPrint = new byte[FP_LENGTH];
                Buffer.BlockCopy(entries, n * FP_LENGTH, fingerPrint, 0, FP_LENGTH);

                if (IsEmpty(fingerPrint)) // stop at first empty fingerprint
                    break;

                actualFingerprints++;
            }

            return actualFingerprints;
        }

        /// <summary>
        /// Null, a length other than FP_LENGTH, or all-zero bytes all count as empty; one non-zero
        /// byte makes it non-empty.
        /// </summary>
        private bool IsEmpty(byte[] bytes)
        {
            if (bytes == null)
                return true;

            if (bytes.Length != FP_LENGTH)
                return true;

            foreach (byte b in bytes)
            {
                if (b != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a fresh copy of record n from bytes n*32 .. n*32+31 (n = 1 reads 32..63), so
        /// callers cannot alter the buffer through it. A negative n or one past the buffer makes
        /// BlockCopy throw.
        /// </summary>
        public byte[] GetEntry(int n)
        {
            byte[] fingerPrint = new byte[FP_LENGTH];
            Buffer.BlockCopy(entries, n * FP_LENGTH, fingerPrint, 0, FP_LENGTH);

            return fingerPrint;
        }

        /// <summary>
        /// A null buffer or a zero count gives false without calling the comparer; otherwise the
        /// first accepted record gives true.
        /// </summary>
        public bool CheckEntry()
        {
            if (entries == null)
                return false;

            int nFingerPrints = GetNumberOfEntries();
            if (nFingerPrints == 0)
                return false;

            for (int i = 0; i < nFingerPrints; i++)
            {
                if (fingerprint.CheckFingerPrint(GetEntry(i)))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Two uppercase hex digits per byte with no separators, so 32 bytes give 64 characters and
        /// an empty array gives an empty string.
        /// </summary>
        public static string BuildLongFP(byte[] bytes)
        {
            string fp = "";
            foreach (byte b in bytes)
                fp += b.ToString("X2");

            return fp;
        }

        /// <summary>
        /// Splits the 32 bytes into four 8-byte quarters, hashes each with MD5, and keeps the first
        /// two bytes of each hash as four hex digits, giving the form XXXX-XXXX-XXXX-XXXX (19
        /// characters). Any other input length returns an empty string, and a null array throws on
        /// the Length check.
        /// </summary>
        public static string BuildShortFP(byte[] bytes) // from byte array with n entries (straight from key)
        {
            if (bytes.Length != 32)
                return ""; // empty string!!

            byte[] bytes1 = new byte[8];
            byte[] bytes2 = new byte[8];
            byte[] bytes3 = new byte[8];
            byte[] bytes4 = new byte[8];

            Buffer.BlockCopy(bytes,  0,  bytes1, 0, 8);
            Buffer.BlockCopy(bytes,  8,  bytes2, 0, 8);
            Buffer.BlockCopy(bytes, 16,  bytes3, 0, 8);
            Buffer.BlockCopy(bytes, 24,  bytes4, 0, 8);

            // One MD5 instance serves all four ComputeHash calls; each call hashes its quarter
            // independently.
            MD5 m = new MD5CryptoServiceProvider();

            byte[] m1Hash = m.ComputeHash(bytes1);
            byte[] m2Hash = m.ComputeHash(bytes2);
            byte[] m3Hash = m.ComputeHash(bytes3);
            byte[] m4Hash = m.ComputeHash(bytes4);

            string s = TwoBytesToHex(m1Hash) + '-' + 
                       TwoBytesToHex(m2Hash) + '-' + 
                       TwoBytesToHex(m3Hash) + '-' + 
                       TwoBytesToHex(m4Hash);

            return s;
        }

        private static string TwoBytesToHex(byte[] bytes) // convert first two bytes of hash to hex string (4 digits in total)
        {
            byte[] bytes4 = new byte[2];
            Buffer.BlockCopy(bytes, 0, bytes4, 0, 2);

            string s = "";
            foreach (byte b in bytes4)
                s += b.ToString("X2");

            return s;
        }
    }
}
