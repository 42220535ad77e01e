namespace QuataBex.NetWork
{
    using System;
    using System.Text;
    using System.Security.Cryptography;

    internal static class Security
    {
        /// <summary>
        /// 采用 SHA512 针对输入的密码进行加密
        /// </summary>
        /// <param name="password">明文密码</param>
        /// <returns>密文密码</returns>
        internal static string PwdEncryptor(string password)
        {
            // Produces 128 lowercase hex characters; the same password always gives the same
            // string.
            return GetHash(SHA512.Create(), password);
        }

        private static string GetHash(HashAlgorithm hashAlgorithm, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = hashAlgorithm.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder stringBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" keeps leading zeros, so byte 0x0A becomes "0a" and every byte takes exactly
                // two characters.
                stringBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return stringBuilder.ToString();
        }

        private static bool VerifyHash(HashAlgorithm hashAlgorithm, string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetHash(hashAlgorithm, input);

            // Create a StringComparer an compare the hashes.
            StringComparer stringComparer = StringComparer.OrdinalIgnoreCase;

            // Case-insensitive, so an uppercase hex hash also matches.
            return stringComparer.Compare(hashOfInput, hash) == 0;
        }
    }
}
