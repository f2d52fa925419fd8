/*
 * Joins a name-value collection into a URL-encoded query string, encrypts its UTF-8 bytes with
 * AES-CBC, and returns one name=value parameter carrying the IV and the ciphertext as Base64.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace LORVETRO.TradingBL
{
    /// <summary>
    /// Encrypts query-string values into one parameter: AES-256-CBC under the key's SHA-256, the IV in front, Base64, URL-encoded.
    /// </summary>
    public static class CryptoQueryStringHandler
    {
        public static string EncryptQueryStrings(NameValueCollection values, string key, string name)
        {
            string[] pairs = new string[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                pairs[i] = HttpUtility.UrlEncode(values.GetKey(i)) + "=" + HttpUtility.UrlEncode(values[i]);
            }
            byte[] plain = Encoding.UTF8.GetBytes(string.Join("&", pairs));
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                // Hashing the key string gives 32 bytes whatever its length, so AES runs with a
                // 256-bit key.
                aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                // The 16-byte IV goes in front of the ciphertext; a 20-byte plaintext pads to 32
                // cipher bytes, so the result is 48 bytes.
                byte[] data = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(data, 0);
                cipher.CopyTo(data, aes.IV.Length);
                // URL-encoding keeps Base64's plus, slash and equals signs intact inside a query
                // string.
                return name + "=" + HttpUtility.UrlEncode(Convert.ToBase64String(data));
            }
        }
    }
}
