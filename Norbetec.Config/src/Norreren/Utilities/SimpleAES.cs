using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Norreren.Utilities
{
    /// <summary>
    /// AES encryption utilities
    /// </summary>
    public class SimpleAES
    {
        private readonly byte[] encryptionKey;
        private readonly byte[] encryptionVector;

        private readonly ICryptoTransform encryptor;
        private readonly ICryptoTransform decryptor;
        private readonly UTF8Encoding encoder;

        /// <summary>
        /// Generates an encryption key.
        /// </summary>
        /// <returns>The encryption key.</returns>
        public static byte[] GenerateEncryptionKey()
        {
            //Generate a Key.
            RijndaelManaged rm = new RijndaelManaged();
            rm.GenerateKey();
            return rm.Key;
        }
        /// <summary>
        /// Generates a unique encryption vector
        /// </summary>
        /// <returns>The encryption vector.</returns>
        public static byte[] GenerateEncryptionVector()
        {
            //Generate a Vector
            RijndaelManaged rm = new RijndaelManaged();
            rm.GenerateIV();
            return rm.IV;
        }
        

        /// <summary>
        /// Encrypts a string and returns the encrypted bytes as a string of three-digit numbers.
        /// </summary>
        /// <param name="plainText">Text to be encrypted</param>
        /// <returns>Returns encrypted string</returns>
        public string EncryptToString(string plainText)
        {
            return ByteArrToString(Encrypt(plainText));
        }

       

        /// <summary>
        /// Encrypts a string. Returns an array of bytes containing the encrypted string.
        /// </summary>
        /// <param name="plainText">Text to be encrypted</param>
        /// <returns>Returns encrypted byte array</returns>
        public byte[] Encrypt(string plainText)
        {
            //Translates our text value into a byte array.
            Byte[] bytes = encoder.GetBytes(plainText);

            //Used to stream the data in and out of the CryptoStream.
            MemoryStream memoryStream = new MemoryStream();

            /*
             * We will have to write the unencrypted bytes to the stream,
             * then read the encrypted result back from the stream.
             */
#region Write the decrypted value to the encryption stream
            CryptoStream cs = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            // The padding leaves the ciphertext a whole number of 16-byte blocks, so 5 plaintext
            // bytes become 16 bytes and a 48-character string.
            cs.Write(bytes, 0, bytes.Length);
            // Without this the last block and its padding are never written to memoryStream.
            cs.FlushFinalBlock();
#endregion

#region Read encrypted value back out of the stream
            // Writing left the position at the end, so it is rewound before reading the result
            // back.
            memoryStream.Position = 0;
            byte[] encrypted = new byte[memoryStream.Length];
            memoryStream.Read(encrypted, 0, encrypted.Length);
#endregion

            //Clean up.
            cs.Close();
            memoryStream.Close();

            return encrypted;
        }
        /// <summary>
        /// Decrypts a string of three-digit numbers. Returns an empty string for empty input.
        /// </summary>
        /// <param name="encryptedText">Text to be decrypted</param>
        /// <returns>Returns decrypted string</returns>
        public string DecryptString(string encryptedText)
        {
            // Empty input is handled here because StrToByteArray throws on an empty string.
            if (string.IsNullOrEmpty(encryptedText))
            {
                return "";
            }
            return Decrypt(StrToByteArray(encryptedText));
        }



        /// <summary>
        /// Decrypts a byte array. Returns a UTF-8 string
        /// </summary>
        /// <param name="cipherText">Text to be Decrypted</param>
        /// <returns>Returns decrypted string</returns>
        public string Decrypt(byte[] cipherText)
        {
            //Used to stream the data in and out of the CryptoStream.
            MemoryStream memoryStream = new MemoryStream();
            /*
             * We will have to write the encrypted bytes to the stream,
             * then read the decrypted result back from the stream.
             */
#region Write Encrypted Value to stream
            CryptoStream cs = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
            cs.Write(cipherText, 0, cipherText.Length);
            // This strips the padding, and it throws CryptographicException when the key, vector
            // or padding does not match.
            cs.FlushFinalBlock();
#endregion

#region Read Decrypted Value from Stream
            memoryStream.Position = 0;

            byte[] decryptedBytes = new byte[memoryStream.Length];
            memoryStream.Read(decryptedBytes, 0, decryptedBytes.Length);
#endregion

            //Clean Up.
            memoryStream.Close();
            //Translate into text.
            return encoder.GetString(decryptedBytes);
        }

        public SimpleAES()
        {
            encoder = new UTF8Encoding();
            encryptionKey = StrToByteArray(SimpleAESConstants.KEY);
            encryptionVector = StrToByteArray(SimpleAESConstants.VECTOR);
            //Get a encryptor that uses the Key and Vector
            RijndaelManaged rm = new RijndaelManaged();
            // Every call uses the one key and vector parsed from SimpleAESConstants. They must
            // parse to a valid AES key of 16, 24 or 32 bytes and a 16-byte vector, or creating the
            // transform throws.
            encryptor = rm.CreateEncryptor(encryptionKey, encryptionVector);
            decryptor = rm.CreateDecryptor(encryptionKey, encryptionVector);
        }
        public byte[] StrToByteArray(string str)
        {
            if (str.Length == 0)
            {
                throw new Exception(SimpleAESConstants.STR_TO_BYTE_ARRAY_ERROR);
            }

            byte val;
            // Each byte takes exactly three digits, so "007042200" has length 9 and gives {7, 42,
            // 200}.
            byte[] byteArr = new byte[str.Length / 3];

            int i = 0;
            int j = 0;
            do
            {
                // A chunk above 255 throws OverflowException. A length that is not a multiple of 3
                // makes Substring throw on the last short chunk.
                val = byte.Parse(str.Substring(i, 3));
                byteArr[j++] = val;
                i += 3;
            }
            while (i < str.Length);
            return byteArr;
        }
        public string ByteArrToString(byte[] byteArr)
        {
            byte val;
            string tempStr = string.Empty;
            // An empty array yields an empty string. Every byte must take exactly three characters
            // so that StrToByteArray can split the string back.
            for (int i = 0; i <= byteArr.GetUpperBound(0); i++)
            {
                val = byteArr[i];
                if (val < (byte)10)
                {
                    tempStr += SimpleAESConstants.ZERO + SimpleAESConstants.ZERO + val.ToString();
                }
                else if (val < (byte)100)
                {
                    tempStr += SimpleAESConstants.ZERO + val.ToString();
                }
                else
                {
                    tempStr += val.ToString();
                }
            }
            return tempStr;
        }
    }
}
