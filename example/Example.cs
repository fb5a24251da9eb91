/*
 * Encrypts args[0] with secret args[1], then prints the Base64 ciphertext and the decrypted text.
 */
#:project ../src
using System;
using System.Text;
using BelveTia.Crypto;

byte[] v_Cipher = AES.Encrypt(Encoding.UTF8.GetBytes(args[0]), args[1]);
Console.WriteLine(Convert.ToBase64String(v_Cipher));
Console.WriteLine(Encoding.UTF8.GetString(AES.Decrypt(v_Cipher, args[1])));
