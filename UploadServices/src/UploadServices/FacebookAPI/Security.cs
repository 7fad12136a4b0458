/*
 * Computes MD5 request signatures. Parameters are written as key=value in key order with no
 * separator, the secret is appended, and the UTF-8 bytes are hashed into 32 lowercase hex digits.
 * GenerateSignature is the one FbGraph calls. GenerateFacebookParametersMD5Hash builds the same
 * kind of hash in the SortedDictionary's own order, without trimming.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UploadServices.FacebookAPI{
    internal static class Security {
        internal static string GenerateFacebookParametersMD5Hash(SortedDictionary<string, string> parameters, string facebookSecret) {
            var stringBuilder = new System.Text.StringBuilder(50);
            // Relies on the SortedDictionary's own ordering, so the comparer it was built with
            // decides the key order in the hashed string.
            foreach (string parameterKey in parameters.Keys) {
                stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, "{0}={1}", parameterKey, parameters[parameterKey]));
            }

            stringBuilder.Append(facebookSecret);

            var fmd5 = new MD5CryptoServiceProvider();
            byte[] hashedBytes = System.Text.Encoding.ASCII.GetBytes(stringBuilder.ToString());
            hashedBytes = fmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(stringBuilder.ToString()));

            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < hashedBytes.Length; i++) {
                sb.Append(hashedBytes[i].ToString("x2"));
            }

            return sb.ToString().ToLower();
        }

        public static string GenerateSignature(IDictionary<string, string> parameters, string Secret) {
            var stringBuilder = new System.Text.StringBuilder();
            var keyList = ParameterDictionaryToList(parameters);
            // Sorting makes the hash independent of insertion order. For example, {message: hi,
            // access_token: t} with secret s hashes the string access_token=tmessage=his.
            keyList.Sort();
            foreach (string key in keyList) {
                stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, "{0}={1}", key, parameters[key]));
            }
            stringBuilder.Append(Secret);

            var md5 = MD5.Create();
            // Trim drops leading and trailing whitespace before hashing, so a trailing space in
            // the secret, or in the last value when the secret is empty, doesn't change the
            // signature.
            var combined = md5.ComputeHash(Encoding.UTF8.GetBytes(stringBuilder.ToString().Trim()));
            stringBuilder = new System.Text.StringBuilder();
            foreach (byte b in combined) {
                stringBuilder.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            }
            return stringBuilder.ToString();
        }

        private static List<string> ParameterDictionaryToList(IEnumerable<KeyValuePair<string, string>> parameterDictionary) {
            var types = new List<string>();    
            foreach (KeyValuePair<string, string> param in parameterDictionary) {
                types.Add(string.Format(CultureInfo.InvariantCulture, "{0}", param.Key));
            }
            return types;
        }
    }
}
