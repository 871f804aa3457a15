namespace Core
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static class Util
    {
        public static string md5(string str)
        {
            // ASCII encoding turns each non-ASCII character into '?' before hashing.
            byte[] bytes = Encoding.ASCII.GetBytes(str);
            byte[] buffer2 = ((HashAlgorithm) MD5.Create()).ComputeHash(bytes);
            // For example, "0A-1B" becomes "0a1b".
            return (BitConverter.ToString(buffer2).Replace("-", string.Empty).ToLower());
        }
    }
}
