/*
 * Hashes a string's ASCII bytes with MD5 and returns the hash as 32 lowercase hex characters.
 */
namespace Core
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static class Util
    {
        public static string md5(string str)
        {
            // ASCII encoding turns non-ASCII characters into '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(str);
            byte[] hash = MD5.Create().ComputeHash(bytes);
            return (BitConverter.ToString(hash).Replace("-", string.Empty).ToLower());
        }
    }
}
