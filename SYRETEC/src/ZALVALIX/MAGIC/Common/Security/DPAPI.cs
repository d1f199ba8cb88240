/*
 * Wraps Windows DPAPI in machine scope: data protected here can be unprotected by any user on the
 * same machine but not on another. Both calls add the same fixed entropy bytes, and these must
 * match for decryption to succeed.
 */
using System;
using System.Security.Cryptography;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Security
{
    class DPAPI
    {
        // Create byte array for additional entropy when using Protect method.
        static byte[] s_aditionalEntropy = { 9, 8, 7, 6, 5 };
        
        public static byte[] Protect(byte[] data)
        {
            try
            {
                // Encrypt the data using DataProtectionScope.LocalMachine.
                return ProtectedData.Protect(data, s_aditionalEntropy, DataProtectionScope.LocalMachine);
            }
            catch (CryptographicException e)
            {
                // Only the message text of the CryptographicException is kept; the exception
                // itself is not attached as the inner exception.
                throw new Exception("Data was not encrypted. An error occurred."
                    + Environment.NewLine + e.Message);

            }
        }

        public static byte[] Unprotect(byte[] data)
        {
            try
            {
                //  Decrypt the data using DataProtectionScope.LocalMachine.
                return ProtectedData.Unprotect(data, s_aditionalEntropy, DataProtectionScope.LocalMachine);
            }
            catch (CryptographicException e)
            {
                throw new Exception("Data was not decrypted. An error occurred."
                    + Environment.NewLine + e.Message);
            }
        }
    }
}
