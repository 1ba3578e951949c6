/*
 * Encrypts and decrypts strings with TripleDES, turning a password into the key through its MD5
 * hash and carrying the ciphertext as Base64 text. EncryptMessage and DecryptMessage use the same
 * key derivation and IV. Text produced by one with a given password can therefore be read back by
 * the other only with that same password.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace RadioBox
{  // Encrypt and Decrypt messages: 

    class crypt
    {

        internal static string DecryptMessage(string encryptedBase64, string password)
        {
            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();

            // TripleDES works on 8-byte blocks, so the IV is 8 bytes; both methods must set the
            // same IV for a round trip to succeed.
            tripleDes.IV = new byte[8];

            // CryptoAPI's RC2/MD5/128 key derivation: the MD5 hash of the password (no salt).
            tripleDes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));

            // convert the encrypted message from base 64 into a byte array:
            byte[] encryptedMessage = Convert.FromBase64String(encryptedBase64);

            // The capacity is only a starting size, and the stream grows as the decryptor writes.
            // Input that is not valid Base64 has already thrown a FormatException on the line
            // above.
            MemoryStream ms = new MemoryStream(encryptedBase64.Length);
            // decrypt the byte array
            CryptoStream decStream = new CryptoStream(ms, tripleDes.CreateDecryptor(), CryptoStreamMode.Write);
            decStream.Write(encryptedMessage, 0, encryptedMessage.Length);
            // FlushFinalBlock strips the padding; with a wrong password this step usually fails
            // with a CryptographicException.
            decStream.FlushFinalBlock();

            byte[] decryptedMessage = new byte[ms.Length];

            // The buffer is read back before decStream.Close, because closing the CryptoStream
            // also closes the MemoryStream.
            ms.Position = 0;
            ms.Read(decryptedMessage, 0, (int)ms.Length);

            decStream.Close();

            // convert the decrypted byte array back into a string again:
            return Encoding.UTF8.GetString(decryptedMessage);
        }
        internal static string EncryptMessage(string plainMessage, string password)
        {
            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();

            tripleDes.IV = new byte[8];

            // CryptoAPI's RC2/MD5/128 key derivation: the MD5 hash of the password (no salt).
            tripleDes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));

            MemoryStream ms = new MemoryStream(plainMessage.Length * 2);
            CryptoStream encStream = new CryptoStream(ms, tripleDes.CreateEncryptor(), CryptoStreamMode.Write);

            byte[] plainBytes = Encoding.UTF8.GetBytes(plainMessage);
            encStream.Write(plainBytes, 0, plainBytes.Length);
            // FlushFinalBlock pads to a whole block: a 5-byte UTF-8 message becomes 8 encrypted
            // bytes, which the return line turns into 12 Base64 characters.
            encStream.FlushFinalBlock();

            // read the encrypted bytes from the memory stream into our result vector
            byte[] encryptedMessage = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(encryptedMessage, 0, (int)ms.Length);

            encStream.Close();

            // take the encrypted bytes, convert them from binary to ASCII base 64
            // so that they can be included in a string and passed on the command line:
            return Convert.ToBase64String(encryptedMessage);
        }
    }
}
