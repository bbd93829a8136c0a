using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin.Shared
{
    // RSA with a key pair kept in the key container that key names; the cipher text is Base64.
    public static class RsaExtensions
    {
        static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
        }

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key)) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key)) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
        }
    }
}
