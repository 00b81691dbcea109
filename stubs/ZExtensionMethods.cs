// Stand-in for the string extensions of Z.ExtensionMethods (not served here) that this program calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    public static class StringExtensions
    {
        public static string[] Split(this string @this, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return @this.Split(new[] { separator }, options);
        }

        /// <summary>RSA with the key pair kept in the key container named by key.</summary>
        public static string EncryptRSA(this string @this, string key)
        {
            using (var rsa = Rsa(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(@this), true));
        }

        public static string DecryptRSA(this string @this, string key)
        {
            using (var rsa = Rsa(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(@this), true));
        }

        static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }) { PersistKeyInCsp = true };
        }
    }
}
