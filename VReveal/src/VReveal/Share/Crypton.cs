using DraneNia.Core;

namespace VReveal.Share
{
    /// <summary>
    /// Encrypts the remembered share passwords kept in desktop.xml, with DraneNia.Core's
    /// CryptoCore (through SecurityTools); the stored form is Base64. An empty value, or text
    /// that is not Base64, decrypts to "".
    /// </summary>
    public class Crypton
    {
        public string EncryptToString(string plainText)
        {
            return SecurityTools.EncryptPassword(plainText);
        }

        public string DecryptString(string encryptedText)
        {
            // Nothing stored (e.g. after Change User) is no password.
            if (string.IsNullOrEmpty(encryptedText))
                return "";
            return SecurityTools.DecryptPassword(encryptedText);
        }
    }
}
