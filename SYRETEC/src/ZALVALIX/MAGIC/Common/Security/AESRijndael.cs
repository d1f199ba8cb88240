/*
 * Encrypts and decrypts strings with AES in CBC mode and derives the key from a pass phrase by
 * PBKDF2 (Rfc2898DeriveBytes), using the given salt, hash and iteration count. Encrypt returns
 * Base64 text and Decrypt accepts it. A round trip needs the same pass phrase, salt, hash,
 * iterations, IV and key size on both sides.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Security
{
    public class AESRijndael
    {
        public static string Encrypt(string plainText, string passPhrase, string saltValue,
            HashAlgorithmName hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // The IV is the ASCII bytes of initVector and must be exactly 16 bytes, the AES block
            // size, or the IV setter throws.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // Rfc2898DeriveBytes rejects salts shorter than 8 bytes, so saltValue needs at least 8
            // ASCII characters.
            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passPhrase, saltValueBytes, passwordIterations, hashAlgorithm);
            
            // keySize is in bits, so 256 asks for 32 bytes and 128 for 16; AES accepts only 128,
            // 192 or 256.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            string cipherTextStr;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = keyBytes;
                aesAlg.IV = initVectorBytes;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer flushes it and closes the CryptoStream, which
                        // writes the final padded block. The buffer is read only after this, since
                        // reading earlier would miss that last block.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))  // Encrypt
                            swEncrypt.Write(plainText);
                          
                        byte[] cipherTextBytes = msEncrypt.ToArray();
                        cipherTextStr = Convert.ToBase64String(cipherTextBytes);
                    }
                }
             }
            return cipherTextStr;
        }


        public static string Decrypt(string cipherText, string passPhrase, string saltValue,
            HashAlgorithmName hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);
            // Text that is not valid Base64 throws FormatException here, before any key is
            // derived.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passPhrase, saltValueBytes, passwordIterations, hashAlgorithm);
            
            byte[] keyBytes = password.GetBytes(keySize / 8);

            string plainTextStr = null;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = keyBytes;
                aesAlg.IV = initVectorBytes;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipherTextBytes))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            plainTextStr = srDecrypt.ReadToEnd();
                    }
                }
            }

            return plainTextStr;
        }
    }
}
