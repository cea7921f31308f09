/*
 * Encrypts and decrypts strings with AES-128 in CBC mode with PKCS7 padding, passing ciphertext
 * around as Base64. The IV and key arrive as strings and are turned into bytes with UTF-8, so the
 * same iv and key strings must be given to both directions. Decrypt turns empty input or any
 * failure into an empty string, and IsBase64 checks whether a string parses as Base64.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LinkClientAgent
{
    class clsAESCryption
    {
        public static string Encrypt(string text, string iv, string key)
        {
            using (var cryptor = new RijndaelManaged())
            {
                #region InitAlg
                cryptor.BlockSize = 128;
                cryptor.KeySize = 128;
                cryptor.Mode = CipherMode.CBC;
                cryptor.Padding = PaddingMode.PKCS7;
                // The UTF-8 form of iv must be exactly 16 bytes and key must be 16, 24 or 32
                // bytes, or these setters throw.
                cryptor.IV = Encoding.UTF8.GetBytes(iv);
                cryptor.Key = Encoding.UTF8.GetBytes(key);
                #endregion

                ICryptoTransform encryptor = cryptor.CreateEncryptor(cryptor.Key, cryptor.IV); ;
                byte[] encrypted;
                using (MemoryStream msEncrypt = new MemoryStream())
                {

                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        //Write all data to the stream.
                        swEncrypt.Write(text);
                    }

                    // ToArray runs only after the CryptoStream is disposed, because disposal
                    // writes the final padded block. For example, "hello" is 5 bytes, pads to 16
                    // bytes and becomes 24 Base64 characters.
                    encrypted = msEncrypt.ToArray();
                }
                return Convert.ToBase64String(encrypted);
            }


        }

        public static string Decrypt(string cipher, string iv, string key)
        {
            // Empty input returns empty at once, without trying to decrypt.
            if (cipher.Equals(string.Empty)) return string.Empty;
            try
            {
                using (var cryptor = new RijndaelManaged())
                {
                    #region InitAlg
                    cryptor.BlockSize = 128;
                    cryptor.KeySize = 128;
                    cryptor.Mode = CipherMode.CBC;
                    cryptor.Padding = PaddingMode.PKCS7;
                    cryptor.IV = Encoding.UTF8.GetBytes(iv);
                    cryptor.Key = Encoding.UTF8.GetBytes(key);
                    #endregion

                    ICryptoTransform decryptor = cryptor.CreateDecryptor(cryptor.Key, cryptor.IV);
                    string text = string.Empty;
                    using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(cipher)))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            //Read all data from the stream.
                            text = srDecrypt.ReadToEnd();

                        }


                    }
                    return text;
                }
            }
            catch
            {

                // Bad Base64, a wrong key or IV, or a padding mismatch all end here, so callers
                // cannot tell a failure from an empty plaintext.
                return string.Empty;
            }

        }

        public static bool IsBase64(string cipher)
        {
            try
            {
                // Only the exception matters here, and the decoded bytes are discarded.
                Convert.FromBase64String(cipher);
                return true;
            }
            catch
            {

                return false;
            }
        }
    }
}
