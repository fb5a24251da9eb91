/*
 * Encrypts and decrypts byte arrays with AES, using a key and IV derived from a shared secret
 * string through PBKDF2 with a fixed salt. Both methods derive key material in the same order, so
 * data encrypted with a secret decrypts only with that same secret.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace BelveTia.Crypto
{
    public sealed class AES
    {
        public static byte[] Encrypt(byte[] inputData, string sharedSecret)
        {
            // An empty secret is rejected with the same ArgumentNullException as a null one.
            if (String.IsNullOrEmpty(sharedSecret))
            {
                throw new ArgumentNullException("sharedSecret");
            }

            Rfc2898DeriveBytes v_RandomKey = new Rfc2898DeriveBytes(sharedSecret, _salt);

            //Set up
            AesManaged v_AES = new AesManaged();
            v_AES.Key = v_RandomKey.GetBytes(v_AES.KeySize / 8);
            // The IV comes from the bytes that follow the key in the same derivation stream, so
            // Decrypt must request the key first and then the IV, in the same sizes; with the
            // default 256-bit key and 128-bit block, that is 32 bytes and then 16.
            v_AES.IV = v_RandomKey.GetBytes(v_AES.BlockSize / 8);

            ICryptoTransform v_Encryptor = v_AES.CreateEncryptor(v_AES.Key, v_AES.IV);

            //Encrypt
            using (MemoryStream v_DataStream = new MemoryStream())
            {
                using (CryptoStream v_CryptoStream = new CryptoStream(v_DataStream, v_Encryptor, CryptoStreamMode.Write))
                {
                    using (MemoryStream v_InputStream = new MemoryStream(inputData))
                    {
                        v_InputStream.CopyTo(v_CryptoStream);
                    }
                }

                // The CryptoStream has been disposed by this point, which writes the final padded
                // block; ToArray still works on the closed MemoryStream.
                return v_DataStream.ToArray();
            }
        }

        public static byte[] Decrypt(byte[] cipherText, string sharedSecret)
        {
            if (String.IsNullOrEmpty(sharedSecret))
            {
                throw new ArgumentNullException("sharedSecret");
            }

            Rfc2898DeriveBytes v_RandomKey = new Rfc2898DeriveBytes(sharedSecret, _salt);

            // Create an AesManaged object
            // with the specified key and IV.
            AesManaged v_AES = new AesManaged();
            v_AES.Key = v_RandomKey.GetBytes(v_AES.KeySize / 8);
            v_AES.IV = v_RandomKey.GetBytes(v_AES.BlockSize / 8);

            ICryptoTransform v_Decryptor = v_AES.CreateDecryptor(v_AES.Key, v_AES.IV);

            // Create the streams used for decryption.
            using (MemoryStream v_DataStream = new MemoryStream(cipherText))
            {
                using (CryptoStream v_CryptoStream = new CryptoStream(v_DataStream, v_Decryptor, CryptoStreamMode.Read))
                {
                    using (MemoryStream v_OutputStream = new MemoryStream())
                    {
                        // A wrong secret or altered ciphertext can make the final padding check
                        // throw a CryptographicException here.
                        v_CryptoStream.CopyTo(v_OutputStream);
                        return v_OutputStream.ToArray();
                    }
                }

            }
        }

        /// <summary>
        /// Encrypt and Decrypt share this salt, which keeps their derived keys equal.
        /// </summary>
        static private byte[] _salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
    }
}
