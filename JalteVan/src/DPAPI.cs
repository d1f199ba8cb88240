/*
 * Wraps the Windows Data Protection API (ProtectedData) at machine scope, so bytes encrypted by
 * Protect can be decrypted by Unprotect only on the same computer, by any user there.
 */
using System;
using System.Security.Cryptography;

namespace JalteVan
{
    internal class DPAPI
    {
        /// <summary>
        /// Both calls pass this as extra entropy, and Unprotect succeeds only with the same bytes
        /// that Protect used.
        /// </summary>
        static byte[] s_aditionalEntropy = { 0, 0, 0, 0, 0 };
        
        public static byte[] Protect(byte[] data)
        {
            try
            {
                // 使用 LocalMachine 範圍保護數據，所有該台電腦上的用戶皆可以解密。
                return ProtectedData.Protect(data, s_aditionalEntropy, DataProtectionScope.LocalMachine);
            }
            catch (CryptographicException e)
            {
                // The CryptographicException is rethrown as a plain Exception that keeps only its
                // message, so callers cannot catch CryptographicException here.
                throw new Exception("Data was not encrypted. An error occurred." + Environment.NewLine + e.Message);
            }
        }
        
        public static byte[] Unprotect(byte[] data)
        {
            try
            {
                // 使用 LocalMachine 範圍保護數據，所有該台電腦上的用戶皆可以解密。
                return ProtectedData.Unprotect(data, s_aditionalEntropy, DataProtectionScope.LocalMachine);
            }
            catch (CryptographicException e)
            {
                throw new Exception("Data was not decrypted. An error occurred." + Environment.NewLine + e.Message);
            }
        }
    }
}
