/*
 * Converts strings to and from Base64 ciphertext with AES, taking the key as a Base64 string that
 * is decoded to raw bytes. Encryption encodes the text as UTF-8, pads it with PKCS7 and
 * Base64-encodes the result; decryption reverses those steps. Either method logs any exception
 * through Unity and returns null, so callers must check for null.
 */
namespace QuataBex.NetWork
{
    using System;
    using System.Text;
    using System.Security.Cryptography;
    using UnityEngine;

    internal static class AES
    {
        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="EncryptStr">待加密字符串</param>
        /// <param name="Key">密钥</param>
        /// <returns>加密后的字符串（返回空值代表发生了异常情况）</returns>
        internal static String AESEncryptor(String EncryptStr, String Key)
        {
            try
            {
                byte[] keyArray = Convert.FromBase64String(Key);
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(EncryptStr);
                RijndaelManaged rDel = new RijndaelManaged();
                // The decoded key must be 16, 24 or 32 bytes; any other length throws here and the
                // method returns null.
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = rDel.CreateEncryptor();
                // With the default 16-byte block, a 5-byte input becomes one 16-byte block, while
                // a 16-byte input gains a full padding block and yields 32 bytes.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (Exception exception)
            {
                Debug.LogError(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="DecryptStr">待解密字符串</param>
        /// <param name="Key">密钥</param>
        /// <returns>解密后的字符串（返回空值代表发生了异常情况）</returns>
        internal static String AESDecryptor(String DecryptStr, String Key)
        {
            try
            {
                byte[] keyArray = Convert.FromBase64String(Key);
                byte[] toDecryptArray = Convert.FromBase64String(DecryptStr);
                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = rDel.CreateDecryptor();
                // Ciphertext whose length is not a multiple of 16, or whose padding does not check
                // out, throws and gives null.
                byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception exception)
            {
                Debug.LogError(exception.Message);
                return null;
            }
        }
    }
}
